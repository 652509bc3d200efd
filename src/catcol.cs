/*
 * On a child collider, forwards hits from the object named TriggerName to the method named
 * SendMes, while the cat is alive.
 */
using UnityEngine;

public class catcol : MonoBehaviour {
	CatController c;
	public string TriggerName;
	public string SendMes;
	
	// Use this for initialization
	void Start () {
		c = GetComponentInParent<CatController>();
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name == TriggerName && !c.dead)
			c.SendMessageUpwards(SendMes,col);
	}
}
