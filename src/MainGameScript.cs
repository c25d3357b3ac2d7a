/*
 * Keeps game-wide values in a lazily created plain C# singleton, so the state, score and chosen
 * level outlive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameScript
{
    public enum STATE
    {
        MAINMENU,
        ROBORTSELECTION,
        MODESELECTION,
        LEVELSELECTION,
        LOADINGBAR,
        GAMEPLAY
    }

    public GameObject WinPanel;
    private static MainGameScript instance;
    /// <summary>
    /// The private constructor makes Instance the only way to get the object.
    /// </summary>
    private MainGameScript()
    {
    }

    public static MainGameScript Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MainGameScript();
            }
            return instance;
        }
    }

    public STATE currentState;
    public int score;
    public int levelIndex;
    public bool GameWin = false;
    public int stage;
    public bool timer_bool;

}
