using UnityEngine;

/// <summary>
/// Controls game state.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// List of possible game modes.
    /// </summary>
    public enum Mode { MAIN_MENU, GAMEPLAY };

    // Singleton instance.
    public static GameController instance = null;

    // The current game mode.
    private Mode mCurrentMode;

    // A flag indicating whether or not the game is paused.
    private bool mIsPaused;

    // A flag indicating whether or not the resume countdown is being shown.
    private bool mIsShowingResumeCountdown;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static GameController Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Gets or sets the current game mode.
    /// </summary>
    /// <value>The current game mode.</value>
    public Mode CurrentGameMode
    {
        get
        {
            return mCurrentMode;
        }

        set
        {
            mCurrentMode = value;
            // The mode side effects run on every assignment, including re-setting the same mode.
            OnGameModeChanged();
        }
    }

    /// <summary>
    /// Gets a flag indicating whether or not the game is paused.
    /// </summary>
    /// <value><c>true</c> if the game is paused; otherwise, <c>false</c>.
    /// </value>
    public bool IsPaused
    {
        get
        {
            return mIsPaused;
        }
    }

    /// <summary>
    /// Initializes the singleton instance and sets some initial values.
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
            // A duplicate controller destroys itself before any state is set, so the persistent
            // instance keeps its mode and pause flags.
            Destroy(gameObject);
            return;
        }

        // Set initial values
        mCurrentMode = Mode.MAIN_MENU;
        mIsPaused = false;
        mIsShowingResumeCountdown = false;

        // Make this game object persist across scenes
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        // Start the background music (in the case we start in the main menu)
        AudioManager.Instance.PlayIfNotAlreadyPlaying("MainMenuBGM");
    }

    /// <summary>
    /// Called by Unity once every frame.
    /// </summary>
    private void Update()
    {
        // Pausing is only possible during gameplay while the player is alive.
        if (mCurrentMode == Mode.GAMEPLAY &&
                InputHandler.PauseButtonDown() &&
                (!PlayerAttributes.Instance.IsDead))
        {
            TogglePauseState();
        }
    }

    /// <summary>
    /// Toggles whether or not the game is paused. Starts the resume countdown
    /// when appropriate.
    /// </summary>
    public void TogglePauseState()
    {
        // Do nothing if the resume countdown is being displayed
        if (mIsShowingResumeCountdown)
        {
            // Presses during the countdown are ignored, so it cannot be interrupted or re-paused.
            return;
        }

        bool newPausedState = !mIsPaused;

        if (newPausedState)
        {
            // Game paused
            mIsPaused = true;
            // A time scale of zero freezes physics and scaled time until the game is unpaused.
            Time.timeScale = 0f;

            // Make the cursor visible
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;

            // Show the pause panel
            GameplayHUDController.Instance.TogglePausePanel(true);
        }
        else
        {
            // Game unpaused
            Time.timeScale = 1f;

            // Make the cursor invisible
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

            // Show the resume countdown
            mIsShowingResumeCountdown = true;
            // Time resumes immediately, but mIsPaused stays true until ResumeCountdownComplete is
            // called, so IsPaused still reports paused during the countdown from 3.
            StartCoroutine(
                GameplayHUDController.Instance.ShowResumeCountdown(3)
            );
        }
    }

    /// <summary>
    /// Method that is called whenever the game mode changes. Sets up certain
    /// game settings.
    /// </summary>
    private void OnGameModeChanged()
    {
        // Returning to the menu clears the time scale and flags, so a round left while paused
        // starts fresh. Entering gameplay restores GameplayBGM to its editor volume, undoing
        // earlier reductions.
        if (mCurrentMode == Mode.MAIN_MENU)
        {
            // Clean up variables for start of new round
            Time.timeScale = 1f;
            mIsPaused = false;
            mIsShowingResumeCountdown = false;

            AudioManager.Instance.PlayIfNotAlreadyPlaying("MainMenuBGM");
        }
        else if (mCurrentMode == Mode.GAMEPLAY)
        {
            // Reset the volume of the gameplay music
            AudioManager.Instance.ResetVolumeForSound("GameplayBGM");
        }
    }

    /// <summary>
    /// Method that is called when the resume countdown has completed.
    /// </summary>
    public void ResumeCountdownComplete()
    {
        mIsPaused = false;
        mIsShowingResumeCountdown = false;
    }

    /// <summary>
    /// Method that is called when the player has died.
    /// </summary>
    public void OnPlayerDeath()
    {
        // Play death sound
        AudioManager.Instance.Play("PlayerDeath");

        // Determine whether a new high data point has been achieved and record
        // the current stats
        bool newHighDataPoint = false;

        // When no StatTracker exists, no stats are recorded and the death panel reports no new
        // high.
        if (StatTracker.Instance != null) {
            newHighDataPoint = StatTracker.Instance.OnPlayerDeath(
                LevelController.Instance.CurrentScore
            );
        }

        // Show the player death panel
        GameplayHUDController.Instance.ShowDeathPanel(newHighDataPoint);
    }

    /// <summary>
    /// Quits the game.
    /// </summary>
    public void QuitGame()
    {
        // Close the game
        Application.Quit();
    }
}
