/*
 * Serializable per-clip audio settings edited in the Inspector, with volume and pitch
 * range-limited and the AudioSource hidden there.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [Range(.1f, 3f)]
    public float pitch;
    public bool loop;
    public bool isMusic;

    [HideInInspector]
    public AudioSource source;
}
