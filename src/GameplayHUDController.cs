using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls the gameplay HUD.
/// </summary>
public class GameplayHUDController : MonoBehaviour
{
    // Singleton instance.
    private static GameplayHUDController instance;

    // The pause panel.
    [SerializeField]
    private GameObject pausePanel;

    // The player death panel.
    [SerializeField]
    private GameObject deathPanel;

    // The text shown on the death panel for a new high score.
    [SerializeField]
    private GameObject newHighScoreText;

    // The text of the resume countdown.
    [SerializeField]
    private Text countdownText;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static GameplayHUDController Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Initializes the singleton instance.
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
            Destroy(gameObject);
            return;
        }
    }

    /// <summary>
    /// Shows or hides the pause panel.
    /// </summary>
    /// <param name="show">Whether or not to show the pause panel.</param>
    public void TogglePausePanel(bool show)
    {
        pausePanel.SetActive(show);
    }

    /// <summary>
    /// Hides the pause panel and counts down the given seconds, then tells the
    /// game controller that the countdown has completed.
    /// </summary>
    /// <returns>The countdown coroutine.</returns>
    /// <param name="seconds">The number of seconds to count down.</param>
    public IEnumerator ShowResumeCountdown(int seconds)
    {
        pausePanel.SetActive(false);
        countdownText.gameObject.SetActive(true);

        for (int i = seconds; i > 0; i--)
        {
            countdownText.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }

        countdownText.gameObject.SetActive(false);
        GameController.Instance.ResumeCountdownComplete();
    }

    /// <summary>
    /// Shows the player death panel.
    /// </summary>
    /// <param name="newHighScore">Whether or not the round set a new high
    /// score.</param>
    public void ShowDeathPanel(bool newHighScore)
    {
        deathPanel.SetActive(true);
        newHighScoreText.SetActive(newHighScore);
    }
}
