using System;
using EventExtensions;
using UnityEngine;

/// <summary>
/// Preferences that the user can change directly.
/// </summary>
public static class Options
{
    private const string musicVolumePrefsKey = "OptionsMusicVol";
    private const string soundVolumePrefsKey = "OptionsSoundVol";
    private const string steeringMethodPrefsKey = "SteeringMethod";
    private static bool steeringWithGyro;
    private static float musicVolume = 0.75f;
    private static float soundVolume = 0.75f;

    public static event EventDelegate SteeringMethodChangedEvent;


    public static float MusicVolume
    {
        get { return musicVolume; }
        set
        {
            if (musicVolume != value)
            {
                musicVolume = value;
                MusicVolumeChanged.Fire();
            }
        }
    }

    public static float SoundVolume
    {
        get { return soundVolume; }
        set
        {
            if (soundVolume != value)
            {
                soundVolume = value;
                SoundVolumeChanged.Fire();
            }
        }
    }

    public static event EventDelegate MusicVolumeChanged;

    public static event EventDelegate SoundVolumeChanged;

    public static bool SteeringWithGyro
    {
        get { return steeringWithGyro; }
        set
        {
            if (steeringWithGyro != value)
            {
                steeringWithGyro = value;
                SteeringMethodChangedEvent.Fire();
                Save();
            }
        }
    }

    public static void Save()
    {
        PlayerPrefs.SetFloat(musicVolumePrefsKey, musicVolume);
        PlayerPrefs.SetFloat(soundVolumePrefsKey, soundVolume);
        PlayerPrefs.SetInt(steeringMethodPrefsKey, steeringWithGyro.ToBit());
        PlayerPrefs.Save();
    }

    public static void Load()
    {
        try
        {
            musicVolume = Mathf.Clamp01(PlayerPrefs.GetFloat(musicVolumePrefsKey, 0.75f));
            soundVolume = Mathf.Clamp01(PlayerPrefs.GetFloat(soundVolumePrefsKey, 0.75f));
#if UNITY_ANDROID || UNITY_IPHONE
            steeringWithGyro = (PlayerPrefs.GetInt(steeringMethodPrefsKey, 1) == 1)
                && (SystemInfo.supportsGyroscope || SystemInfo.supportsAccelerometer);
#else
        steeringWithGyro = false;
#endif
        }
        catch (Exception)
        {
            musicVolume = 0.75f;
            soundVolume = 0.75f;
            steeringWithGyro = false;
        }
    }
}
