/*
 * Central audio player that builds its own audio sources at startup and plays one-shot effects, a
 * fading engine-move sound and background music loaded from asset bundles. Instance finds or
 * creates the single holder object, and Start restores the saved music and effect volumes and mute
 * flags. Music goes from PlayMusic to PlayMusicExec, which hands uncached names to
 * LoadAssetBundleExec; that loader calls PlayMusic again once the bundle arrives, and isLoading
 * blocks new requests in the meantime. Update carries out the music fade started by the timed
 * Pause and Stop calls and the move-sound fade started by StopMove.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Selects what Update does once the music fade ends: pause keeps the clip, stop clears it.
    /// </summary>
    private enum Fadeout
    {
        none = 0,
        stop,
        pause,
    }

    public AudioClip moveSE;            // 이동 효과음
    public AudioClip attackSE;          // 공격 효과음
    public AudioClip hitSE;             // 타격 효과음

    public AudioClip[] myHitSE;         // 나의 맞았다 효과음
    public AudioClip[] myCriticalHitSE; // 나의 크리티컬효과음

    public AudioClip[] myTankDeadSE;    // 나의 탱크가 부서졌다 효과음
    public AudioClip[] otherTankDeadSE; // 딴 탱크가 부서졌다 효과음
    public AudioClip[] gameStartSE;
    

    public AudioClip pickupSE;      // 줏었다 효과음
    public AudioClip[] gunReloadedSE;   // 총 장전됨 효과음

    public AudioClip[] timerClockSE;  // 타이머 시계초침

    public AudioClip crashSE;       // 쾅 효과음

    private GameObject mCamera;
    
    private Fadeout fadeout = Fadeout.none;
    private float fadeOutTime = 0.0f;
    /// <summary>
    /// timer and volume hold the elapsed fade time and the volume the music fade started from.
    /// </summary>
    private float timer = 0.0f;
    private float volume = 0.0f;
    /// <summary>
    /// Remembered track name. PlayMusic() with no name and unmuting both replay it, and StopMusic
    /// clears it so neither of them does.
    /// </summary>
    private string currentMusic = null;

    private System.Action loadAssetBundleEnd;
    private int countingSemaphore = 0;
    private bool isLoading;
    /// <summary>
    /// Loaded bundles keyed by the music name; the clip inside each bundle is loaded under that
    /// same name.
    /// </summary>
    private Dictionary<string, AssetBundle> assetBundles = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Scale applied on top of the player's saved volume settings.
    /// </summary>
    private float defaultVolume = 1.0f;

    //음악 끔 유무
    private bool mIsMuteSound = false;
    public bool isMuteSound
    {
        get
        {
            return mIsMuteSound;
        }
    }

    //사운드 끔 유무
    private bool mIsMuteSE = false;
    public bool isMuteSE
    {
        get
        {
            return mIsMuteSE;
        }
    }
    /// <summary>
    /// Muting stops the music at once. Unmuting replays currentMusic only when nothing is playing,
    /// and does nothing when no track has been chosen.
    /// </summary>
    public void MuteSound(bool on)
    {
         mIsMuteSound = on;
         if (mIsMuteSound)
         {
             if (mMusicAudio.isPlaying)
             {
                 mMusicAudio.Stop();
             }
         }
         else
         {
             if (!mMusicAudio.isPlaying)
             {
                 PlayMusic(currentMusic);
             }
         }
    }

    public void MuteSE(bool on)
    {
         mIsMuteSE = on;
    }

    private static SoundManager mIns;
    /// <summary>
    /// Lazily resolves the single manager: first a root object named _Sound_ in the scene, then an
    /// instance of the Resources prefab Prefabs/Sound, and last a bare object with a fresh
    /// SoundManager. The result is cached in mIns.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (mIns == null)
            {
                GameObject go = GameObject.Find("/_Sound_");
                if (go == null)
                {
                    UnityEngine.Object prefab = Resources.Load("Prefabs/Sound");
                    if (prefab != null)
                    {
                        go = Instantiate(prefab) as GameObject;
                        go.name = "_Sound_";
                    }

                    if (prefab == null)
                    {
                        go = new GameObject("_Sound_", typeof(SoundManager));
                    }
                }

                mIns = go.GetComponent<SoundManager>();
            }
            return mIns;
        }
    }

    /// <summary>
    /// Clearing the static reference makes the next Instance access look up or create the manager
    /// again instead of reusing a destroyed one.
    /// </summary>
    public void OnApplicationQuit()
    {
        mIns = null;
    }

    public void Dispose()
    {
        mMusicAudio.clip = null;
        mIns = null;
    }

    /// <summary>
    /// Counts a pending bundle or clip load as playing, so callers see the music as busy before it
    /// can be heard.
    /// </summary>
    public bool isPlaying
    {
        get
        {
            return isLoading || mMusicAudio.isPlaying;
        }
    }

    private AudioSource mMusicAudio;
    private AudioSource mMySoundAudio;
    private AudioSource mEffectAudio;
    private AudioSource mMyMoveAudio;
    private AudioSource mOtherSoundAudio;

    private GameObject mMySoundObj;
    private GameObject mOtherSoundObj;
    /// <summary>
    /// Builds the sources in code. The music, own-effect, effect one-shot and move sources all sit
    /// on the MyAudio child, which follows the camera; OtherAudio holds a separate source.
    /// </summary>
    void Awake()
    {
        GameObject go = new GameObject();
        go.transform.parent = transform;
        go.transform.name = "MyAudio";
        mMySoundObj = go;

        go = new GameObject();
        go.transform.parent = transform;
        go.transform.name = "OtherAudio";
        mOtherSoundObj = go;

        mMusicAudio = mMySoundObj.AddComponent<AudioSource>();
		mMusicAudio.loop = true;

        mMySoundAudio = mMySoundObj.AddComponent<AudioSource>();
		mEffectAudio = mMySoundObj.AddComponent<AudioSource>();
        mMyMoveAudio = mMySoundObj.AddComponent<AudioSource>();
        mOtherSoundAudio = mOtherSoundObj.AddComponent<AudioSource>();
    }

    void OnDestroy()
    {
        foreach (KeyValuePair<string, AssetBundle> kp in assetBundles)
        {
            kp.Value.Unload(true);
        }
        assetBundles.Clear();
    }


    /// <summary>
    /// Restores saved volumes, which default to 1. A stored value at or below 0.01 also mutes that
    /// channel, so 0.005 counts as silent while 0.02 plays very quietly.
    /// </summary>
    void Start()
    {
        mCamera = GameObject.FindGameObjectWithTag(GameUtil.TAG_MAIN_CAMERA);
        if (mCamera != null)
        {
            mMySoundObj.transform.position = mCamera.transform.position;
        }

        float music = 1.0f;
        float sound = 1.0f;

        music = PlayerPrefs.GetFloat(MUSIC_KEY, music);
        sound = PlayerPrefs.GetFloat(SOUND_KEY, sound);

        this.SetMusicVolume(music);
        MuteSound(music <= 0.01f ? true : false);

        this.SetSoundVolume(sound);
        MuteSE(sound <= 0.01f ? true : false);
    }

    /// <summary>
    /// Plays a clip over whatever the MyAudio source is already doing; with checkPlay the call is
    /// dropped while that source is busy. The volume is reapplied on every call, so SetSoundVolume
    /// takes effect on the next effect.
    /// </summary>
    public void PlayOneShot(AudioClip clip, bool checkPlay = false)
    {
        if (mIsMuteSE || clip == null)
        {
            return;
        }

        if (checkPlay && mMySoundAudio.isPlaying)
        {
            return;
        }

        mMySoundAudio.volume = soundVolume;
        mMySoundAudio.PlayOneShot(clip);
    }

	/// <summary>
	/// Same rules as PlayOneShot but on a separate source, so its checkPlay test ignores sounds
	/// started through PlayOneShot.
	/// </summary>
	public void PlayEffectOneShot(AudioClip clip, bool checkPlay = false)
	{
		if (mIsMuteSE || clip == null)
        {
            return;
        }

		if (checkPlay && mEffectAudio.isPlaying)
        {
            return;
        }

		mEffectAudio.volume = soundVolume;
		mEffectAudio.PlayOneShot(clip);
	}

    public void PlayOtherOneShot(AudioClip clip, Vector3 pos, bool checkPlay = false)
    {
    }

	/// <summary>
	/// Picks one start clip at random; the integer Random.Range excludes its upper bound, so the
	/// index falls between 0 and Length-1.
	/// </summary>
	public void PlayBattleStart()
	{
		int idx = UnityEngine.Random.Range(0, gameStartSE.Length);
		PlayOneShot( gameStartSE[idx] , false );
	}

    /// <summary>
    /// Returns while the move source is sounding, so per-frame calls do not restart it. While a
    /// fade-out is still running the source counts as playing, so the fade is left to finish. A new
    /// start plays at full volume regardless of soundVolume.
    /// </summary>
    public void PlayMove()
    {
        if (mIsMuteSE || moveSE == null)
        {
            return;
        }

        if (mMyMoveAudio.isPlaying)
        {
            return;
        }

        mIsMoveFadeOut = false;
        mMyMoveAudio.clip = moveSE;
        mMyMoveAudio.volume = 1.0f;
        mMyMoveAudio.Play();
    }

    /// <summary>
    /// Begins a 0.8 second fade from the current move volume, which Update carries out. Repeated
    /// calls during the fade do not restart it, and the clip check returns early once the finished
    /// fade has cleared the clip.
    /// </summary>
    public void StopMove()
    {
        if (mMyMoveAudio.clip == null)
        {
            return;
        }

        if (mIsMoveFadeOut == false)
        {
            moveFadeOutTime = 0.8f;
            moveFadeOutTimer = 0;
            moveVolume = mMyMoveAudio.volume;
            mIsMoveFadeOut = true;
        }
    }

    public void PlayPickUp()
    {
        PlayOneShot(pickupSE);
    }

    public void PlayMyFire()
    {
        PlayOneShot(attackSE);
    }

    public void PlayMyCriticalHit()
    {
        int idx = UnityEngine.Random.Range(0, myCriticalHitSE.Length);
        PlayOneShot(myCriticalHitSE[idx]);
    }

    public void PlayMyHit()
    {
        int idx = UnityEngine.Random.Range(0, myHitSE.Length);
        PlayOneShot(myHitSE[idx]);
    }

    public void PlayHitByOther()
    {
        PlayOneShot(hitSE);
    }

    public void PlayMyTankDead()
    {
        int idx = UnityEngine.Random.Range(0, myTankDeadSE.Length);
        PlayOneShot(myTankDeadSE[idx]);
    }

    public void PlayEnemyDead()
    {
        int idx = UnityEngine.Random.Range(0, otherTankDeadSE.Length);
        PlayOneShot(otherTankDeadSE[idx]);
    }

    public void PlayFire(Vector3 pos)
    {
        PlayOtherOneShot(attackSE, pos);
    }

    public void PlayHit(Vector3 pos)
    {
        PlayOtherOneShot(hitSE, pos);
    }

    public void PlayGunReloaded()
    {
        int idx = UnityEngine.Random.Range(0, gunReloadedSE.Length);
        PlayOneShot(gunReloadedSE[idx]);
    }

    public void PlayTimerClock()
    {
        int idx = UnityEngine.Random.Range(0, timerClockSE.Length);
        PlayOneShot(timerClockSE[idx]);
    }

    #region Load
    /// <summary>
    /// Starts the loader by method name; this string form of StartCoroutine passes the single name
    /// argument.
    /// </summary>
    private void LoadAssetBundle(string name)
    {
        StartCoroutine("LoadAssetBundleExec", name);
    }

    private IEnumerator LoadAssetBundleExec(string name)
    {
        // isLoading makes PlayMusic ignore requests until the bundle is in.
        isLoading = true;
        string url = string.Empty;
        int iVersion = 0;

        if (iVersion == 0)
        {
            // For a track named bgm1 the path is the local bundle root, then /Sound/bgm1, then the
            // bundle extension.
            url = GameUtil.LocalAssetBundlePath2 + "/Sound/" + name + GameUtil.AssetBundleExt;
        }
        else
        {
            url = GameUtil.AssetDomain + "/Sound/" + name + GameUtil.AssetBundleExt;
        }

        WWW www;
        if (iVersion != 0)
        {
            // 캐싱 사용 다운로드
            www = WWW.LoadFromCacheOrDownload(url, iVersion);
        }
        else
        {
            // 기본 WWW 사용
            www = new WWW(url);
        }

        yield return www;
        // On a failed or empty download the name is not cached, so a later PlayMusic with the same
        // name tries the download again.
        if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
        {
            isLoading = false;
            yield break;
        }
        // isLoading is cleared before PlayMusic because PlayMusic returns at once while it is set.
        // The name is now cached, so PlayMusicExec goes straight to loading the clip.
        assetBundles.Add(name, www.assetBundle);
        isLoading = false;
        PlayMusic(name);
    }
    #endregion

    /// <summary>
    /// Unload(false) frees the bundles but leaves clips already loaded from them alive, unlike the
    /// Unload(true) in OnDestroy, which also destroys them.
    /// </summary>
    private void ClearCache()
    {
        foreach (AssetBundle ab in assetBundles.Values)
        {
            ab.Unload(false);
        }
        assetBundles.Clear();
    }
    #region Volume
    /// <summary>
    /// Only stores the level; the effect sources pick it up on their next one-shot.
    /// </summary>
    public void SetSoundVolume(float volume)
    {
        soundVolume = defaultVolume * volume;
    }

    /// <summary>
    /// Stored for the next track start; music that is already playing keeps its current volume.
    /// </summary>
    public void SetMusicVolume(float volume)
    {
        musicVolume = defaultVolume * volume;
    }

    /// <summary>
    /// Eases the playing music from its current volume to the scaled target over smoothStep
    /// seconds.
    /// </summary>
    public void SetMusicVolume(float volume, float smoothStep)
    {
        StartCoroutine(SmoothVolume(mMusicAudio.volume, defaultVolume * volume, smoothStep));
    }
    /// <summary>
    /// Each frame sets a SmoothStep point between the two volumes: halfway through a 2 second ease
    /// from 1 to 0, SmoothStep gives 0.5. A time of 0 or less skips the loop and jumps straight to
    /// endVolume.
    /// </summary>
    private IEnumerator SmoothVolume(float startVolume, float endVolume, float time)
    {
        float volumeTimier = 0.0f;
        while (volumeTimier < time)
        {
            mMusicAudio.volume = defaultVolume * Mathf.SmoothStep(startVolume, endVolume, volumeTimier / time);
            volumeTimier += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        mMusicAudio.volume = endVolume;
    }
    #endregion

    #region Sound Play
    /// <summary>
    /// A name replaces currentMusic even while muted, so unmuting later plays the new track. With
    /// no name, the remembered track is replayed. Calls made during a load are dropped, not queued.
    /// </summary>
    public void PlayMusic(string name = null)
    {
        if (isLoading)
        {
            return;
        }

        if (!string.IsNullOrEmpty(name))
        {
            //-외부 호출 시 이름이 전달되면 그 이름으로 교체
            currentMusic = name;
            //-음소거 중이면 실행 하지 않게
            if (mIsMuteSound)
            {
                return;
            }
            StartCoroutine("PlayMusicExec", name);
        }
        else if (!string.IsNullOrEmpty(currentMusic))
        {
            //-음소거 중이면 실행 하지 않게
            if (mIsMuteSound)
            {
                return;
            }
            StartCoroutine("PlayMusicExec", currentMusic);
        }
    }

    public void PauseMusic()
    {
        if (mMusicAudio == null || !mMusicAudio.isPlaying) return;

        mMusicAudio.Stop();
    }

    /// <summary>
    /// Unlike PauseMusic(), this version leaves the stop to Update once the fade ends; the clip and
    /// currentMusic are kept.
    /// </summary>
    public void PauseMusic(float fadeoutTime)
    {
        if (mMusicAudio == null || !mMusicAudio.isPlaying) return;

        fadeOutTime = fadeoutTime;
        volume = mMusicAudio.volume;
        timer = 0.0f;
        fadeout = Fadeout.pause;
    }

    public void StopMusic()
    {
        if (mMusicAudio == null || !mMusicAudio.isPlaying) return;

        currentMusic = null;
        mMusicAudio.Stop();
        mMusicAudio.clip = null;
    }

    /// <summary>
    /// Clears currentMusic at once so unmuting cannot restart the track; the clip itself is cleared
    /// only when the fade completes.
    /// </summary>
    public void StopMusic(float fadeoutTime)
    {
        if (mMusicAudio == null || !mMusicAudio.isPlaying) return;

        currentMusic = null;
        fadeOutTime = fadeoutTime;
        volume = mMusicAudio.volume;
        timer = 0.0f;
        fadeout = Fadeout.stop;
    }

    /// <summary>
    /// Loads the clip stored under the same name as its bundle asynchronously, polling at each
    /// frame end, and holds isLoading for that time. A bundle without such a clip leaves the music
    /// unchanged. An unknown name goes to the loader, which calls PlayMusic again on success.
    /// </summary>
    private IEnumerator PlayMusicExec(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            yield break;
        }
        if (assetBundles.ContainsKey(name))
        {
            isLoading = true;

            AssetBundle assetBundle = assetBundles[name];
			
            AssetBundleRequest r = assetBundle.LoadAsync(name, typeof(AudioClip));
            while (!r.isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            AudioClip clip = r.asset as AudioClip;
            if (clip != null)
            {
                mMusicAudio.clip = clip;
                // Resets the volume to musicVolume, which undoes any earlier fade to zero.
                mMusicAudio.volume = musicVolume;
                mMusicAudio.Play();
            }
            isLoading = false;
        }
        else
        {
            LoadAssetBundle(name);
        }
    }
    #endregion

    #region Move
    private bool mIsMoveFadeOut = false;
    private float moveFadeOutTime = 0;
    private float moveFadeOutTimer = 0;
    private float moveVolume = 0;
    #endregion
    private float musicVolume = 0;
    private float soundVolume = 0;
    private const string MUSIC_KEY = "Tank_Music_Volume";
    private const string SOUND_KEY = "Tank_Sound_Volume";
    void Update()
    {
        if (mCamera != null)
        {
            // Keeps the MyAudio object two units below the camera each frame.
            mMySoundObj.transform.position = mCamera.transform.position - Vector3.up * 2.0f;
        }


        float curTime = Time.deltaTime;

        // Music fade: with fadeOutTime 2 and a start volume of 0.8, SmoothStep gives 0.4 after 1
        // second. Once the timer reaches the fade time the music stops, and a stop fade also drops
        // the clip. A fade time of 0 stops on the first frame.
        if (fadeout != Fadeout.none)
        {
            timer += curTime;
            if (timer < fadeOutTime)
            {
                mMusicAudio.volume = Mathf.SmoothStep(volume, 0.0f, timer / fadeOutTime);
            }
            else
            {
                mMusicAudio.Stop();
                if (fadeout == Fadeout.stop)
                {
                    mMusicAudio.clip = null;
                }
                fadeout = Fadeout.none;
            }
        }

        // Move fade over 0.8 seconds: at 0.4 seconds a start volume of 1 is down to 0.5. At the
        // end the clip is cleared, which turns StopMove into a no-op until PlayMove runs again.
        if (mIsMoveFadeOut == true)
        {
            moveFadeOutTimer += curTime;
            if (moveFadeOutTimer < moveFadeOutTime)
            {
                float curVolume = Mathf.SmoothStep(moveVolume, 0.0f, moveFadeOutTimer / moveFadeOutTime);
                mMyMoveAudio.volume = curVolume;
            }
            else
            {
                mIsMoveFadeOut = false;
                mMyMoveAudio.volume = 0;
                mMyMoveAudio.Stop();
                mMyMoveAudio.clip = null;
            }
        }
    }
}
