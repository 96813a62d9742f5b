using UnityEngine;

/// <summary>
/// Trigger for detecting on-screen player death collisions.
/// </summary>
public class DeathTrigger : MonoBehaviour {
    /// <summary>
    /// Called by Unity when the player's collider has entered the object's
    /// trigger.
    /// </summary>
    /// <param name="collision">The player's collider.</param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Player entered the trigger for an on-screen death collision
        if (collision.gameObject.CompareTag("Player"))
        {
            // Only colliders tagged Player count. Everything else entering the trigger is ignored,
            // and death handling is left to PlayerAttributes.
            PlayerAttributes.Instance.OnPlayerDeathCollisionDetected();
        }
    }
}
