/*
 * Runs the game's scene as a console loop. Scene.Build sets up the scene. Each input line is split
 * into words and sent through a switch that drives the game controller, the audio manager, the
 * triggers or the player. The state is printed after each accepted command. Quitting ends the loop
 * through Application.quitting. An unknown or malformed command prints the usage and skips the
 * state line. "restart" swaps in a fresh build, which State then reads.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Does the engine's part: builds the scene, then carries out one typed command
// a line and prints the state after it.
Scene scene = Scene.Build();
bool quitting = false;
// The handler only sets a flag, so a "quit" ends the loop before the next line is read.
Application.quitting += () => quitting = true;
Console.WriteLine("commands: " + Usage());
Console.WriteLine(State());

string line;
while (!quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    string name = words.Length > 1 ? words[1] : "";
    float number = 0f;
    // Only the last word is parsed, and only when there are at least two words, so both "run 12.5"
    // and "fade GameplayBGM 0.25" yield a number. The invariant culture makes "0.25" parse as a
    // decimal whatever the machine's locale.
    bool hasNumber = words.Length > 1 &&
        float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);

    switch (command)
    {
        case "play": scene.Game.CurrentGameMode = GameController.Mode.GAMEPLAY; break;
        case "menu": scene.Game.CurrentGameMode = GameController.Mode.MAIN_MENU; break;
        case "esc":
            // The key counts as down for exactly one frame: it is added, one Update is sent to
            // every scene object, and it is cleared. A later Update sees no Escape press.
            Input.keysDownThisFrame.Add(KeyCode.Escape);
            scene.Send("Update");
            Input.keysDownThisFrame.Clear();
            break;
        case "audio" when name == "on" || name == "off": scene.Audio.AudioEnabled = name == "on"; break;
        case "sound" when name != "": scene.Audio.Play(name); break;
        case "stop" when name != "": scene.Audio.Stop(name); break;
        // Needs exactly three words and a parsed last word, as in "fade GameplayBGM 0.25"; "fade
        // GameplayBGM" falls through to the usage line.
        case "fade" when words.Length == 3 && hasNumber: scene.Audio.ReduceVolumeByPercentage(name, number); break;
        case "reset" when name != "": scene.Audio.ResetVolumeForSound(name); break;
        case "pass":
            // Blocks() is sorted by x, so this takes the leftmost active block, or nothing when
            // none is active.
            GameObject block = scene.Blocks().FirstOrDefault();
            if (block != null)
            {
                scene.Despawner.gameObject.SendMessage("OnTriggerExit2D", block.GetComponent<Collider2D>());
            }
            break;
        case "run" when hasNumber:
            Vector3 position = scene.Player.transform.position;
            // Only x changes, so the score shown afterwards is this x minus the player's x when
            // the level started.
            scene.Player.transform.position = new Vector3(number, position.y, position.z);
            break;
        case "hit": scene.Death.gameObject.SendMessage("OnTriggerEnter2D", scene.Player.GetComponent<Collider2D>()); break;
        // Debris is the untagged collider from Scene.Build, so this tests the trigger with
        // something that is not the player.
        case "touch": scene.Death.gameObject.SendMessage("OnTriggerEnter2D", scene.Debris); break;
        // Destroys and rebuilds every scene object, but PlayerPrefs, and with them the high score,
        // carry over.
        case "restart": scene = Scene.Build(); break;
        case "quit": scene.Game.QuitGame(); break;
        // continue skips the state print for unrecognised input.
        default: Console.WriteLine("usage: " + Usage()); continue;
    }
    // The command just run may have been "quit", which has already set the flag through the
    // quitting event.
    if (!quitting)
    {
        Console.WriteLine(State());
    }
}

static string Usage()
{
    return "play | menu | esc | audio on|off | sound NAME | stop NAME | fade NAME FRACTION | reset NAME" +
        " | pass | run X | hit | touch | restart | quit";
}

string State()
{
    string blocks = string.Join(", ", scene.Blocks().Select(b => b.name + " x=" + b.transform.position.x));
    // Lists each configured sound whose source is playing, with its volume rounded to two
    // decimals.
    string sounds = string.Join(", ", scene.Audio.audioComponents
        .Select(c => scene.Audio.GetAudioSourceByName(c.name))
        .Where(s => s.isPlaying)
        .Select(s => s.clip.name + " " + s.volume.ToString("0.##", CultureInfo.InvariantCulture)));
    string panels = string.Join(", ", new[] { scene.PausePanel, scene.DeathPanel, scene.NewHighScoreText, scene.CountdownText.gameObject }
        .Where(p => p.activeSelf).Select(p => p.name));
    return string.Format(CultureInfo.InvariantCulture,
        "mode={0} paused={1} timeScale={2} cursor={3}{4} dead={5} score={6} high={7} | blocks: {8} | sounds: {9} | shown: {10} | countdown: {11}",
        scene.Game.CurrentGameMode, scene.Game.IsPaused, Time.timeScale, Cursor.lockState, Cursor.visible ? "/visible" : "/hidden",
        scene.Player.IsDead, LevelController.Instance.CurrentScore, PlayerPrefs.GetInt("HighScore"),
        blocks, sounds, panels, scene.CountdownText.text ?? "-");
}
