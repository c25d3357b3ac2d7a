/*
 * Keeps the level mode in one static field, which survives scene loads and is shared by every
 * script.
 */
using UnityEngine;

public class MainMenuButtonHandler : MonoBehaviour {
    public static int LevelMode;
}
