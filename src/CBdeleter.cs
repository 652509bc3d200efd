/*
 * Keeps one Chartboost object. If none named "Chartboost" exists but "Chartboost_kai" does, this
 * object takes the name "Chartboost". If both exist, it destroys itself.
 */
using UnityEngine;

public class CBdeleter : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (GameObject.Find("Chartboost") == null)
        {
            if (GameObject.Find("Chartboost_kai") != null)
            {
                this.gameObject.name = "Chartboost";
            }
        }
        else
        {
            if (GameObject.Find("Chartboost_kai") != null)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
