using UnityEngine;

//途中で変わったが、最初にGetComponentしたAnimatorが常に取得される
//今回は１つしかないので大丈夫
public class TestAnime : MonoBehaviour {



	// Use this for initialization
	void Start () {
		// The trigger fires once on start, on the first Animator found on this object.
		this.gameObject.GetComponent<Animator> ().SetTrigger ("Test");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
