/*
 * Checks that volumes saved in PlayerPrefs reach a new AudioSource through AudioClassifier, that a
 * volume notice changes it later, and that music play stops by itself. The constructor points
 * PlayerPrefs at a fixed temp file and resets the engine before each test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SoundTests
    {
        public SoundTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-sound-prefs.json"));
            Engine.Reset();
        }

        [Fact]
        public void SavedVolumesMuteAndSetTheSoundsAndAFailedMusicLoadEnds()
        {
            PlayerPrefs.SetFloat(AudioClassifier.MUSIC_KEY, 0.5f);
            // With music at 0.5 and sound at 0, the manager reports isMuteSE true and isMuteSound
            // false, and the click source's volume starts at 0.
            PlayerPrefs.SetFloat(AudioClassifier.SOUND_KEY, 0f);
            GameObject button = new GameObject("Button");
            AudioSource click = button.AddComponent<AudioSource>();
            button.AddComponent<AudioClassifier>();
            SoundManager sound = SoundManager.Instance;
            Engine.Step(0.02f);

            Assert.True(sound.isMuteSE);
            Assert.False(sound.isMuteSound);
            Assert.Equal(0f, click.volume);
            Notice.OnAudioChanged.Fire(0.7f, AudioClassifier.AudioType.Sound);
            Assert.Equal(0.7f, click.volume);

            // isPlaying is true straight after the call and false again two 0.02 s steps later.
            sound.PlayMusic("hoi2-war2");
            Assert.True(sound.isPlaying);
            Engine.Step(0.02f);
            Engine.Step(0.02f);
            Assert.False(sound.isPlaying);
        }
    }
}
