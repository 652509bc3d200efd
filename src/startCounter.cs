/*
 * Runs a three-second countdown on this Text. Each frame it lowers the timer and clears the text.
 * When the whole-second count changes, it plays a sound and swaps the parent Image sprite to the
 * 3, 2 or 1 picture. At zero it plays the go sound and hides that Image's object.
 */
using UnityEngine;

using UnityEngine.UI;



 

 

public class startCounter : MonoBehaviour {

    Text counterText;

    float timer;

    public SoundMng soundManager;

    int prevCount = 0;

    public Sprite count3Sprite;

    public Sprite count2Sprite;

    public Sprite count1Sprite;

    void Start()

    {
        timer = 3.0f;

        counterText = GetComponent<Text>();

 

    }

 

    // Update is called once per frame

    void Update()

    {

        timer -= Time.deltaTime;

        counterText.text = string.Empty;

 

        // CeilToInt maps timer 2.4 to 3, so this fires once per whole second. Because prevCount
        // starts at 0, the first frame (timer near 3) always fires.
        if (Mathf.CeilToInt(timer) != prevCount)

        {

            prevCount = Mathf.CeilToInt(timer);

            if (prevCount == 0)
            {

                soundManager.PlayCountGo();
            }
            else

            {
                soundManager.PlayCountSet();

                if(prevCount == 3)
                {
                    gameObject.GetComponentInParent<Image>().sprite = count3Sprite;
                }

                if(prevCount == 2)
                {
                    gameObject.GetComponentInParent<Image>().sprite = count2Sprite;
                }

                if(prevCount == 1)
                {
                    gameObject.GetComponentInParent<Image>().sprite = count1Sprite;
                }
                
            }
        }

        if (Mathf.CeilToInt(timer) == 0)

        {

            gameObject.GetComponentInParent<Image>().gameObject.SetActive(false);


        }
    }
}
