/*
 * Fills a loading image each frame and, once it is full, sets the shared state to gameplay and
 * loads scene 1 or 2 according to the menu's level mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoBehaviour {

    public Image Loading;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // At 0.01 per frame the bar is full after about 100 frames.
        Loading.fillAmount += 0.01f;

        if(Loading.fillAmount >= 1)
        {
            if(MainMenuButtonHandler.LevelMode == 0)
            {
                MainGameScript.Instance.currentState = MainGameScript.STATE.GAMEPLAY;

                SceneManager.LoadScene(1);
            }
            if(MainMenuButtonHandler.LevelMode == 1)
            {
                MainGameScript.Instance.currentState = MainGameScript.STATE.GAMEPLAY;

                SceneManager.LoadScene(2);
            }
        }
    }
}
