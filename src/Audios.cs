/*
 * Plays and controls the game's sounds through eleven scene objects, using the AudioSource reached
 * through each object's legacy audio property and clips assigned in the inspector. Awake copies
 * the saved music and effect settings and registers the component with AudioController. playSound
 * picks a clip by AUDIO_NAME, loads it into the object for its channel and plays it, so a new clip
 * replaces whatever that object was playing. turnOffMusic/turnOnMusic, turnOffEffect/turnOnEffect
 * and pauseSounds/resumeSounds record which objects were playing in one shared set of private
 * flags and restart only those.
 */
using UnityEngine;

public class Audios : MonoBehaviour
{
	/// <summary>
	/// Playback objects, one per channel; variants of a sound such as Target_Good and Target_Great
	/// share one object, so they cut each other off.
	/// </summary>
	public GameObject objectButtonPress;
	public GameObject objectEnvironment;
	public GameObject objectFlickBall;
	public GameObject objectMusicMenu;
	public GameObject objectMusicSceneEntrance;
	public GameObject objectScoreLevel;
	public GameObject objectTarget;
	public GameObject objectCountDown;
	public GameObject objectNumGrow;
	public GameObject objectHitsGround;
	public GameObject objectHole;

	/// <summary>
	/// Music clips; playSound chooses among the four scene-specific ones by the current level's
	/// name.
	/// </summary>
	public AudioClip audioMusic_Menu;
	public AudioClip audioMusic_SceneEntrance;
	public AudioClip audioMusic_SceneEntrance_Countryside;
	public AudioClip audioMusic_SceneEntrance_Desert;
	public AudioClip audioMusic_SceneEntrance_Beach;
	public AudioClip audioMusic_SceneEntrance_Storm;

	public AudioClip audioButtonPress;
	public AudioClip audioEnvironment;
	public AudioClip audioEnvironment_Beach;
	public AudioClip audioEnvironment_Countryside;
	public AudioClip audioEnvironment_Storm;
	public AudioClip audioFlickBall;
	public AudioClip audioFlickBall_InAir;
	public AudioClip audioTarget;
	public AudioClip audioTarget_Good;
	public AudioClip audioTarget_Great;
	public AudioClip audioTarget_Excellent;
	public AudioClip audioTarget_Brilliant;
	public AudioClip audioScoreLevel;
	public AudioClip audioScoreLevel_Oops;
	public AudioClip audioScoreLevel_Good;
	public AudioClip audioScoreLevel_Great;
	public AudioClip audioScoreLevel_Excellent;
	public AudioClip audioScoreLevel_Brilliant;
	public AudioClip audioScoreLevel_HoleInOne;
	public AudioClip audioScoreLevel_Perfect;
	public AudioClip audioCountDown;
	public AudioClip audioCountDown_3;
	public AudioClip audioCountDown_2;
	public AudioClip audioCountDown_1;
	public AudioClip audioCountDown_Go;
	public AudioClip audioNumGrow;
	public AudioClip audioHitsGround;
	public AudioClip audioHole;

	/// <summary>
	/// Playing-state records written by turnOffMusic, turnOffEffect and pauseSounds, and read by
	/// the matching turn-on and resume calls; both pairs of calls use the same fields.
	/// </summary>
	private bool isMusicMenuPlaying;
	private bool isMusicSceneEntrancePlaying;
	/// <summary>
	/// Local on/off switch for music, seeded in Awake and changed only by turnOffMusic and
	/// turnOnMusic. playSound gates on GameData.isMusicing instead and applies this switch
	/// afterwards; isOnEffect below works the same way for effects.
	/// </summary>
	private bool isOnMusic = true;
	private bool isButtonPressPlaying;
	private bool isEnvironmentPlaying;
	private bool isFlickBallPlaying;
	private bool isScoreLevelPlaying;
	private bool isTargetPlaying;
	private bool isCountDownPlaying;
	private bool isOnEffect = true;

	/// <summary>
	/// Seeds the local switches from the saved settings before registering, so the first playSound
	/// already respects them.
	/// </summary>
	private void Awake ()
	{
		isOnMusic = GameData.isMusicing;
		isOnEffect = GameData.isSounding;
		AudioController.init (this);
	}

