/*
 * Unlocks level buttons up to the saved progress count. Picking a level stores its number in the
 * shared game state, swaps the level-selection panel for the objective panel and shows an
 * interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
    public GameObject OBJECTIVE;
    public GameObject LEVELSELECTION;
    public Button[] LevelButtons;
    // Use this for initialization
    void Start () {
        // The bound is inclusive, so a saved value of 2 unlocks buttons 0, 1 and 2, and a missing
        // key reads as 0 and still unlocks the first button.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockLevels"); i++) {
            LevelButtons[i].transform.GetChild(2).gameObject.SetActive(false);
            LevelButtons[i].interactable = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void LevelButtonsFunction(int levelNum) {
        
            MainGameScript.Instance.levelIndex = levelNum;
            LEVELSELECTION.SetActive(false);
            OBJECTIVE.SetActive(true);
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        
    }
}
