/*
 * Drives the music and sound settings panel. Sliders set each volume, and toggles act as mute
 * switches, where a checked toggle means muted. Every change is pushed to AudioManager, broadcast
 * through Notice.OnAudioChanged and written to PlayerPrefs. InitSeeting loads the saved levels
 * into the sliders and the audio system. A muted channel is saved as volume 0, and unmuting
 * restores the last level, with a floor of 0.1. The panel also opens the battle UI setup dialog
 * and switches game state while that dialog is shown.
 */
using UnityEngine;
using CodeGame.Shared.Object;
using CodeGame.Shared.Collide;
using CodeGame.Shared.Util;
using CodeGame.Shared.Core;
using CodeGame;
using CodeGame.Shared.Map;
using CodeGame.Shared;
using CodeGame.Server.Match;
using CodeGame.Server.P2P;
using CodeGame.Server;
using SelvaVik.Client;
using game_common.protocol;

public class SettingBorderLogicControl : BaseUIControl
{
    private const string MUSIC_KEY = "Tank_Music_Volume";
    private const string SOUND_KEY = "Tank_Sound_Volume";

    [SerializeField]
    private UISlider SliderMusic;
    [SerializeField]
    private UISlider SliderSound;
    [SerializeField]
    private UIToggle ToggleMusic;
    [SerializeField]
    private UIToggle ToggleSound;

    private GameObject mBattleUISetup;
    [SerializeField]
    private GameObject prefabUISetup;

    private float dMusicV = 1.0f;
    private float dSoundV = 1.0f;
    /// <summary>
    /// Starts at 10, outside the 0..1 slider range, until muting a channel stores a real level
    /// here.
    /// </summary>
    private float dLastMusic = 10f;
    private float dLastSound = 10f;


    void Awake()
    {
        base.Awake();
    }

    public void InitSeeting()
    {
        // The defaults of 1.0 are used when no value has been saved yet.
        dMusicV = PlayerPrefs.GetFloat(MUSIC_KEY, dMusicV);
        dSoundV = PlayerPrefs.GetFloat(SOUND_KEY, dSoundV);

        SliderMusic.value = dMusicV;
        SliderSound.value = dSoundV;

        Notice.OnAudioChanged.Fire(dMusicV, AudioClassifier.AudioType.Music);
        Notice.OnAudioChanged.Fire(dSoundV, AudioClassifier.AudioType.Sound);
        AudioManager.instance.SoundVolume = dSoundV;
        AudioManager.instance.MusicVolume = dMusicV;
        // A stored volume of exactly 0 counts as the channel being switched off.
        AudioManager.instance.Sound = dSoundV == 0 ? false : true;
        AudioManager.instance.Music = dMusicV == 0 ? false : true;
    }

    /// <summary>
    /// A checked mute toggle forces the stored level to 0 and also overwrites the in-memory level,
    /// so a muted channel loads back as silent.
    /// </summary>
    private void SaveSeeting()
    {
        if (ToggleMusic.value == true)
        {
            dMusicV = 0;
        }
        if (ToggleSound.value == true)
        {
            dSoundV = 0;
        }

        PlayerPrefs.SetFloat(MUSIC_KEY, dMusicV);
        PlayerPrefs.SetFloat(SOUND_KEY, dSoundV);
        PlayerPrefs.Save();
    }


    public void UnVisiable()
    {
        base.UnVisiable();
    }


    /// <summary>
    /// Muting remembers the current slider level in dLastMusic before the slider is set to 0.
    /// </summary>
    public void OnCkickToggleMusicAction()
    {
        bool b = UIToggle.current.value;
        if (b)
        {
            dMusicV = SliderMusic.value;
            dLastMusic = dMusicV;
            SliderMusic.value = 0;
        }
        else
        {
            // Unmuting restores a level only when the current one is effectively zero. For
            // example, a remembered 0.6 restores 0.6, while a remembered 0.05 is raised to 0.1.
            if (dMusicV <= 0.001f)
            {
                if (dLastMusic <= 0.1f)
                {
                    dMusicV = 0.1f;
                }
                else if (dLastMusic <= 1f)
                {
                    dMusicV = dLastMusic;
                }
            }
            SliderMusic.value = dMusicV;
        }
        AudioManager.instance.MusicVolume = dMusicV;
        Notice.OnAudioChanged.Fire(dMusicV, AudioClassifier.AudioType.Music);
        SaveSeeting();
    }

    /// <summary>
    /// Mirrors the music toggle logic for the sound channel.
    /// </summary>
    public void OnCkickToggleSoundAction()
    {
        bool b = UIToggle.current.value;
        if (b)
        {
            dSoundV = SliderSound.value;
            dLastSound = dSoundV;
            SliderSound.value = 0;
        }
        else
        {
            if (dSoundV <= 0.001f)
            {
                if (dLastSound <= 0.1f)
                {
                    dSoundV = 0.1f;
                }
                else if (dLastSound <= 1f)
                {
                    dSoundV = dLastSound;
                }
            }
            SliderSound.value = dSoundV;
        }
        AudioManager.instance.dSoundVolume = dSoundV;
        Notice.OnAudioChanged.Fire(dSoundV, AudioClassifier.AudioType.Sound);
        SaveSeeting();
    }

    /// <summary>
    /// While the channel is unmuted, the slider value becomes the stored level. A slider below
    /// 0.001 checks the mute toggle, and any higher value unchecks it; AudioManager's music on/off
    /// flag then follows the toggle.
    /// </summary>
    public void OnCkickSliderMusicAction()
    {
        if (ToggleMusic.value != true)
        {
            dMusicV = SliderMusic.value;
        }
        if (SliderMusic.value < 0.001f)
        {
            ToggleMusic.value = true;
        }
        else
        {
            ToggleMusic.value = false;
        }

        float tempfloat = SliderMusic.value * 10;
        string tempStr = tempfloat % 10 == 0 ? "0" : "0.0";

        Notice.OnAudioChanged.Fire(dMusicV, AudioClassifier.AudioType.Music);
        AudioManager.instance.Music = !ToggleMusic.value;

        SaveSeeting();
    }
    /// <summary>
    /// Same flow as the music slider, and it also sets AudioManager's sound volume directly.
    /// </summary>
    public void OnCkickSlderSoundAction()
    {
        if (ToggleSound.value != true)
        {
            dSoundV = SliderSound.value;
        }
        if (SliderSound.value < 0.001f)
        {
            ToggleSound.value = true;
        }
        else
        {
            ToggleSound.value = false;
        }

        float tempfloat = SliderSound.value * 10;
        string tempStr = tempfloat % 10 == 0 ? "0" : "0.0";

        Notice.OnAudioChanged.Fire(dSoundV, AudioClassifier.AudioType.Sound);
        AudioManager.instance.Sound = !ToggleSound.value;
        AudioManager.instance.SoundVolume = dSoundV;
        SaveSeeting();
    }

    /// <summary>
    /// The setup prefab is instantiated on first use and reused afterwards. Game state switches to
    /// Experience while the dialog is open, and back to Game when the dialog's callback fires.
    /// </summary>
    public void OnCkickSetbattle()
    {
        if (mBattleUISetup == null)
        {
            mBattleUISetup = Instantiate(prefabUISetup) as GameObject;
        }
        Notice.OnSwitchToView.Fire((int)GameState.Experience);
        Dialog.ShowWindow(mBattleUISetup, true, false, DialogFadeType.FromDown, (state) =>
        {
            Notice.OnSwitchToView.Fire((int)GameState.Game);
        }, true, true);
    }
}
