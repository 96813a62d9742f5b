using UnityEngine;

/// <summary>
/// Despawns a building block.
/// </summary>
public class BuildingBlockDespawner : MonoBehaviour
{
    /// <summary>
    /// Called by Unity when a collider has exited the object's trigger.
    /// </summary>
    /// <param name="collision">The exiting collider.</param>
    private void OnTriggerExit2D(Collider2D collision)
    {
        // A building block exited the trigger
        if (collision.gameObject.CompareTag("Building Block"))
        {
            // Each block that leaves this trigger is hidden and replaced by one new block ahead,
            // so the block count stays constant.
            collision.gameObject.SetActive(false);
            EnvironmentSpawner.Instance.OnBuildingBlockDespawned();
        }
    }
}
