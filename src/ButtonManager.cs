/*
 * Drives UI buttons whose behaviour is picked by the ButtonCode string, with game state shared
 * through StaticValue. OnEnable caches the Button and its Image and sets the continue sprites. For
 * "Continue" it also makes the button unclickable once ContinuePoint is 0 or below. MoveScene,
 * used as a click handler, adjusts StaticValue through SetFirstValue and then loads a scene.
 * Action opens or closes an info panel. OnEnable must run before Action and ChangeSprite, which
 * use the cached button and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
    #region Serializable

    /// <summary>
    /// Matched exactly in every switch here; a code no switch lists takes each default, which in
    /// MoveScene resets the game for a new run.
    /// </summary>
    public string ButtonCode;

    /// <summary>
    /// Read by fixed index: slot 0 is the continue counter image for continue buttons, the panel to
    /// open for "Info" and the Info button for "InfoExit"; slot 1 is the panel "InfoExit" hides.
    /// </summary>
    public GameObject[] UsingGameObject = new GameObject[20];
    /// <summary>
    /// Slots 2, 3 and 4 show 3, 2 and 1 continues left; slot 10 is the button face while continues
    /// remain and slot 11 the face with none.
    /// </summary>
    public Sprite[] UsingSprites = new Sprite[20];

    #endregion
    #region Private

    private Button button;
    private Image image;

    #endregion
    #region Static

    #endregion

    #region MonoBehaviour

    void OnEnable()
    {
        button = GetComponent<Button>();
        image = button.image;

        ChangeSprite();

        switch (ButtonCode)
        {
            case "Continue":
                button.interactable = StaticValue.ContinuePoint <= 0 ? false : true;
                break;
            default:
                break;
        }
    }

    void Update()
    {
        
    }

    #endregion

    #region Public

    public void MoveScene(string name)
    {
        var NoContinueLeft = false;

        // The literal "this" reloads the scene currently open.
        name = name == "this" ? Application.loadedLevelName : name;

        switch (ButtonCode)
        {
            case "Continue":
                // Checked again on click. With no continues left, NoContinueLeft is set and no scene
                // is loaded.
                if (StaticValue.ContinuePoint <= 0) NoContinueLeft = true;
                else
                {
                    // Keeps score and game speed, clears combo and cat flags, and spends one
                    // continue, so ContinuePoint 2 becomes 1.
                    SetFirstValue(false, true, false, false, false, true);
                }
                break;
            case "Continue2":
                if (StaticValue.ContinuePoint <= 0) NoContinueLeft = true;
                else
                {
                    SetFirstValue(false, true, false, false, false, true);
                    // Differs from "Continue" only by also setting CBFlug.
                    StaticValue.CBFlug = true;
                }
                break;
            default:
                // Starts a new run: speed 1, score 1, HiScore written to PlayerPrefs,
                // ContinuePoint back to 3.
                SetFirstValue(true, true, true, true, true, false);
                break;
        }

        // State is changed before the load so the next scene reads the updated StaticValue fields.
        if (!NoContinueLeft) Application.LoadLevel(name);
    }

    public void Action()
    {
        switch (ButtonCode)
        {
            case "Info":
                // The Info button disables itself while the panel is open; "InfoExit" re-enables
                // it through its own slot 0.
                button.interactable = false;
                UsingGameObject[0].SetActive(true);
                break;
            case "InfoExit":
                UsingGameObject[0].GetComponent<Button>().interactable = true;
                UsingGameObject[1].SetActive(false);
                break;
            default:
                break;
        }
    }
    #endregion
    #region Private

    void ResetMainGameValueProcess()
    {
        StaticValue.Combo
            = 0;

        StaticValue.Cat_SmallByuned
            = StaticValue.Cat_Attacked
            = StaticValue.Cat_Dead
            = false;
    }

    /// <summary>
    /// Sets the shared values before a scene load; each flag turns one reset or save on.
    /// </summary>
    /// <param name="ResetGameSpeed"></param>
    /// <param name="ResetMainGameValue"></param>
    /// <param name="ResetScore"></param>
    /// <param name="SaveHiScore"></param>
    /// <param name="ResetContinuePoint"></param>
    /// <param name="MinusOneContinuePoint"></param>
    void SetFirstValue
        (bool ResetGameSpeed = true,
         bool ResetMainGameValue = true,
         bool ResetScore = true,
         bool SaveHiScore = true,
         bool ResetContinuePoint = false,
         bool MinusOneContinuePoint = false)
    {
        StaticValue.GameSpeed
            = ResetGameSpeed ? 1f : StaticValue.GameSpeed;

        if (ResetMainGameValue) ResetMainGameValueProcess();

        StaticValue.Score
            = ResetScore ? 1 : StaticValue.Score;

        // Stores StaticValue.HiScore as it stands; no comparison with Score happens here.
        if (SaveHiScore) PlayerPrefs.SetInt("HiScore", StaticValue.HiScore);

        StaticValue.ContinuePoint
            = ResetContinuePoint ? 3 : StaticValue.ContinuePoint;

        // Runs after the reset, so ResetContinuePoint and MinusOneContinuePoint together leave 2.
        StaticValue.ContinuePoint += MinusOneContinuePoint ? -1 : 0;
    }

    /// <summary>
    /// Sprite変更
    /// </summary>
    void ChangeSprite()
    {
        switch (ButtonCode)
        {
            case "Continue":
            case "Continue2":
                // Values above 3 fall to the default just like 0 and below, which hides the
                // counter.
                switch (StaticValue.ContinuePoint)
                {
                    case 3:
                        image.sprite = UsingSprites[10];
                        UsingGameObject[0].SetActive(true);
                        UsingGameObject[0].GetComponent<Image>().sprite = UsingSprites[2];
                        break;
                    case 2:
                        image.sprite = UsingSprites[10];
                        UsingGameObject[0].SetActive(true);
                        UsingGameObject[0].GetComponent<Image>().sprite = UsingSprites[3];
                        break;
                    case 1:
                        image.sprite = UsingSprites[10];
                        UsingGameObject[0].SetActive(true);
                        UsingGameObject[0].GetComponent<Image>().sprite = UsingSprites[4];
                        break;
                    default:
                        image.sprite = UsingSprites[11];
                        UsingGameObject[0].SetActive(false);
                        break;
                }
                break;
            case "Retry":
            case "Top":
            case "Start":
            default:
                break;
        }
    }
    #endregion
}