	/// <summary>
	/// Music and effects are two independent blocks: the first runs only while GameData.isMusicing
	/// is set, the second only while GameData.isSounding is set. An AUDIO_NAME that matches neither
	/// block plays nothing.
	/// </summary>
	public void playSound (AUDIO_NAME soundType)
	{
		// Music
		if (GameData.isMusicing)
		{
			switch (soundType)
			{
				case AUDIO_NAME.Music_Menu:
					objectMusicMenu.audio.clip = audioMusic_Menu;
					objectMusicMenu.audio.loop = true;
					objectMusicMenu.audio.Play ();
					break;
				// Picks the entrance music by the current level's name: each of four known names
				// has its own clip, and any other name falls back to the generic clip.
				// LevelManager must have a current level at this point.
				case AUDIO_NAME.Music_SceneEntrance:
					string levelName = LevelManager.getCurrentLevel ().getName ();
					switch (levelName)
					{
					case "Scene_01_TYFQ":
						objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Countryside;
						break;
					case "Scene_02_GKSM":
						objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Desert;
						break;
					case "Scene_03_RDFQ":
						objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Beach;
						break;
					case "Scene_04_BFZY":
						objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Storm;
						break;
					default:
						objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance;
						break;
					}
					objectMusicSceneEntrance.audio.loop = true;
					objectMusicSceneEntrance.audio.Play ();
					break;
				case AUDIO_NAME.Music_SceneEntrance_Countryside:
					objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Countryside;
					objectMusicSceneEntrance.audio.loop = true;
					objectMusicSceneEntrance.audio.Play ();
					break;
				case AUDIO_NAME.Music_SceneEntrance_Desert:
					objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Desert;
					objectMusicSceneEntrance.audio.loop = true;
					objectMusicSceneEntrance.audio.Play ();
					break;
				case AUDIO_NAME.Music_SceneEntrance_Beach:
					objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Beach;
					objectMusicSceneEntrance.audio.loop = true;
					objectMusicSceneEntrance.audio.Play ();
					break;
				case AUDIO_NAME.Music_SceneEntrance_Storm:
					objectMusicSceneEntrance.audio.clip = audioMusic_SceneEntrance_Storm;
					objectMusicSceneEntrance.audio.loop = true;
					objectMusicSceneEntrance.audio.Play ();
					break;
			}
		}

		// Effect
		if (GameData.isSounding)
		{
			switch (soundType)
			{
				case AUDIO_NAME.ButtonPress:
					objectButtonPress.audio.clip = audioButtonPress;
					objectButtonPress.audio.loop = false;
					objectButtonPress.audio.Play ();
					break;
				// Same name lookup for the looping ambience, except that the second scene name
				// maps to audioEnvironment, the same clip as the fallback.
				case AUDIO_NAME.Environment:
					string sceneName = LevelManager.getCurrentLevel ().getName ();
					switch (sceneName)
					{
					case "Scene_01_TYFQ":
						objectEnvironment.audio.clip = audioEnvironment_Countryside;
						break;
					case "Scene_02_GKSM":
						objectEnvironment.audio.clip = audioEnvironment;
						break;
					case "Scene_03_RDFQ":
						objectEnvironment.audio.clip = audioEnvironment_Beach;
						break;
					case "Scene_04_BFZY":
						objectEnvironment.audio.clip = audioEnvironment_Storm;
						break;
					default:
						objectEnvironment.audio.clip = audioEnvironment;
						break;
					}
					objectEnvironment.audio.loop = true;
					objectEnvironment.audio.Play ();
					break;
				case AUDIO_NAME.Environment_Beach:
					objectEnvironment.audio.clip = audioEnvironment_Beach;
					objectEnvironment.audio.loop = true;
					objectEnvironment.audio.Play ();
					break;
				case AUDIO_NAME.Environment_Countryside:
					objectEnvironment.audio.clip = audioEnvironment_Countryside;
					objectEnvironment.audio.loop = true;
					objectEnvironment.audio.Play ();
					break;
				case AUDIO_NAME.Environment_Storm:
					objectEnvironment.audio.clip = audioEnvironment_Storm;
					objectEnvironment.audio.loop = true;
					objectEnvironment.audio.Play ();
					break;
				case AUDIO_NAME.FlickBall:
					objectFlickBall.audio.clip = audioFlickBall;
					objectFlickBall.audio.loop = false;
					objectFlickBall.audio.Play ();
					break;
				case AUDIO_NAME.FlickBall_InAir:
					objectFlickBall.audio.clip = audioFlickBall_InAir;
					objectFlickBall.audio.loop = false;
					objectFlickBall.audio.Play ();
					break;
				case AUDIO_NAME.Target:
					objectTarget.audio.clip = audioTarget;
					objectTarget.audio.loop = false;
					objectTarget.audio.Play ();
					break;
				case AUDIO_NAME.Target_Good:
					objectTarget.audio.clip = audioTarget_Good;
					objectTarget.audio.loop = false;
					objectTarget.audio.Play ();
					break;
				case AUDIO_NAME.Target_Great:
					objectTarget.audio.clip = audioTarget_Great;
					objectTarget.audio.loop = false;
					objectTarget.audio.Play ();
					break;
				case AUDIO_NAME.Target_Excellent:
					objectTarget.audio.clip = audioTarget_Excellent;
					objectTarget.audio.loop = false;
					objectTarget.audio.Play ();
					break;
				case AUDIO_NAME.Target_Brilliant:
					objectTarget.audio.clip = audioTarget_Brilliant;
					objectTarget.audio.loop = false;
					objectTarget.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel:
					objectScoreLevel.audio.clip = audioScoreLevel;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Oops:
					objectScoreLevel.audio.clip = audioScoreLevel_Oops;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Good:
					objectScoreLevel.audio.clip = audioScoreLevel_Good;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Great:
					objectScoreLevel.audio.clip = audioScoreLevel_Great;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Excellent:
					objectScoreLevel.audio.clip = audioScoreLevel_Excellent;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Brilliant:
					objectScoreLevel.audio.clip = audioScoreLevel_Brilliant;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_HoleInOne:
					objectScoreLevel.audio.clip = audioScoreLevel_HoleInOne;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.ScoreLevel_Perfect:
					objectScoreLevel.audio.clip = audioScoreLevel_Perfect;
					objectScoreLevel.audio.loop = false;
					objectScoreLevel.audio.Play ();
					break;
				case AUDIO_NAME.CountDown:
					objectCountDown.audio.clip = audioCountDown;
					objectCountDown.audio.loop = false;
					objectCountDown.audio.Play ();
					break;
				case AUDIO_NAME.CountDown_3:
					objectCountDown.audio.clip = audioCountDown_3;
					objectCountDown.audio.loop = false;
					objectCountDown.audio.Play ();
					break;
				case AUDIO_NAME.CountDown_2:
					objectCountDown.audio.clip = audioCountDown_2;
					objectCountDown.audio.loop = false;
					objectCountDown.audio.Play ();
					break;
				case AUDIO_NAME.CountDown_1:
					objectCountDown.audio.clip = audioCountDown_1;
					objectCountDown.audio.loop = false;
					objectCountDown.audio.Play ();
					break;
				case AUDIO_NAME.CountDown_Go:
					objectCountDown.audio.clip = audioCountDown_Go;
					objectCountDown.audio.loop = false;
					objectCountDown.audio.Play ();
					break;
				case AUDIO_NAME.NumGrow:
					objectNumGrow.audio.clip = audioNumGrow;
					objectNumGrow.audio.loop = false;
					objectNumGrow.audio.Play ();
					break;
				case AUDIO_NAME.HitsGround:
					objectHitsGround.audio.clip = audioHitsGround;
					objectHitsGround.audio.loop = false;
					objectHitsGround.audio.Play ();
					break;
				case AUDIO_NAME.Hole:
					objectHole.audio.clip = audioHole;
					objectHole.audio.loop = false;
					objectHole.audio.Play ();
					break;
			}
		}

		// If music is switched off locally, the clip just started is paused at once. Because
		// turnOffMusic reads isPlaying, it is recorded as playing, so turnOnMusic will start it; a
		// sound requested while music is off is kept ready for when it is switched on.
		if (!isOnMusic)
		{
			turnOffMusic ();
		}

		// Same for effects; ButtonPress, NumGrow, HitsGround and Hole are outside turnOffEffect,
		// so they keep playing.
		if (!isOnEffect)
		{
			turnOffEffect ();
		}
	}

