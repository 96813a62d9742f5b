using UnityEngine;

/// <summary>
/// Controls the level and its score.
/// </summary>
public class LevelController : MonoBehaviour
{
    // Singleton instance.
    private static LevelController instance;

    // The player's horizontal position at the start of the level.
    private float mStartPositionX;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static LevelController Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Gets the current score: the whole world units that the player has
    /// moved right since the start of the level.
    /// </summary>
    /// <value>The current score.</value>
    public int CurrentScore
    {
        get
        {
            return (int)(PlayerAttributes.Instance.transform.position.x -
                mStartPositionX);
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
    /// Records the player's start position.
    /// </summary>
    private void Start()
    {
        mStartPositionX = PlayerAttributes.Instance.transform.position.x;
    }
}
