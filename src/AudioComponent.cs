using UnityEngine;

/// <summary>
/// A named sound whose clip, volume and looping are set in the Unity editor.
/// </summary>
[System.Serializable]
public class AudioComponent
{
    // The name that the sound is played by.
    public string name;

    // The audio clip.
    public AudioClip clip;

    // The volume set in the Unity editor.
    public float volume;

    // A flag indicating whether or not the sound loops.
    public bool loop;

    /// <summary>
    /// Hands the clip, volume and looping of this component to the given
    /// audio source.
    /// </summary>
    /// <param name="source">The audio source to set up.</param>
    public void SetUpAudioSource(AudioSource source)
    {
        source.clip = clip;
        source.volume = volume;
        source.loop = loop;
    }
}
