using UnityEngine;


 

public class Spawner : MonoBehaviour
{
    public float Delay;
    private float Tick;
    public float TimeScale = 1.0f;
    public GameObject SpawnPrefab;
    public bool Up;

    // Start is called before the first frame update
    void Start()
    {

        // Starts Tick at TimeScale - Delay, so the first spawn comes after about Delay scaled
        // seconds, e.g. TimeScale 1, Delay 0.4 starts at 0.6 with 0.4 to go.
        Tick = TimeScale - Delay;
    }

 

    /// <summary>
    /// Spawning stops while the cat is dead; Tick then freezes.
    /// </summary>
    void FixedUpdate()
    {
        if (!StaticValue.Cat_Dead)
        {

            if (Tick > TimeScale)
            {
                Tick = 0;
                if (Up)
                {
                    // Random.Range with min above max still yields a height between 1 and 3.5.
                    Instantiate(SpawnPrefab, new Vector3(4.0f, Random.Range(3.5f, 1f), 0), Quaternion.identity);
                }
                else
                {
                    Instantiate(SpawnPrefab, new Vector3(4.0f, Random.Range(-3.5f, -1f), 0), Quaternion.identity);
                }
            }
            else
            {
                // Scaled by GameSpeed, so a speed of 0 pauses spawning.
                Tick += Time.deltaTime * StaticValue.GameSpeed;
            }
        }
    

    }

}
