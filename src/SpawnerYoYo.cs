/*
 * Spawns obstacles by reusing four objects created once and parked at x = -100. Tick grows by
 * deltaTime * GameSpeed while the cat lives. Each time it passes TimeScale it resets, and DogFlug
 * alternates between a block cycle and a dog cycle. Higher GameSpeed shortens the real time
 * between cycles; at speed 2 the time is halved.
 */
using UnityEngine;

public class SpawnerYoYo : MonoBehaviour {
	
	public float TimeScale = 1.0f;
	
	public float Delay = 3f;
	
	float Tick;

	public GameObject G_DB_Small;
	public GameObject BigBlockPrefab;
	public GameObject DogPrefab;

	GameObject DB_Small;
	GameObject DB_Big;
	GameObject Dog_1;
	GameObject Dog_2;


	DodgeBlock db_s;
	DodgeBlock db_b;
	
	// Use this for initialization
	void Start () {
		// Starting at 1 - 3 = -2 makes the first cycle wait 3 scaled seconds.
		Tick = TimeScale - Delay;

		DB_Small = Instantiate(G_DB_Small, new Vector3(-100,0,0), Quaternion.identity) as GameObject;
		DB_Big = Instantiate(BigBlockPrefab, new Vector3(-100,0,0), Quaternion.identity) as GameObject;
		Dog_1 = Instantiate(DogPrefab, new Vector3(-100,0,0), Quaternion.identity) as GameObject;
		Dog_2 = Instantiate(DogPrefab, new Vector3(-100,0,0), Quaternion.identity) as GameObject;

		db_s = DB_Small.GetComponent<DodgeBlock>();
		db_b = DB_Big.GetComponent<DodgeBlock>();
	}
	
	public bool DogFlug = false;
	
	void FixedUpdate () {
		if(!StaticValue.Cat_Dead)
		{
			if(Tick > TimeScale)
			{
				Tick = 0;
				
				if(DogFlug == false)
				{

					// through is set when the cat passes either block, so a block cycle that
					// follows one where neither was passed breaks the combo.
					if(!db_s.through && !db_b.through)
					{//貫通してない = やり逃した
						StaticValue.Combo = 0;
					}
					db_s.through = false;
					db_b.through = false;
					

					
					// The small block goes at x = 4 with y between 1 and 3.5, and the big block at
					// y between -3.5 and -1.
					DB_Small.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
					DB_Big.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
					db_s.byun = false;
					db_b.byun = false;
				}
				else
				{
					// Dogs only appear once the combo is above zero. Each band of two combo points
					// raises the chance of a dog: 1 in 4 per side up to 2, then exactly one dog
					// from 5 to 6, and both dogs above 10.
					if(StaticValue.Combo > 0)
					{
						if(StaticValue.Combo <= 2)
						{
							if(Random.Range(0,2) == 0)
							{
								if(Random.Range(0,2) == 0)
									Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							}
							else
							{
								if(Random.Range(0,2) == 0)
									Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
							}
						}
						else if(StaticValue.Combo <= 4)
						{
							// Combo 3 or 4: dog 2 appears on a coin flip; otherwise dog 1 appears
							// on a second flip, so 1 in 4.
							if(Random.Range(0,2) == 0)
							{
								if(Random.Range(0,2) == 0)
									Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							}
							else
							{
								Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
							}
						}
						else if(StaticValue.Combo <= 6)
						{
							if(Random.Range(0,2) == 0)
								Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							else
								Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
							
						}
						else if(StaticValue.Combo <= 8)
						{
							// Combo 7 or 8: each dog appears on its own coin flip, giving none,
							// one or both.
							if(Random.Range(0,2) == 0)
								Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							if(Random.Range(0,2) == 0)
								Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
						}
						else if(StaticValue.Combo <= 10)
						{
							// Combo 9 or 10: dog 2 always appears, and dog 1 appears on a coin
							// flip.
							if(Random.Range(0,2) == 0)
								Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
						}
						else
						{
							Dog_1.transform.position =  new Vector3(4,(Random.Range(3.5f, 1f)),0);
							Dog_2.transform.position =  new Vector3(4,(Random.Range(-3.5f, -1f)),0);
						}
					}
				}
				
				DogFlug = !DogFlug;
				
			}
			else
			{
				Tick += Time.deltaTime * StaticValue.GameSpeed;
			}
		}
	}
}
