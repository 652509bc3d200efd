using UnityEngine;

/// <summary>
/// This component currently has no behaviour.
/// </summary>
public class dbwentmng : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