	/// <summary>
	/// Stops by object, not by clip. Stopping Target or ScoreLevel silences whichever variant is
	/// loaded there, and Music_SceneEntrance also covers the scene-specific entrance music. Variant
	/// names, HitsGround and Hole match no case and change nothing.
	/// </summary>
	public void stopSound (AUDIO_NAME soundType)
	{
		switch (soundType)
		{
			case AUDIO_NAME.Music_Menu:
				objectMusicMenu.audio.Stop ();
				break;
			case AUDIO_NAME.Music_SceneEntrance:
				objectMusicSceneEntrance.audio.Stop ();
				break;
			case AUDIO_NAME.ButtonPress:
				objectButtonPress.audio.Stop ();
				break;
			case AUDIO_NAME.Environment:
				objectEnvironment.audio.Stop ();
				break;
			case AUDIO_NAME.FlickBall:
				objectFlickBall.audio.Stop ();
				break;
			case AUDIO_NAME.Target:
				objectTarget.audio.Stop ();
				break;
			case AUDIO_NAME.ScoreLevel:
				objectScoreLevel.audio.Stop ();
				break;
			case AUDIO_NAME.CountDown:
				objectCountDown.audio.Stop ();
				break;
			case AUDIO_NAME.NumGrow:
				objectNumGrow.audio.Stop ();
				break;
		}
	}

