// Stand-in for Unity's static engine classes and attributes, not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting, unlike Unity, which also ends the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Random
    {
        private static readonly System.Random sRandom = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => sRandom.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The host fills this with the keys pressed in this frame and clears it after the frame.
        public static readonly HashSet<KeyCode> keysDownThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDownThisFrame.Contains(key);
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> sInts = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => sInts.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => sInts[key] = value;

        /// <summary>
        /// Does nothing here, so values last only in memory; Unity writes PlayerPrefs to storage.
        /// </summary>
        public static void Save() { }
    }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
