/*
 * Lets the player pick advance draw times from toggles built out of Globals.AdvanceDraw, and keeps
 * Globals.SelectedAdvanceDraw in step with them. AdvanceDrawCreate fills the template toggle and
 * clones, and SelectAdvDraw adds or removes times as toggles change. Each change triggers
 * AddAmountWhenToggleClick, which re-sums the current scene's bets. CloseAdvanceCanvas and
 * CancelDraws destroy every toggle under m_AdvanceDrawTrans except the first, hide the canvas and
 * set the main-screen count badge. The selection list, keyed by converted time strings, is the
 * state shared across these calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Drarolia.DutchDerby;

/// <summary>
///     Handles advance draw selection, creation, clearing, and count display.
///     Uses Globals.AdvanceDraw to populate toggles dynamically.
/// </summary>
public class AdvanceDraw : MonoBehaviour
{
    /// <summary>
    /// Template toggle: it shows the first draw time itself and is cloned for every later time.
    /// </summary>
    public GameObject AdvanDrwInst;

    /// <summary>
    /// Parent that clones are attached to; the closing methods and EnterAdvanceDrawCount search its
    /// toggles.
    /// </summary>
    public Transform m_AdvanceDrawTrans;
    /// <summary>
    /// Static handle set in Awake; a later instance's Awake overwrites it.
    /// </summary>
    public static AdvanceDraw Advobj;
    public Canvas M_AdvanceDrawCanvas;
    public Button cleartbn;
    /// <summary>
    /// Set in Start; AddAmountWhenToggleClick picks its bet tables by this scene's name.
    /// </summary>
    private Scene scene;

    public GameObject m_NoOfSelectedAdvanceDraw;
    public Text m_NumberOfAdvanceDrawMaxCount;
    public InputField m_NumberOfAdvanceDraw;

    [HideInInspector]
    public GameObject m_AdvanceDrawCountOnMainScreen;

    public Button B_CancelButton;

    /// <summary>
    /// Needs at least three sprites, because each clone takes index 0, 1 or 2 at random.
    /// </summary>
    public Sprite[] ObjectImageArray;

    /// <summary>
    ///     Assigns the singleton instance.
    /// </summary>
    private void Awake()
    {
        Advobj = this;
    }

    /// <summary>
    ///     Captures the active scene name for scene-specific calculations.
    /// </summary>
    private void Start()
    {
        scene = SceneManager.GetActiveScene();
    }

    /// <summary>
    ///     Subscribes to CloseAdvanceCanvas Action.
    /// </summary>
    private void OnEnable()
    {
        // Paired with the removal in OnDisable so the shared action never holds a handler from an
        // inactive instance and does not gain a duplicate on re-enable.
        Globals.CloseAdvanceCanvas += CloseAdvanceCanvas;
    }

    /// <summary>
    ///     Unsubscribes from CloseAdvanceCanvas Action.
    /// </summary>
    private void OnDisable()
    {
        Globals.CloseAdvanceCanvas -= CloseAdvanceCanvas;
    }

    /// <summary>
    ///     Creates toggle prefabs for each Globals.AdvanceDraw time.
    /// </summary>
    public void AdvanceDrawCreate()
    {
        // Holds each label's text so it can be converted into the key format used by the selection
        // list.
        var dt = "";
        if (!AdvanDrwInst.activeSelf) AdvanDrwInst.SetActive(true);
        // Index 0 reuses the template, so n draw times yield the template plus n - 1 clones; an
        // empty list changes nothing but activating the template.
        for (var i = 0; i < Globals.AdvanceDraw.Count; i++)
            if (i == 0)
            {
                // A draw time of 14:30 is shown as "02:30 PM".
                AdvanDrwInst.transform.GetChild(1).GetComponent<Text>().text =
                    Globals.AdvanceDraw[i].ToString("hh:mm tt");
                dt = AdvanDrwInst.transform.GetChild(1).GetComponent<Text>().text;
                // The label is converted with the same formats SelectAdvDraw uses, so a time
                // chosen earlier comes back checked.
                if (Globals.SelectedAdvanceDraw.Contains(
                        DateTimeExtentions.ConvertFromToTime(dt, "hh:mm tt", "HH:mm:ss ")))
                    AdvanDrwInst.transform.GetComponent<Toggle>().isOn = true;
                else
                    AdvanDrwInst.transform.GetComponent<Toggle>().isOn = false;
            }
            else
            {
                var button = Instantiate(AdvanDrwInst);
                // The int overload of Random.Range excludes its upper bound, so only the first
                // three sprites are used.
                button.transform.GetComponent<Image>().sprite = ObjectImageArray[Random.Range(0, 3)];
                button.transform.SetParent(m_AdvanceDrawTrans);

                button.transform.GetChild(1).GetComponent<Text>().text =
                    Globals.AdvanceDraw[i].ToString("hh:mm tt");
                dt = button.transform.GetChild(1).GetComponent<Text>().text;
                if (Globals.SelectedAdvanceDraw.Contains(
                        DateTimeExtentions.ConvertFromToTime(dt, "hh:mm tt", "HH:mm:ss ")))
                    button.transform.GetComponent<Toggle>().isOn = true;
                else
                    button.transform.GetComponent<Toggle>().isOn = false;
            }
    }

    /// <summary>
    ///     Adds or removes a time from Globals.SelectedAdvanceDraw on toggle change.
    /// </summary>
    /// <param name="AdvDrTime">Toggle representing an advance draw time.</param>
    public void SelectAdvDraw(Toggle AdvDrTime)
    {
        // Reads the first Text under the toggle, which must be the time label AdvanceDrawCreate
        // wrote for the key to match.
        var dt = AdvDrTime.GetComponentInChildren<Text>().text.ConvertFromToTime("hh:mm tt", "HH:mm:ss ");
        if (AdvDrTime.isOn)
        {
            // The Contains checks keep the list free of duplicates and make removing an absent
            // time a no-op.
            if (!Globals.SelectedAdvanceDraw.Contains(dt)) Globals.SelectedAdvanceDraw.Add(dt);
        }
        else
        {
            if (Globals.SelectedAdvanceDraw.Contains(dt)) Globals.SelectedAdvanceDraw.Remove(dt);
        }

        Debug.Log(AdvDrTime.GetComponentInChildren<Text>().text);
        AddAmountWhenToggleClick();
        // With no selections left, the clear button is only disabled when Globals.TotalBet is
        // below zero; otherwise it keeps its state.
        if (Globals.SelectedAdvanceDraw.Count > 0)
            cleartbn.interactable = true;
        else if (Globals.TotalBet < 0) cleartbn.interactable = false;
    }

    /// <summary>
    ///     Closes the advance draw canvas and updates UI.
    /// </summary>
    public void CloseAdvanceCanvas()
    {
        // Skip(1) keeps the first toggle found and destroys the rest, so the next
        // AdvanceDrawCreate does not stack new clones on old ones.
        foreach (var item in m_AdvanceDrawTrans.GetComponentsInChildren<Toggle>().Skip(1)) Destroy(item.gameObject);
        M_AdvanceDrawCanvas.enabled = false;

        // The badge shows the count of selected draws; with none, its alpha is zero and its text
        // is empty.
        if (Globals.SelectedAdvanceDraw.Count > 0)
        {
            m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 255);
            m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text =
                Globals.SelectedAdvanceDraw.Count.ToString();
        }
        else
        {
            m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
            m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
        }

        GameSwtichOnTab.OnOffTabs(true);
    }

    /// <summary>
    ///     Enables a specified number of toggles when user types count.
    /// </summary>
    /// <param name="Count">Unused param kept for compatibility.</param>
    public void EnterAdvanceDrawCount(Text Count)
    {
        // Exact text ".." returns before any toggle is changed.
        if (string.Equals(m_NumberOfAdvanceDraw.text, "..")) return;
        var toggles = m_AdvanceDrawTrans.gameObject.GetComponentsInChildren<Toggle>();

        // Every toggle is unchecked first, so the result is exactly the first N toggles checked.
        foreach (var item in toggles.Where(SelctedAdvaceDraw => SelctedAdvaceDraw.isOn)) item.isOn = false;

        try
        {
            // A non-numeric entry throws here and is caught below, leaving every toggle unchecked;
            // zero or a negative count also leaves them all off.
            var value = int.Parse(m_NumberOfAdvanceDraw.text);
            // If the typed count is larger than the number of toggles, the first extra iteration
            // shows the maximum message, writes the maximum back into the field and ends the loop.
            for (var i = 0; i < value; i++)
                if (i < toggles.Length)
                {
                    toggles[i].isOn = true;
                }
                else
                {
                    // Typing 5 with three toggles checks toggles 0 to 2, then on i = 3 shows
                    // "Maximum Count Is3" and sets the field to "3".
                    MessageBox.Show("Maximum Count Is" + toggles.Length);

                    m_NumberOfAdvanceDraw.text = toggles.Length.ToString();
                    break;
                }
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    ///     Clears all selected advance draws and resets UI.
    /// </summary>
    public void CancelDraws()
    {
        foreach (var item in m_AdvanceDrawTrans.GetComponentsInChildren<Toggle>().Skip(1)) Destroy(item.gameObject);

        // Unlike CloseAdvanceCanvas, this empties the selection and does not call
        // GameSwtichOnTab.OnOffTabs.
        Globals.SelectedAdvanceDraw.Clear();


        m_AdvanceDrawCountOnMainScreen.GetComponent<Image>().color = new Color(235, 0, 61, 0);
        m_AdvanceDrawCountOnMainScreen.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";

        M_AdvanceDrawCanvas.enabled = false;
    }

    /// <summary>
    ///     Recalculates total bet based on scene-specific bet structures.
    /// </summary>
    public void AddAmountWhenToggleClick()
    {
        // Sum of the bet cells for the current scene; only some branches store it in
        // Globals.TotalBet.
        var TotalAmount = 0f;
        var i = 0;
        // SingleTargetJP and DOUBLEJP are summed here but match none of the later names, so they
        // also reach the final else.
        if (scene.name == "SingleTargetJP")
            for (i = 0; i < SingleJPMainScript.singleBet.Length; i++)
                TotalAmount += SingleJPMainScript.singleBet[i];
        else if (scene.name == "DOUBLEJP")
            for (i = 0; i < DoubleMainSCript.SsingleNumber.Length; i++)
                TotalAmount += DoubleMainSCript.SsingleNumber[i];

        if (scene.name == "DOUBLEJP")
        {
            for (i = 0; i < DoubleMainSCript.FsingleNumber.Length; i++)
                TotalAmount += DoubleMainSCript.FsingleNumber[i];
            for (i = 0; i < DoubleMainSCript.DoubleNumber.Length; i++)
                TotalAmount += DoubleMainSCript.DoubleNumber[i];
        }

        if (scene.name == "TripleJackpot")
        {
            for (i = 0; i < TrippleJPMainScript.singleBet.Length; i++)
                TotalAmount += TrippleJPMainScript.singleBet[i];
            for (i = 0; i < TrippleJPMainScript.doubleBet.Length; i++)
                TotalAmount += TrippleJPMainScript.doubleBet[i];
            for (i = 0; i < TrippleJPMainScript.trippleBet.Length; i++)
                TotalAmount += TrippleJPMainScript.trippleBet[i];

            Globals.TotalBet = TotalAmount;
        }
        else if (scene.name == "Matka")
        {
            for (i = 0; i < MatkaMainScript.buttons.Length; i++)
                TotalAmount += MatkaMainScript.mainScript.betButtons[i].Bet;

            Globals.TotalBet = TotalAmount;
        }
        else if (scene.name == "FOUR_DIGIT" || scene.name == "HEATSKILL4D")
        {
            // This branch does not write Globals.TotalBet; after summing it calls
            // CalculateTablevalue on the same manager.
            for (i = 0; i < GameManager4D.objgameManager4D.TableArray.GetLength(0); i++)
            for (var j = 0; j < GameManager4D.objgameManager4D.TableArray.GetLength(0); j++)
                TotalAmount += GameManager4D.objgameManager4D.TableArray[i, j];

            GameManager4D.objgameManager4D.CalculateTablevalue();
        }
        else if (scene.name == "DOUBLE_DIGIT")
        {
            for (i = 0; i < DDTable.DDBetTable.Length; i++)
                TotalAmount += DDTable.DDBetTable[i];

            Globals.TotalBet = TotalAmount;
        }
        else if (scene.name == "PICKTHREE")
        {
            for (i = 0; i < FB_GameManager.STRAIGHT_TABLE.GetLength(0); i++)
            for (var j = 0; j < FB_GameManager.STRAIGHT_TABLE.GetLength(1); j++)
            {
                // The SP, FP and BP arrays are added only on row 0, so each is counted once per
                // column index. Straight and box cells are counted on every row.
                if (i == 0)
                {
                    TotalAmount += FB_GameManager.SPTABLE[j];
                    TotalAmount += FB_GameManager.FPTABLE[j];
                    TotalAmount += FB_GameManager.BPTABLE[j];
                }

                TotalAmount += FB_GameManager.STRAIGHT_TABLE[i, j];
                TotalAmount += FB_GameManager.BOX_TABLE[i, j];
            }

            Globals.TotalBet = TotalAmount;
        }
        else
        {
            // Other scenes use callbacks: TABLE_CALCULATIONS is skipped when null, and
            // Globals.CALCULATION runs only while GameController._objController exists.
            GAME_PARENT.TABLE_CALCULATIONS?.Invoke();
            if (GameController._objController != null)
                Globals.CALCULATION.Invoke();
        }
    }
}
