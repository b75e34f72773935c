using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Audio
{
    /// <summary>
    /// Plays the game's sounds through one AudioSource; nothing plays while MusicEnabled is off.
    /// </summary>
    public class AudioManager
    {
        /// <summary>
        /// The stored key of the music setting. Changing it turns the music back on for existing
        /// players.
        /// </summary>
        private const string _musicEnabledKey = "MusicEnabled";

        private readonly Dictionary<SoundType, AudioClip> _clips = new Dictionary<SoundType, AudioClip>();
        private AudioSource _audioSource;

        private static AudioManager _instance = null;
        public static AudioManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AudioManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Must run before PlaySound: makes the object that holds the AudioSource and loads the clip
        /// of each SoundType from Resources/Sounds.
        /// </summary>
        public void Initialize()
        {
            _audioSource = new GameObject("AudioManager").AddComponent<AudioSource>();
            foreach (SoundType type in Enum.GetValues(typeof(SoundType)))
            {
                _clips[type] = Resources.Load<AudioClip>("Sounds/" + type);
            }
        }

        /// <summary>
        /// On by default; kept in PlayerPrefs as 1 or 0.
        /// </summary>
        public bool MusicEnabled
        {
            get { return PlayerPrefs.GetInt(_musicEnabledKey, 1) == 1; }
            set
            {
                PlayerPrefs.SetInt(_musicEnabledKey, value ? 1 : 0);
                PlayerPrefs.Save();
            }
        }

        public void PlaySound(SoundType type)
        {
            if (MusicEnabled)
            {
                _audioSource.PlayOneShot(_clips[type]);
            }
        }
    }
}