	/// <summary>
	/// Stops the music and the looping or tracked channels; ButtonPress, NumGrow, HitsGround and
	/// Hole are left to finish.
	/// </summary>
	public void stopAllSounds ()
	{
		objectMusicMenu.audio.Stop ();
		objectMusicSceneEntrance.audio.Stop ();
		objectEnvironment.audio.Stop ();
		objectFlickBall.audio.Stop ();
		objectTarget.audio.Stop ();
		objectScoreLevel.audio.Stop ();
		objectCountDown.audio.Stop ();
	}

	/// <summary>
	/// Records which music objects were playing before pausing them. turnOnMusic resumes only those
	/// objects, so music that was already stopped stays stopped. Called again while off, it keeps
	/// what the first call recorded.
	/// </summary>
	public void turnOffMusic ()
	{
		// && binds tighter than ||, so the flag is true if the object plays now, or if music is
		// already off and an earlier call recorded it. For example, a second call finds the menu
		// paused, so isPlaying is false, but it keeps the true recorded by the first call.
		isMusicMenuPlaying = objectMusicMenu.audio.isPlaying || !isOnMusic && isMusicMenuPlaying;
		isMusicSceneEntrancePlaying = objectMusicSceneEntrance.audio.isPlaying || !isOnMusic && isMusicSceneEntrancePlaying;
		if (isMusicMenuPlaying)
		{
			objectMusicMenu.audio.Pause ();
		}
		if (isMusicSceneEntrancePlaying)
		{
			objectMusicSceneEntrance.audio.Pause ();
		}
		isOnMusic = false;
	}

	/// <summary>
	/// The early return stops a second call from replaying sources; only objects recorded by the
	/// last turnOffMusic or pauseSounds are played.
	/// </summary>
	public void turnOnMusic ()
	{
		if (isOnMusic)
		{
			return;
		}
		if (isMusicMenuPlaying)
		{
			objectMusicMenu.audio.Play ();
		}
		if (isMusicSceneEntrancePlaying)
		{
			objectMusicSceneEntrance.audio.Play ();
		}
		isOnMusic = true;
	}

