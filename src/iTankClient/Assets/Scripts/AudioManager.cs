/*
 * Central audio player reached through a script singleton. It has one music source for background
 * tracks and several Play overloads for one-shot or looping sounds. Clips load from Resources
 * under "Sounds/" and are cached by name in mAudioClips. The sound mute state is taken from bSound
 * when each sound starts, and the music mute state is set through the Music setter. Play by name
 * uses the object tagged "UIAudio" as the emitter and dSoundVolume as the volume.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Name of the current background track; PlayBG(string) compares against it to skip a reload.
	/// </summary>
	private string mMusicName;
	protected bool bMusic = true;
	protected bool bSound = true;
	private AudioClip mAudioClip;
	/// <summary>
	/// The background music source. The PlayBG overloads use it without a null check, so it must be
	/// set before they are called.
	/// </summary>
	private AudioSource mAudioSource;

	/// <summary>
	/// Volume used by Play(string); the SoundVolume setter writes it.
	/// </summary>
	public float dSoundVolume;
	public float dMusicVolume;

	private Transform mAudioTrans;
	
	[SerializeField][HideInInspector]
	private Dictionary<string, AudioClip> mAudioClips;
	
	/// <summary>
	/// Acccess point to the singleton AudioManager
	/// </summary>
	public static AudioManager instance
	{
		get
		{
			return NSingleton.GetScriptSingleton<AudioManager>(true);
		}
	}
	
	#region AccessProperty
	
	public bool Music
	{
		// Forced to false while no background clip is loaded, so turning music on before the first
		// PlayBG leaves it off.
		set 
		{
			bMusic = value;
			if(mAudioClip == null)
			{
				bMusic = false;
			}
			if(mAudioSource != null)
			{
				mAudioSource.mute = !bMusic;
			}
		}
		get 
		{
			return bMusic;
		}
	}
	
	/// <summary>
	/// Read only when a sound starts, so sources that are already playing keep their mute state.
	/// </summary>
	public bool Sound
	{
		set 
		{
			bSound = value;
		}
		get 
		{
			return bSound;
		}
	}
	
	public float SoundVolume
	{
		set
		{
			dSoundVolume = value;
		}
	}
	
	public float MusicVolume
	{
		set
		{
			dMusicVolume = value;
		}
	}

	public Transform AudioTransform
	{
		get
		{
			// Searches for the "UIAudio"-tagged object on first use and caches its transform. When
			// none exists, nothing is cached and the search repeats on the next call.
			if(mAudioTrans == null)
			{
				GameObject go = GameObject.FindGameObjectWithTag("UIAudio");
				if(go == null)
				{
					return null;
				}
				else{
					mAudioTrans = go.transform;
				}
	
			}
			return mAudioTrans;
		}
	}
	#endregion
	
	public void PlayBG(string filename)
	{
		// Asking for the track that is already set neither reloads nor restarts it.
		if(!filename.Equals(mMusicName))
		{
			mAudioClip = Resources.Load("Sounds/" + filename) as AudioClip;
			mAudioSource.clip = mAudioClip;
			mAudioSource.Play();
			mMusicName = filename;
		}
	}

	public void PlayBG(AudioClip audioClip)
	{
		// This overload restarts playback on every call and records the clip's name, so a later
		// PlayBG(string) with that name is skipped.
		mAudioClip =audioClip;
		mAudioSource.clip = mAudioClip;
		mAudioSource.Play();
		mMusicName = mAudioClip.name;
	}
	

	public AudioSource Play(string audioName, bool loop = false)
	{
		// Returns null when there is no "UIAudio" emitter, without loading the clip.
		if(AudioTransform == null)
		{
			return null;
		}
		AudioClip clip = Load(audioName);
		return Play(clip, AudioTransform, dSoundVolume, loop);
	}
	public AudioSource Play(AudioClip audioClip,Transform emitter,  bool loop)
	{
		return Play (audioClip, emitter, 1, 1, loop);
	}

	public AudioSource Play(AudioClip audioClip, Transform emitter, float volume, bool loop)
	{
		return Play (audioClip, emitter, volume, 1, loop);
	}
	
	public AudioSource Play(AudioClip audioClip, Transform emitter, float volume, float pitch, bool loop)
	{
		// Reuses any AudioSource already on the emitter, so a new sound there replaces the clip
		// that was playing.
		AudioSource source = emitter.GetComponent<AudioSource>();
		if(source == null)
		{
			source = emitter.gameObject.AddComponent<AudioSource>();
		}
		source.clip = audioClip;
		source.volume = volume;
		source.pitch = pitch;
		source.loop = loop;
		source.Play ();
		source.mute = !bSound;
		return source;
	}
	
	public AudioSource Play(AudioClip audioClip, Vector3 point, bool loop)
	{
		return Play (audioClip, point, 1, 1, loop);
	}
	
	public AudioSource Play(AudioClip audioClip, Vector3 point, float volume, bool loop)
	{
		return Play (audioClip, point, volume, 1, loop);
	}
	
	public AudioSource Play(AudioClip audioClip, Vector3 point, float volume, float pitch, bool loop)
	{
		// Each call creates a temporary object named "Audio_" plus the clip name. A non-looping
		// one is destroyed after the clip's length, whatever the pitch; a looping one stays until
		// the caller removes it.
		GameObject go = new GameObject("Audio_" + audioClip.name);
		go.transform.position = point;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = audioClip;
		source.volume = volume;
		source.pitch = pitch;
		source.loop = loop;
		source.Play ();
		source.mute = !bSound;
		if (!loop)
		{
			GameObject.Destroy (go, audioClip.length);
		}
		return source;
	}
	
	public AudioClip Load(string filename)
	{
		// A cache hit returns the stored clip, which may be null.
		if(mAudioClips != null && mAudioClips.ContainsKey(filename))
		{
			return mAudioClips[filename];
		}
		
		AudioClip clip = Resources.Load("Sounds/" + filename, typeof(AudioClip)) as AudioClip;
		if(mAudioClips == null)
		{
			mAudioClips = new Dictionary<string, AudioClip>();
		}
		
		mAudioClips.Add(filename, clip);
		
		return clip;
	}
}


/// <summary>
/// Sound names for Play and Load; each is loaded from "Sounds/" plus its value.
/// </summary>
public class AudioKey{

	public const string BACK = "back";
	public const string BUY_COAT = "buy_coat";
	public const string BUY_SIGN = "buy_sign";
	public const string CLOSE = "close";
	public const string FIRE = "fire";
	public const string OFF_LINE = "off_line";
	public const string TASK_COMPLETE = "task_complete";
	public const string LEVEL_UP = "level_up";
	public const string VITORY = "vitory";
	public const string STRENGTH = "strength";
	public const string SELECT = "select";
	public const string MAIN_BUTTON = "main_button";
	public const string COMMON_BUTTON = "common_button";
	public const string EQUIP_TANK = "equip_tank";
}
