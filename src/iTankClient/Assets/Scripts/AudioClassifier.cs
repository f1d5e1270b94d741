/*
 * Applies the stored music or sound volume, chosen by mType, to every AudioSource on this object
 * and to its UIPlaySound if there is one. Start reads both PlayerPrefs keys, with a default of 1.
 * Later changes arrive through Notice.OnAudioChanged, and only the one matching mType is applied.
 */
using UnityEngine;

public class AudioClassifier : MonoBehaviour 
{
	public enum AudioType
	{
		Music,
		Sound,
	}
	public const string MUSIC_KEY = "Tank_Music_Volume";
	public const string SOUND_KEY = "Tank_Sound_Volume";
	[SerializeField]
	protected AudioType mType = AudioType.Sound;
	private AudioSource[] mAudioSources;
	private UIPlaySound mPlaySound;

	void Awake()
	{
		mAudioSources = GetComponents<AudioSource>();
		mPlaySound = GetComponent<UIPlaySound>();
		// The listener is released in OnDestroy so that it doesn't outlive this object.
		Notice.OnAudioChanged.Listen(OnRespAudioChanged);
	}

	void Start()
	{
		float musicValue = 1;
		float soundValue = 1;
		musicValue = PlayerPrefs.GetFloat(MUSIC_KEY, musicValue);
		soundValue = PlayerPrefs.GetFloat(SOUND_KEY, soundValue);
		OnRespAudioChanged(musicValue, AudioType.Music);
		OnRespAudioChanged(soundValue, AudioType.Sound);
	}

	void OnDestroy()
	{
		Notice.OnAudioChanged.Release(OnRespAudioChanged);
	}

	/// <summary>
	/// Start passes both types through here, so only the volume for mType ends up applied.
	/// </summary>
	private void OnRespAudioChanged(float volume, AudioType type)
	{
		if(type == mType)
		{
			Volume = volume;
		}
	}

	public float Volume
	{
		set
		{
			if(mAudioSources != null)
			{
				AudioSource source = null;
				for(int i = 0, max = mAudioSources.Length; i < max; i++)
				{
					source = mAudioSources[i];
					source.volume = value;
				}

				if(mPlaySound)
				{
					mPlaySound.volume = value;
				}
			}
		}
	}
}