	/// <summary>
	/// Records which effect objects were playing before pausing them, so turnOnEffect can resume
	/// exactly those. Button press sounds are not tracked and are left alone. Called again while
	/// off, it keeps what the first call recorded.
	/// </summary>
	public void turnOffEffect ()
	{
		// Same rule as turnOffMusic, applied to each of the five tracked effect objects.
		isEnvironmentPlaying = objectEnvironment.audio.isPlaying || !isOnEffect && isEnvironmentPlaying;
		isFlickBallPlaying = objectFlickBall.audio.isPlaying || !isOnEffect && isFlickBallPlaying;
		isScoreLevelPlaying = objectScoreLevel.audio.isPlaying || !isOnEffect && isScoreLevelPlaying;
		isTargetPlaying = objectTarget.audio.isPlaying || !isOnEffect && isTargetPlaying;
		isCountDownPlaying = objectCountDown.audio.isPlaying || !isOnEffect && isCountDownPlaying;
		if (isEnvironmentPlaying)
		{
			objectEnvironment.audio.Pause ();
		}
		if (isFlickBallPlaying)
		{
			objectFlickBall.audio.Pause ();
		}
		if (isScoreLevelPlaying)
		{
			objectScoreLevel.audio.Pause ();
		}
		if (isTargetPlaying)
		{
			objectTarget.audio.Pause ();
		}
		if (isCountDownPlaying)
		{
			objectCountDown.audio.Pause ();
		}
		isOnEffect = false;
	}

	/// <summary>
	/// Mirror of turnOnMusic for the five tracked effect objects, with the same early return.
	/// </summary>
	public void turnOnEffect ()
	{
		if (isOnEffect)
		{
			return;
		}
		if (isEnvironmentPlaying)
		{
			objectEnvironment.audio.Play ();
		}
		if (isFlickBallPlaying)
		{
			objectFlickBall.audio.Play ();
		}
		if (isScoreLevelPlaying)
		{
			objectScoreLevel.audio.Play ();
		}
		if (isTargetPlaying)
		{
			objectTarget.audio.Play ();
		}
		if (isCountDownPlaying)
		{
			objectCountDown.audio.Play ();
		}
		isOnEffect = true;
	}

	/// <summary>
	/// Overwrites the shared flags with the current isPlaying state, ignoring isOnMusic and
	/// isOnEffect, then pauses what was playing. If music was already switched off, its paused
	/// objects read as not playing, so the record left by turnOffMusic is replaced with false.
	/// </summary>
	public void pauseSounds ()
	{
		isMusicMenuPlaying = objectMusicMenu.audio.isPlaying;
		isMusicSceneEntrancePlaying = objectMusicSceneEntrance.audio.isPlaying;
		isEnvironmentPlaying = objectEnvironment.audio.isPlaying;
		isFlickBallPlaying = objectFlickBall.audio.isPlaying;
		isScoreLevelPlaying = objectScoreLevel.audio.isPlaying;
		isTargetPlaying = objectTarget.audio.isPlaying;
		isCountDownPlaying = objectCountDown.audio.isPlaying;
		if (isMusicMenuPlaying)
		{
			objectMusicMenu.audio.Pause ();
		}
		if (isMusicSceneEntrancePlaying)
		{
			objectMusicSceneEntrance.audio.Pause ();
		}
		if (isEnvironmentPlaying)
		{
			objectEnvironment.audio.Pause ();
		}
		if (isFlickBallPlaying)
		{
			objectFlickBall.audio.Pause ();
		}
		if (isScoreLevelPlaying)
		{
			objectScoreLevel.audio.Pause ();
		}
		if (isTargetPlaying)
		{
			objectTarget.audio.Pause ();
		}
		if (isCountDownPlaying)
		{
			objectCountDown.audio.Pause ();
		}
	}

	/// <summary>
	/// Plays every object that pauseSounds recorded as playing, regardless of isOnMusic and
	/// isOnEffect, and leaves the flags set.
	/// </summary>
	public void resumeSounds ()
	{
		if (isMusicMenuPlaying)
		{
			objectMusicMenu.audio.Play ();
		}
		if (isMusicSceneEntrancePlaying)
		{
			objectMusicSceneEntrance.audio.Play ();
		}
		if (isEnvironmentPlaying)
		{
			objectEnvironment.audio.Play ();
		}
		if (isFlickBallPlaying)
		{
			objectFlickBall.audio.Play ();
		}
		if (isScoreLevelPlaying)
		{
			objectScoreLevel.audio.Play ();
		}
		if (isTargetPlaying)
		{
			objectTarget.audio.Play ();
		}
		if (isCountDownPlaying)
		{
			objectCountDown.audio.Play ();
		}
	}

}
