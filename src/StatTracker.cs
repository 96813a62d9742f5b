using UnityEngine;

/// <summary>
/// Tracks the player's stats across rounds.
/// </summary>
public class StatTracker : MonoBehaviour
{
    // The PlayerPrefs key of the high score.
    private const string HIGH_SCORE_KEY = "HighScore";

    // Singleton instance.
    private static StatTracker instance;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static StatTracker Instance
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
    /// Records the score of a round that ended in the player's death.
    /// </summary>
    /// <returns><c>true</c> if the score is a new high score; otherwise,
    /// <c>false</c>.</returns>
    /// <param name="score">The score of the round.</param>
    public bool OnPlayerDeath(int score)
    {
        if (score <= PlayerPrefs.GetInt(HIGH_SCORE_KEY, 0))
        {
            return false;
        }

        PlayerPrefs.SetInt(HIGH_SCORE_KEY, score);
        PlayerPrefs.Save();
        return true;
    }
}
