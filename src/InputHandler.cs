using UnityEngine;

/// <summary>
/// Maps the game's actions to input.
/// </summary>
public static class InputHandler
{
    /// <summary>
    /// Gets whether or not the pause button was pressed in this frame.
    /// </summary>
    /// <returns><c>true</c> if the pause button was pressed; otherwise,
    /// <c>false</c>.</returns>
    public static bool PauseButtonDown()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
