/*
 * Keeps one persistent audio object that plays button and car-swap sounds and background music. It
 * scales each source's inspector volume by the Options sound or music level whenever those change.
 * The first instance survives scene loads, and later instances destroy themselves.
 */
using System.Collections;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl instance;

    public AudioSource buttonSound;
    public AudioSource magicSound;
    public AudioSource music;

    private float savedMusicVolume;
    private float savedSoundVolume;
    
    /// <summary>
    /// Inspector volumes are read once in Awake; every later volume is this base times the Options
    /// factor, so repeated changes never compound.
    /// </summary>
    private float musicBaseVolume;
    private float buttonBaseVolume;
    private float magicBaseVolume; 

    private void Awake()
    {
        if (!instance)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            buttonBaseVolume = buttonSound.volume;
            magicBaseVolume = magicSound.volume;
            musicBaseVolume = music.volume;

            Options.SoundVolumeChanged += RefreshVolume;
            Options.MusicVolumeChanged += RefreshVolume;
            RefreshVolume();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnDestroy()
    {
        Options.SoundVolumeChanged -= RefreshVolume;
        Options.MusicVolumeChanged -= RefreshVolume;
    }

    private void RefreshVolume()
    {
        buttonSound.volume = buttonBaseVolume * Options.SoundVolume;
        magicSound.volume = magicBaseVolume * Options.SoundVolume;
        music.volume = musicBaseVolume * Options.MusicVolume;
    }

    /// <summary>
    /// SoundType values other than Button and CarSwap play nothing.
    /// </summary>
    public void Play(SoundType type)
    {
        switch (type)
        {
            case SoundType.Button: buttonSound.Play(); break;
            case SoundType.CarSwap: magicSound.Play(); break;
        }
    }

    public void StartMusic()
    {
        RefreshVolume();
        music.Play();
    }

    public void StopMusic()
    {
        this.StartCoroutine(MusicStopper);
    }
    
    /// <summary>
    /// Fades music linearly to silence over 0.3 seconds, then stops it; for example, with 0.15 s
    /// remaining the volume is half of base times MusicVolume.
    /// </summary>
    private IEnumerator MusicStopper()
    {
        float time = 0.3f;
        while ((time -= Time.deltaTime) > 0)
        {
            music.volume = musicBaseVolume * Options.MusicVolume * time / 0.3f;
            yield return null;
        }
        music.Stop();
    }
    
    //stops music listener
    //it also stops dynamic music changers like distortion filters  
    public void Mute()
    {
        // Saved before zeroing so Unmute can restore it; a second Mute in a row would save 0.
        savedMusicVolume = AudioListener.volume;
        AudioListener.pause = true;
        AudioListener.volume = 0;
    }

    //unstops music listener
    //it also resumes dynamic music changers like distortion filters  
    public void Unmute()
    {
        // Restores the volume saved by Mute; called without an earlier Mute, it sets the listener
        // volume to 0, the field's default.
        AudioListener.pause = false;
        AudioListener.volume = savedMusicVolume;
    }
}
