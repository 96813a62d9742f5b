using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene the way the editor's scene would, and sends the
/// engine's messages to it.
/// </summary>
public class Scene
{
    // The objects of the last build.
    private static readonly List<GameObject> sObjects = new List<GameObject>();

    public GameController Game;
    public AudioManager Audio;
    public BuildingBlockDespawner Despawner;
    public DeathTrigger Death;
    public PlayerAttributes Player;
    public GameObject PausePanel;
    public GameObject DeathPanel;
    public GameObject NewHighScoreText;
    public Text CountdownText;

    // An untagged collider that can touch the death trigger.
    public Collider2D Debris;

    /// <summary>
    /// Destroys the objects of the previous build and builds a fresh scene.
    /// PlayerPrefs stay.
    /// </summary>
    /// <returns>The scene.</returns>
    /// <param name="withStatTracker">Whether or not the scene has a
    /// StatTracker.</param>
    public static Scene Build(bool withStatTracker = true)
    {
        foreach (GameObject obj in sObjects)
        {
            Object.Destroy(obj);
        }
        foreach (GameObject block in GameObject.FindGameObjectsWithTag("Building Block"))
        {
            Object.Destroy(block);
        }
        sObjects.Clear();
        Time.timeScale = 1f;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        Scene scene = new Scene();

        GameObject main = NewObject("Game Controller");
        scene.Game = main.AddComponent<GameController>();
        scene.Audio = main.AddComponent<AudioManager>();
        scene.Audio.audioComponents = new[]
        {
            Sound("MainMenuBGM", 0.5f, true),
            Sound("GameplayBGM", 0.8f, true),
            Sound("PlayerDeath", 0.9f, false)
        };
        if (withStatTracker)
        {
            main.AddComponent<StatTracker>();
        }

        ObjectPooler pooler = NewObject("Object Pooler").AddComponent<ObjectPooler>();
        Set(pooler, "pools", new[] { Pool("Building Block 0"), Pool("Building Block 1") });

        EnvironmentSpawner spawner = NewObject("Environment Spawner").AddComponent<EnvironmentSpawner>();
        Set(spawner, "initNumBuildingBlocks", 3);
        Set(spawner, "numBuildingBlockPools", 2);
        Set(spawner, "initialSpawnOffset", new Vector3(-13.5f, -5f, 0f));

        scene.Despawner = NewObject("Building Block Despawner").AddComponent<BuildingBlockDespawner>();
        scene.Death = NewObject("Death Trigger").AddComponent<DeathTrigger>();
        scene.Debris = NewObject("Debris").AddComponent<Collider2D>();

        GameObject player = NewObject("Player");
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        scene.Player = player.AddComponent<PlayerAttributes>();

        NewObject("Level Controller").AddComponent<LevelController>();

        GameplayHUDController hud = NewObject("Gameplay HUD").AddComponent<GameplayHUDController>();
        scene.PausePanel = Set(hud, "pausePanel", NewObject("Pause Panel"));
        scene.DeathPanel = Set(hud, "deathPanel", NewObject("Death Panel"));
        scene.NewHighScoreText = Set(hud, "newHighScoreText", NewObject("New High Score Text"));
        scene.CountdownText = Set(hud, "countdownText", NewObject("Countdown Text").AddComponent<Text>());

        // The panels start hidden; every other object is activated, the
        // pooler before the spawner.
        foreach (GameObject obj in sObjects)
        {
            obj.SetActive(!obj.name.Contains("Panel") && !obj.name.Contains("Text"));
        }
        scene.Send("Start");
        return scene;
    }

    /// <summary>
    /// Sends a message to every object of the scene.
    /// </summary>
    /// <param name="methodName">The name of the message.</param>
    public void Send(string methodName)
    {
        foreach (GameObject obj in sObjects)
        {
            obj.SendMessage(methodName);
        }
    }

    /// <summary>
    /// Gets the active building blocks, from left to right.
    /// </summary>
    /// <returns>The active building blocks.</returns>
    public List<GameObject> Blocks()
    {
        List<GameObject> blocks = new List<GameObject>(GameObject.FindGameObjectsWithTag("Building Block"));
        blocks.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
        return blocks;
    }

    private static GameObject NewObject(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        sObjects.Add(obj);
        return obj;
    }

    private static AudioComponent Sound(string name, float volume, bool loop)
    {
        return new AudioComponent { name = name, clip = new AudioClip { name = name }, volume = volume, loop = loop };
    }

    private static ObjectPooler.Pool Pool(string name)
    {
        GameObject prefab = new GameObject(name) { tag = "Building Block" };
        prefab.SetActive(false);
        prefab.AddComponent<Collider2D>();
        return new ObjectPooler.Pool { name = name, prefab = prefab, size = 3 };
    }

    // Sets a serialized field, as Unity's serializer does from the scene.
    private static T Set<T>(object target, string field, T value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        return value;
    }
}
