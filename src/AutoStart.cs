/*
 * Loads the title scene from LateUpdate once frames start running.
 */
using UnityEngine;

public class AutoStart : MonoBehaviour {
    private bool Started = false;

    void LateUpdate()
    {
        if (!Started)
        {
            Application.LoadLevel("title");
        }
        
    }
}
