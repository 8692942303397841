/// <summary>
/// Shared input switch; PlayState.setState sets it false on every state change.
/// </summary>
public class InputState
{
	public static bool isAcceptInput=true;
}
