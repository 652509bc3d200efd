/*
 * Loads scenes by name for UI calls, first resetting the shared StaticValue.GameSpeed to 1.
 */
using UnityEngine;

public class moveScene : MonoBehaviour {
    public string IFLoadScene;
    public string LoadSceneAfterLoadedAd;

    public void move(string name){
        StaticValue.GameSpeed = 1;
        // A name equal to IFLoadScene loads LoadSceneAfterLoadedAd instead; any other name loads
        // as given.
        if (name == IFLoadScene)
        {
            Application.LoadLevel(LoadSceneAfterLoadedAd);
        }
        else
        {
            Application.LoadLevel(name);
        }

    }

    public void moveEvent(string name){
        StaticValue.GameSpeed = 1;
        // Saved before branching, so every path stores HiScore.
        PlayerPrefs.SetInt("HiScore", StaticValue.HiScore);
        if (name == "continue") {
            // Continue spends one ContinuePoint and keeps Score, while replay zeroes Score; both
            // reload main.
            StaticValue.ContinuePoint = StaticValue.ContinuePoint - 1;
            Application.LoadLevel("main");   
        } else if(name == "replay") {
            StaticValue.Score = 0;
            Application.LoadLevel("main");   
        } else {
            Application.LoadLevel(name);
        }
    }
}
