using UnityEngine;

/// <summary>
/// Spawns environment objects.
/// </summary>
public class EnvironmentSpawner : MonoBehaviour
{
    // Singleton instance.
    private static EnvironmentSpawner instance;

    // The distance in world position coordinates between each spawn.
    private const float SPAWN_POSITION_INCREMENT = 27f;

    // The prefix for all building block object pool names.
    private const string BUILDING_BLOCK_POOL_NAME_PREFIX = "Building Block";

    // The initial number of building blocks that will spawn.
    [SerializeField]
    private int initNumBuildingBlocks;

    // The amount of time between spawns.
    [SerializeField]
    private float timeBetweenSpawns;

    // The number of unique building blocks that will spawn.
    [SerializeField]
    private int numBuildingBlockPools;

    // The offset from the spawner location at which to spawn the initial
    // environment objects.
    [SerializeField]
    private Vector3 initialSpawnOffset;

    // The current spawn position.
    private Vector3 mCurrentSpawnPosition;

    // The number of building blocks.
    private int mNumBuildingBlocks;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static EnvironmentSpawner Instance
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

        // Set up the current spawn position
        mCurrentSpawnPosition = transform.position + initialSpawnOffset;

        // Spawn the initial environment objects
        for (int i = 0; i < initNumBuildingBlocks; i++)
        {
            // Spawning in Awake means the initial run of blocks exists before the first frame.
            SpawnRandomBuildingBlock();
        }
    }

    /// <summary>
    /// Method that is called when a building block is despawned.
    /// </summary>
    public void OnBuildingBlockDespawned()
    {
        SpawnRandomBuildingBlock();
    }

    /// <summary>
    /// Spawns a random building block.
    /// </summary>
    private void SpawnRandomBuildingBlock()
    {
        // The integer overload excludes the maximum, so this picks pools named "Building Block 0"
        // up to numBuildingBlockPools minus one.
        int randomPoolIndex = Random.Range(0, numBuildingBlockPools);
        string poolName = BUILDING_BLOCK_POOL_NAME_PREFIX + ' ' + 
            randomPoolIndex;

        GameObject buildingBlockObj = ObjectPooler.Instance.
            GetObjectByPoolName(poolName);

        if (buildingBlockObj != null)
        {
            buildingBlockObj.transform.position = mCurrentSpawnPosition;
            // The world position is set first, and assigning the parent keeps that world position.
            buildingBlockObj.transform.parent = transform;
            buildingBlockObj.SetActive(true);
        }

        // The position advances even when the pool returns nothing, which leaves a gap rather than
        // shifting later blocks back.
        mCurrentSpawnPosition.x += SPAWN_POSITION_INCREMENT;
    }
}
