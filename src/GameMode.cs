public class GameMode
{
    public const int MODE_COUNT = 2;
    public const int MODE_CAREER = 0;
    public const int MODE_CHALLENGE = 1;

    /// <summary>
    /// Timing is the challenge ("Time Attack") mode.
    /// </summary>
    public enum GameModeType
    {
        Career = MODE_CAREER,
        Timing = MODE_CHALLENGE,
    }

    /// <summary>
    /// TIME_ATTAST names the challenge mode too.
    /// </summary>
    public enum MODE
    {
        CAREER = MODE_CAREER,
        CHALLENGE = MODE_CHALLENGE,
        TIME_ATTAST = MODE_CHALLENGE,
    }

    /// <summary>
    /// Static, so the mode chosen on the menu carries into the next scene.
    /// </summary>
    static int currentMode = MODE_CAREER;

    public static int getMode()
    {
        return currentMode;
    }

    public static void setMode(int mode)
    {
        currentMode = mode;
    }
}
