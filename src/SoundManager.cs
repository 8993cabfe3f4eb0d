/*
 * Plays short sounds on a pool of AudioSources and music on one dedicated music source, with clips
 * and volumes set in the inspector as MangoSound entries. A sound effect takes the first idle pool
 * source, and music replaces whatever the music source is playing. Muting follows a PlayerPrefs
 * flag that is applied to every source when SetSoundMuted runs.
 */
using System;
using UnityEngine;
using Gameplay;

public class SoundManager : MonoBehaviour
{

    public AudioSource[] sources;
    public AudioSource musicSource;

    [Header("Sound effects")]
    public MangoSound buttonClick;
    public MangoSound windowPop;
    public MangoSound softCurrencyParticles;
    public MangoSound hardCurrencyParticles;
    public MangoSound mainScreenMusic;
    public MangoSound miniRoundStart;
    public MangoSound pullButton;
    public MangoSound shortCast;
    public MangoSound mediumCast;
    public MangoSound longCast;
    public MangoSound ticking;
    public MangoSound slideInGear;
    public MangoSound noHardCurrency;

    [Header("GearScreen")]
    public MangoSound equipGear;
    public MangoSound upgradeGear;

    [Header("Round summary")]
    public MangoSound roundWin;
    public MangoSound roundSummaryStars;
    public MangoSound roundSummaryPoints;

    [Header("Game summary")]
    public MangoSound[] medals;
    public MangoSound winningSound;

    [Header("Chests")]
    public MangoSound chestAppears;
    public MangoSound openingSong;
    public MangoSound newCardParticles;
    public MangoSound newCardSound;
    public MangoSound newGear;
    public MangoSound chestClick;

    [Header("Powerplay selection")]
    public MangoSound ppEquip;
    public MangoSound ppUnequip;

    [Header("Shop")]
    public MangoSound buyConfirmation;

    [Header("Powerplays")]
    public MangoSound reeling;
    public MangoSound inktopus;
    public MangoSound electricEel;

    [Serializable]
    public class MangoSound
    {
        public AudioClip clip;
        [Range(0,1)]
        public float volume = 1;
    }

    //singleton
    public static SoundManager instance;

    public const string soundEnabledPlayerPrefsKey = "sound_enabled";
    /// <summary>
    /// When the key has never been stored, the default of 1 means sound counts as enabled; any
    /// stored value other than 1 means disabled.
    /// </summary>
    public bool IsSoundEnabled { get { return PlayerPrefs.GetInt(soundEnabledPlayerPrefsKey, 1) == 1; } }

    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        //there an be only one
        instance = this;

        // The stored mute preference is applied once here, and again only when SetSoundMuted is
        // called.
        SetSoundMuted();
    }

    //play single
    public void PlaySingle(AudioClip clip, bool loop = false)
    {
        // Only the first idle source gets the clip; if every source is playing, the sound is
        // dropped.
        foreach(AudioSource s in sources)
        {
            if (!s.isPlaying)
            {
                s.clip = clip;
                s.Play();
                s.loop = loop;
                break;
            }
        }
    }
    public void PlaySingle(MangoSound sound, bool loop = false)
    {
        // If any source is already playing this clip, the request is ignored, so repeated triggers
        // do not stack the same sound.
        foreach (AudioSource s in sources)
        {
            if (s.isPlaying && s.clip == sound.clip)
            {
                return;
            }
        }

        foreach (AudioSource s in sources)
        {
            if (!s.isPlaying)
            {
                s.clip = sound.clip;
                s.volume = sound.volume;
                s.Play();
                s.loop = loop;
                break;
            }
        }
    }

    public void StopSound(AudioClip clip)
    {
        foreach (AudioSource s in sources)
        {
            // Every source holding the clip is stopped, including those that are not playing.
            if (s.clip == clip)
            {
                s.Stop();
            }
        }
    }
    public void StopSound(MangoSound sound)
    {
        foreach (AudioSource s in sources)
        {
            if (s.clip == sound.clip)
            {
                s.Stop();
            }
        }
    }

    public void SetSoundMuted()
    {
        // The preference is read each time this runs, so a change takes effect on the next call.
        bool muted = !IsSoundEnabled;
        foreach (AudioSource s in sources)
        {
            s.mute = muted;
        }
        musicSource.mute = muted;
    }

    //play music
    //music source overrides
    public void PlayMusic(AudioClip clip)
    {
        // This overload leaves the music volume as set by the previous MangoSound call.
        musicSource.clip = clip;
        musicSource.Play();
    }
    public void PlayMusic(MangoSound sound)
    {
        musicSource.clip = sound.clip;
        musicSource.volume = sound.volume;
        musicSource.Play();
    }
    public void StopMusic()
    {
        musicSource.Stop();
    }

    public void PlayFisheryMusic(RoomModel roomModel)
    {
        // The music comes from the level config of the room's scene bundle, and it replaces any
        // music playing now.
        LevelConfig config = LevelsManager.get.GetCurrentLevelConfig(roomModel.sceneBundle);
        PlayMusic(config.musicClip);
    }

}
