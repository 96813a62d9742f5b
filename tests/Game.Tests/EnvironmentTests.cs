/*
 * Tests building-block spawning through the pooler and spawner that Scene.Build wires up. Three
 * blocks start 27 units apart, a despawned block's place is refilled ahead of the rightmost, and
 * an exhausted pool leaves a gap in the row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnvironmentTests
{
    [Fact]
    public void BlocksSpawnAheadAndDespawnBehind()
    {
        Scene scene = Scene.Build();
        // The spawn offset x of -13.5 and a 27-unit step give -13.5, 13.5 and 40.5.
        Assert.Equal(new[] { -13.5f, 13.5f, 40.5f }, scene.Blocks().Select(b => b.transform.position.x));
        Assert.All(scene.Blocks(), b => Assert.Matches("^Building Block [01]\\(Clone\\)$", b.name));

        GameObject first = scene.Blocks()[0];
        scene.Despawner.gameObject.SendMessage("OnTriggerExit2D", first.GetComponent<Collider2D>());
        // The leftmost block leaves, and a block appears at 67.5, which is 40.5 plus 27.
        Assert.Equal(new[] { 13.5f, 40.5f, 67.5f }, scene.Blocks().Select(b => b.transform.position.x));

        // Debris is untagged, so its exit despawns nothing and three blocks remain.
        scene.Despawner.gameObject.SendMessage("OnTriggerExit2D", scene.Debris);
        Assert.Equal(3, scene.Blocks().Count);
    }

    [Fact]
    public void AnExhaustedPoolLeavesAGap()
    {
        Scene scene = Scene.Build();
        // A pool name that was never configured yields null.
        Assert.Null(ObjectPooler.Instance.GetObjectByPoolName("Building Block 2"));
        List<GameObject> taken = new List<GameObject>();
        foreach (string pool in new[] { "Building Block 0", "Building Block 1" })
        {
            GameObject obj;
            // Drains every inactive object from both pools of three, leaving none for the spawner.
            while ((obj = ObjectPooler.Instance.GetObjectByPoolName(pool)) != null)
            {
                obj.SetActive(true);
                taken.Add(obj);
            }
        }

        EnvironmentSpawner.Instance.OnBuildingBlockDespawned();
        // With no free object, nothing is positioned, so the drained blocks keep the origin x they
        // had in the pool.
        Assert.All(taken, b => Assert.Equal(0f, b.transform.position.x));

        scene.Blocks().ForEach(b => b.SetActive(false));
        EnvironmentSpawner.Instance.OnBuildingBlockDespawned();
        // The failed spawn still advanced the spawn point. The next block lands at 94.5, which is
        // 40.5 plus two steps of 27, rather than at 67.5.
        Assert.Equal(94.5f, scene.Blocks().Single().transform.position.x);
    }
}
