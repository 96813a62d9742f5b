using UnityEngine;
using DG.Tweening;

/// <summary>
/// Controls audio playback.
/// </summary>
public class AudioManager : MonoBehaviour
{
    // Singleton instance.
    private static AudioManager instance;

    // List of audio components.
    public AudioComponent[] audioComponents;

    // List of audio sources corresponding to the audio components.
    private AudioSource[] mAudioSources;

    // Number of audio components.
    private int mNumAudioComponents;

    // A flag indicating whether or not audio is enabled.
    private bool mAudioEnabled;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Gets or sets the flag indicating whether or not audio is enabled.
    /// </summary>
    /// <value><c>true</c> if audio is enabled; otherwise, <c>false</c>.</value>
    public bool AudioEnabled
    {
        get
        {
            return mAudioEnabled;
        }

        set
        {
            mAudioEnabled = value;
            // Runs on every assignment, even when the value is unchanged.
            OnAudioEnabledChanged();
        }
    }

    /// <summary>
    /// Initializes the singleton instance and sets up the audio components.
    /// </summary>
    private void Awake()
    {
        // Initialize the singleton instance
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second copy destroys itself and returns early, so it never adds audio sources; the
            // first instance keeps playing across scene loads.
            Destroy(gameObject);
            return;
        }

        mAudioEnabled = true;

        mNumAudioComponents = audioComponents.Length;
        // mAudioSources is index-aligned with audioComponents; every name lookup relies on this
        // pairing.
        mAudioSources = new AudioSource[mNumAudioComponents];

        for (int i = 0; i < mNumAudioComponents; i++)
        {
            // Create an audio source for each audio component
            mAudioSources[i] = gameObject.AddComponent<AudioSource>();
            // Sources are added at runtime, and this keeps them silent until Play is called.
            mAudioSources[i].playOnAwake = false;
            audioComponents[i].SetUpAudioSource(mAudioSources[i]);
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Starts playing the audio source corresponding to the audio component
    /// with the specified name.
    /// </summary>
    /// <param name="name">The name of the audio component.</param>
    public void Play(string name)
    {
        // Play and PlayIfNotAlreadyPlaying do nothing while audio is disabled, but Stop and the
        // volume fades still apply.
        if (!mAudioEnabled)
        {
            return;
        }

        // An unknown name yields null and is silently ignored. With duplicate names, only the
        // first match is used.
        AudioSource audioSrc = GetAudioSourceByName(name);

        if (audioSrc != null)
        {
            audioSrc.Play();
        }
    }

    /// <summary>
    /// Starts playing the audio source corresponding to the audio component
    /// with the specified name if it is not already playing.
    /// </summary>
    /// <param name="name">The name of the audio component.</param>
    public void PlayIfNotAlreadyPlaying(string name)
    {
        if (!mAudioEnabled)
        {
            return;
        }

        AudioSource audioSrc = GetAudioSourceByName(name);

        if ((audioSrc != null) && (!audioSrc.isPlaying))
        {
            audioSrc.Play();
        }
    }

    /// <summary>
    /// Stops playing the audio source corresponding to the audio component with
    /// the specified name.
    /// </summary>
    /// <param name="name">The name of the audio component.</param>
    public void Stop(string name)
    {
        AudioSource audioSrc = GetAudioSourceByName(name);

        if (audioSrc != null)
        {
            audioSrc.Stop();
        }
    }

    /// <summary>
    /// Reduces the volume of the audio source corresponding to the audio
    /// component with the specified name, by the given percentage.
    /// </summary>
    /// <param name="name">The name of the audio component.</param>
    /// <param name="percentage">The volume percentage reduction.</param>
    public void ReduceVolumeByPercentage(string name, float percentage)
    {
        AudioSource audioSrc = GetAudioSourceByName(name);

        if (audioSrc != null)
        {
            // The percentage is a fraction, not 0 to 100: 0.25 fades a volume of 0.8 to 0.6. Each
            // call scales the current volume, so two calls of 0.5 leave a quarter.
            float newVolume = audioSrc.volume * (1f - percentage);
            DOTween.To(
                () => audioSrc.volume,
                x => audioSrc.volume = x,
                newVolume,
                0.2f
            );
        }
    }

    /// <summary>
    /// Restores the volume of the audio source corresponding to the audio
    /// component with the specified name. The volume is restored to the volume
    /// of the audio component that was set in the Unity editor.
    /// </summary>
    /// <param name="name">The name of the audio component.</param>
    public void ResetVolumeForSound(string name)
    {
        for (int i = 0; i < mNumAudioComponents; i++)
        {
            if (audioComponents[i].name == name)
            {
                // The lambdas capture the loop variable i. The break keeps i at the matched index
                // while the 0.2 second tween runs.
                DOTween.To(
                    () => mAudioSources[i].volume,
                    x => mAudioSources[i].volume = x,
                    audioComponents[i].volume,
                    0.2f
                );

                break;
            }
        }
    }

    /// <summary>
    /// Gets the audio source corresponding to the audio component with the
    /// specified name.
    /// </summary>
    /// <returns>The audio source.</returns>
    /// <param name="name">The name of the audio component.</param>
    public AudioSource GetAudioSourceByName(string name)
    {
        for (int i = 0; i < mNumAudioComponents; i++)
        {
            if (audioComponents[i].name == name)
            {
                return mAudioSources[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Method that is called whenever the AudioEnabled property changes.
    /// </summary>
    private void OnAudioEnabledChanged()
    {
        // Re-enabling only resumes the main menu music, so gameplay music stays stopped.
        // GameController.Instance must already exist here.
        if (AudioEnabled)
        {
            // If we're in the main menu, resume the background music
            if (GameController.Instance.CurrentGameMode ==
                    GameController.Mode.MAIN_MENU)
            {
                PlayIfNotAlreadyPlaying("MainMenuBGM");
            }
        }
        else
        {
            // Otherwise stop all audio sources
            foreach (AudioSource audioSrc in mAudioSources)
            {
                if (audioSrc.isPlaying)
                {
                    audioSrc.Stop();
                }
            }
        }
    }
}
