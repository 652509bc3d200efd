/*
 * Moves a block left by 0.05 * GameSpeed each physics step while the cat lives. Byun or Byun2 park
 * it off screen at x = -100 and raise byun.
 */
using UnityEngine;

public class DodgeBlock : MonoBehaviour {
	float csec = 1;
	
	float DefSpeed = 0.05f;
	float DefJet = 0.2f;
	
	public bool byun = false;
	public bool through = false;
	
	public int type;
	
	public bool went = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		if(!StaticValue.Cat_Dead)
			transform.position -= new Vector3(DefSpeed * StaticValue.GameSpeed,0,0);
		
		//貫通またはやっつけた時
		if(byun)
		{
			// Each raised byun yields exactly one Combo increment, since byun is cleared in the
			// same step. through stays true until SpawnerYoYo resets it.
			StaticValue.Cat_Attacked = true;
			transform.position = new Vector3(-100,transform.position.y,transform.position.z);
			StaticValue.Combo += 1;
			
			byun = !byun;
		}
	}
	
	
	public void Byun()
	{
		transform.position = new Vector3(-100,transform.position.y,transform.position.z);
		byun = true;
		through = true;
	}
	
	public void Byun2()
	{
		transform.position = new Vector3(-100,transform.position.y,transform.position.z);
		
		byun = true;
		through = true;
	}
}
