using UnityEngine;

/// <summary>
/// Holds the state of the player.
/// </summary>
public class PlayerAttributes : MonoBehaviour
{
    // Singleton instance.
    private static PlayerAttributes instance;

    // A flag indicating whether or not the player is dead.
    private bool mIsDead;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static PlayerAttributes Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Gets a flag indicating whether or not the player is dead.
    /// </summary>
    /// <value><c>true</c> if the player is dead; otherwise, <c>false</c>.
    /// </value>
    public bool IsDead
    {
        get
        {
            return mIsDead;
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
    /// Method that is called when a death collision of the player has been
    /// detected. The player dies only once.
    /// </summary>
    public void OnPlayerDeathCollisionDetected()
    {
        if (mIsDead)
        {
            return;
        }

        mIsDead = true;
        GameController.Instance.OnPlayerDeath();
    }
}
