/*
 * Tests player death, pausing and quitting by driving a built Scene the way the game loop would:
 * trigger messages sent to the Death object, Escape key presses followed by an Update broadcast,
 * and direct changes to the game mode. Play puts a fresh scene in gameplay mode, and most tests
 * start from it. The tests read back shared static state (PlayerPrefs, Time.timeScale, Cursor and
 * Application.quitting), so each test sets or restores what it relies on.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Delivers the collider to the Death object as if it had entered that object's trigger.
    /// </summary>
    private static void Hit(Scene scene, Collider2D collider)
    {
        scene.Death.gameObject.SendMessage("OnTriggerEnter2D", collider);
    }

    private static void Escape(Scene scene)
    {
        // The key counts as pressed for a single Update only and is cleared afterwards, so later
        // Updates don't see it again.
        Input.keysDownThisFrame.Add(KeyCode.Escape);
        scene.Send("Update");
        Input.keysDownThisFrame.Clear();
    }

    private static Scene Play(bool withStatTracker = true)
    {
        Scene scene = Scene.Build(withStatTracker);
        scene.Game.CurrentGameMode = GameController.Mode.GAMEPLAY;
        return scene;
    }

    [Fact]
    public void DeathRecordsTheScoreAndShowsTheDeathPanel()
    {
        // HighScore persists in PlayerPrefs, so it is reset to make 42 a new high score.
        PlayerPrefs.SetInt("HighScore", 0);
        Scene scene = Play();
        scene.Player.transform.position = new Vector3(42.7f, 0f, 0f);
        // Debris entering the trigger does not kill the player.
        Hit(scene, scene.Debris);
        Assert.False(scene.Player.IsDead);

        Hit(scene, scene.Player.GetComponent<Collider2D>());
        AudioSource death = scene.Audio.GetAudioSourceByName("PlayerDeath");
        Assert.True(scene.Player.IsDead && death.isPlaying);
        Assert.True(scene.DeathPanel.activeSelf && scene.NewHighScoreText.activeSelf);
        // The x position 42.7 is stored as the integer 42.
        Assert.Equal(42, PlayerPrefs.GetInt("HighScore"));

        death.Stop();
        scene.Player.transform.position = new Vector3(90f, 0f, 0f);
        // A second hit while already dead plays no sound and doesn't record the larger distance of
        // 90.
        Hit(scene, scene.Player.GetComponent<Collider2D>());
        Assert.False(death.isPlaying);
        Assert.Equal(42, PlayerPrefs.GetInt("HighScore"));

        scene = Play();
        scene.Player.transform.position = new Vector3(10f, 0f, 0f);
        // A distance of 10 is below the stored 42, so the death panel shows without the
        // new-high-score text.
        Hit(scene, scene.Player.GetComponent<Collider2D>());
        Assert.True(scene.DeathPanel.activeSelf);
        Assert.False(scene.NewHighScoreText.activeSelf);

        // Without a stat tracker, even a distance of 500 leaves the stored score and the
        // high-score text unchanged.
        scene = Play(withStatTracker: false);
        scene.Player.transform.position = new Vector3(500f, 0f, 0f);
        Hit(scene, scene.Player.GetComponent<Collider2D>());
        Assert.True(scene.DeathPanel.activeSelf);
        Assert.False(scene.NewHighScoreText.activeSelf);
        Assert.Equal(42, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void EscapePausesAndResumesAfterTheCountdown()
    {
        Scene scene = Play();
        Escape(scene);
        Assert.True(scene.Game.IsPaused && scene.PausePanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);

        Escape(scene);
        Assert.False(scene.Game.IsPaused || scene.PausePanel.activeSelf || scene.CountdownText.gameObject.activeSelf);
        // After resuming, the countdown text is hidden and still reads "1".
        Assert.Equal("1", scene.CountdownText.text);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
    }

    [Fact]
    public void PauseRulesInMenuDeathAndModeChanges()
    {
        // Without Play, the scene is not switched into gameplay mode, and Escape does not pause.
        Scene scene = Scene.Build();
        Escape(scene);
        Assert.False(scene.Game.IsPaused);

        scene = Play();
        Hit(scene, scene.Player.GetComponent<Collider2D>());
        Escape(scene);
        Assert.False(scene.Game.IsPaused);

        scene = Play();
        Escape(scene);
        // Leaving gameplay while paused clears the pause and restores a time scale of 1.
        scene.Game.CurrentGameMode = GameController.Mode.MAIN_MENU;
        Assert.False(scene.Game.IsPaused);
        Assert.Equal(1f, Time.timeScale);

        scene.Audio.ReduceVolumeByPercentage("GameplayBGM", 0.5f);
        scene.Game.CurrentGameMode = GameController.Mode.GAMEPLAY;
        // Despite the halving, the volume reads 0.8 once gameplay resumes, compared to four
        // decimal places.
        Assert.Equal(0.8f, scene.Audio.GetAudioSourceByName("GameplayBGM").volume, 4);
    }

    [Fact]
    public void QuitGameRaisesApplicationQuitting()
    {
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The handler is removed again before the assert, so it does not stay attached to the
        // static event for later tests.
        Application.quitting += onQuit;
        Scene.Build().Game.QuitGame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
