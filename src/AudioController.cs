/// <summary>
/// Static face of the scene's Audios, which registers itself in Awake. The menu scenes have none,
/// so every call does nothing while none is registered.
/// </summary>
public class AudioController
{
	private static Audios audios;

	public static void init(Audios _audios)
	{
		audios = _audios;
	}

	public static void playSound(AUDIO_NAME soundType)
	{
		if (audios)
		{
			audios.playSound(soundType);
		}
	}

	public static void stopSound(AUDIO_NAME soundType)
	{
		if (audios)
		{
			audios.stopSound(soundType);
		}
	}

	public static void stopAllSounds()
	{
		if (audios)
		{
			audios.stopAllSounds();
		}
	}

	public static void pauseSounds()
	{
		if (audios)
		{
			audios.pauseSounds();
		}
	}

	public static void resumeSounds()
	{
		if (audios)
		{
			audios.resumeSounds();
		}
	}
}
