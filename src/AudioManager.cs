using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public Sound[] Sounds;

    private void Awake()
    {
        // Music follows the saved "Music" setting and every other sound the "Effect" setting, with
        // the help menu's defaults until a value has been saved.
        float MusicVolume = PlayerPrefs.GetFloat("Music", 1);
        float EffectVolume = PlayerPrefs.GetFloat("Effect", 0.8f);

        foreach (Sound s in Sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume * (s.isMusic ? MusicVolume : EffectVolume);
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        Array.Find(Sounds, sound => sound.name == name).source.Play();
    }

    public void Pause(string name)
    {
        Array.Find(Sounds, sound => sound.name == name).source.Pause();
    }
}
