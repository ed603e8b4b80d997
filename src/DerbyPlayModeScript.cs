/*
 * Drives the play-mode betting screen. It shows one entry grid per betting scheme, keeps each
 * scheme's typed amounts in static string arrays, and keeps DerbyMainScript.TotalQuantity equal to
 * their sum. Start must run first: it allocates the stores, finds the tagged grid cells while they
 * are still active, wires every toggle, button and field listener, and then hides the grids.
 * Scheme toggles, PageUp/PageDown and the Next, Box and Main buttons switch schemes; a switch
 * blanks the shared grid with clearInputFlag lowered and then refills it from the store. Each cell
 * edit subtracts the cell's previous stored number, saves the new text and adds the new number,
 * and the row, column and lucky-pick helpers write cell text so that they take this same path.
 */
using Drarolia.Math;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start stores this instance in playModeScript. The grids' stored entries are static fields, so
/// they are shared by every instance and last across scheme switches until ResetNext or ResetBox
/// replaces them.
/// </summary>
public class DerbyPlayModeScript : MonoBehaviour
{

    //controlGrid for each scheme
    public GameObject controlGrid1To3Position;
    public GameObject controlGridSequence;
    public GameObject controlGridPosition;
    public GameObject controlGridBox;
    public GameObject controlGridBoxCombinations;
    /// <summary>
    /// Container of the lucky-pick buttons. It is shown for the three two-runner position schemes,
    /// Sequence and Box, and stays hidden for Position and BoxCombinations.
    /// </summary>
    public GameObject luckyPick;

    //toggleGroups
    public ToggleGroup toggleGroup1;
    /// <summary>
    /// NextButtonOnclick shows toggleGroup1 and hides toggleGroup2, and BoxButtonOnclick does the
    /// reverse.
    /// </summary>
    public ToggleGroup toggleGroup2;

    //toggles
    public Toggle _1st2ndPositionToggle, _2nd3rdPositionToggle, _1st3rdPositionToggle, sequenceToggle, positionToggle, boxToggle, boxCombToggle;

    //inputfields
    public InputField quantityInputField;

    //buttons
    public Button nextButton, boxButton, mainButton;

    /// <summary>
    /// Sub-toggles for Sequence. Index v selects row v of sequenceInputs and first runner v+1, with
    /// index 9 shown as Z, so only ten of them can be used.
    /// </summary>
    public Toggle[] sequenceToggles;
    /// <summary>
    /// Horizontal field c fills cells c, c+9, c+18 and so on of the 90-cell grid, and vertical
    /// field r fills the nine cells from r*9 to r*9+8.
    /// </summary>
    public InputField[] _1st2nd3rdPositionHorizontalInputFields;
    public InputField[] _1st2nd3rdPositionVerticalInputFields;
    public InputField[] sequenceHorizontalInputFields;
    public InputField[] sequenceVerticalInputFields;
    /// <summary>
    /// Assigned directly as InputFields, unlike the grids found by tag, and index-matched with the
    /// 30-entry positionInputs.
    /// </summary>
    public InputField[] positionInputFields;
    public InputField[] boxHorizontalInputFields;
    public InputField[] boxVerticalInputFields;
    /// <summary>
    /// Each button's GameObject name is parsed as an int and passed to LuckyPick as the number of
    /// cells to fill. A button gets a listener only if its index also exists in both position field
    /// arrays. Index 6 is hidden while Sequence is on.
    /// </summary>
    public Button[] luckyPickButtons;

    //static scripts
    public static DerbyPlayModeScript playModeScript;

    //position text
    public static string[] positionText =
    {
     "1--", "2--", "3--", "4--", "5--", "6--", "7--", "8--", "9--", "Z--",
     "-1-", "-2-", "-3-", "-4-", "-5-", "-6-", "-7-", "-8-", "-9-", "-Z-",
       "--1", "--2", "--3", "--4", "--5", "--6", "--7", "--8", "--9", "--Z"
    };

    /// <summary>
    /// Row of sequenceInputs that sequence cell edits and lucky picks use.
    /// SequenceSubTogglesOnValueChanged sets it on both on and off events, so the last event fired
    /// decides the row.
    /// </summary>
    public static int activeSequenceToggle;
    /// <summary>
    /// Gate for all cell handlers: while it is false, text changes in the cells are neither stored
    /// nor counted. The position and sequence Clear methods lower it before blanking so the stored
    /// amounts survive, and each scheme switch raises it only after the stored amounts have been
    /// written back into the cells.
    /// </summary>
    public static bool clearInputFlag;


    /// <summary>
    /// Stored cell text for the three two-runner schemes, 90 entries each (see ResetNext). Null
    /// means the cell was never edited; null and empty both count as 0 when totalling.
    /// </summary>
    public static string[] _1st_2ndPositionInputs;
    public static string[] _2nd_3rdPositionInputs;
    public static string[] _1st_3rdPositionInputs;
    /// <summary>
    /// 30 entries, the same count as positionText.
    /// </summary>
    public static string[] positionInputs;
    /// <summary>
    /// boxInputs has 120 entries and boxCombinationInputs has 60 (see ResetBox).
    /// </summary>
    public static string[] boxInputs;
    public static string[] boxCombinationInputs;

    /// <summary>
    /// 10 × 72 labels built by GetSequenceTexts, where row i holds every three-runner order that
    /// starts with runner i+1.
    /// </summary>
    public static string[,] sequenceNames;
    /// <summary>
    /// Row v holds the 72 sequence cells entered while sub-toggle v was active.
    /// </summary>
    public static string[,] sequenceInputs;
    /// <summary>
    /// Grid cells and labels that Start finds by tag and sorts by name. An array index matches a
    /// grid position only if the names sort into grid order. boxCombinationInputFields is the one
    /// array sorted by numeric name.
    /// </summary>
    public static GameObject[] _1st2nd3rdPositionText, _1st2nd3rdPositionInputFields, sequenceInputFields, sequenceText, boxInputfields, boxCombinationInputFields, boxTexts;
    /// <summary>
    /// Fixed label texts. Start writes them to boxTexts in index order, so boxTexts may hold at
    /// most 120 entries.
    /// </summary>
    public static string[] boxLabels =
    {
        "128","129","12Z","13Z","14Z","123","124","125","126","127",
        "137","138","139","149","159","15Z","16Z","134","135","136",
        "146","147","148","158","168","169","179","17Z","18Z","145",
        "236","156","157","167","23Z","178","25Z","189","234","19Z",
        "245","237","238","239","249","24Z","269","26Z","27Z","235",
        "29Z","246","247","248","258","259","278","279","289","28Z",
        "38Z","345","256","257","267","268","34Z","35Z","36Z","37Z",
        "47Z","39Z","346","347","348","349","359","369","379","389",
        "489","48Z","49Z","356","357","358","368","378","45Z","46Z",
        "56Z","57Z","58Z","59Z","456","367","458","459","469","479",
        "579","589","67Z","68Z","69Z","457","467","468","478","569",
        "678","679","689","789","78Z","79Z","89Z","567","568","578"
    };


    // Start is called before the first frame update
    void Start()
    {

        // Set first so that other scripts reading playModeScript see this instance.
        playModeScript = this;
        // The stores must exist before any listener can fire, because every handler indexes them.
        // Both resets also zero TotalQuantity.
        ResetNext();
        ResetBox();
        // Allocated here because GetSequenceTexts writes into it and does not allocate it.
        sequenceNames = new string[10, 72];
        GetSequenceTexts();

        // Cell edits count toward the total from the start.
        clearInputFlag = true;

        // This script adds its listeners further down, so none of its handlers runs for this
        // assignment.
        _1st2ndPositionToggle.isOn = true;

        //sort them as their name
        _1st2nd3rdPositionText = GameObject.FindGameObjectsWithTag("1st2nd3rdText").OrderBy(gameObj => gameObj.name).ToArray();
        // FindGameObjectsWithTag returns only active objects, so these lookups must come before
        // the grids are deactivated at the end of Start. Default string ordering puts "10" before
        // "2", so cell names must sort as text into grid order.
        _1st2nd3rdPositionInputFields = GameObject.FindGameObjectsWithTag("1st2nd3rdInputField").OrderBy(gameObj => gameObj.name).ToArray();
        sequenceInputFields = GameObject.FindGameObjectsWithTag("SequenceInputField").OrderBy(gameObj => gameObj.name).ToArray();
        sequenceText = GameObject.FindGameObjectsWithTag("SequenceText").OrderBy(gameObj => gameObj.name).ToArray();
        boxInputfields = GameObject.FindGameObjectsWithTag("BoxInputField").OrderBy(gameObj => gameObj.name).ToArray();
        // Sorted by the name read as an integer, so every name must be a plain number;
        // Convert.ToInt32 throws on any other name. With this ordering "10" follows "9".
        boxCombinationInputFields = GameObject.FindGameObjectsWithTag("BoxCombinationsInputField").OrderBy(gameObj => Convert.ToInt32(gameObj.name)).ToArray();
        boxTexts = GameObject.FindGameObjectsWithTag("BoxText").OrderBy(gameObj => gameObj.name).ToArray();


        //====================
        //Listener for toggles
        //====================
        _1st2ndPositionToggle.onValueChanged.AddListener(a => _1st_2ndPositionToggleOnValueChanged(_1st2ndPositionToggle));
        // Each lambda ignores the new bool and passes the toggle itself, whose isOn the handler
        // reads again. A ToggleGroup that turns a toggle off also fires that toggle's event, and
        // this is how the off branches clear the grid of the scheme being left.
        _2nd3rdPositionToggle.onValueChanged.AddListener(a => _2nd_3rdPositionToggleOnValueChanged(_2nd3rdPositionToggle));
        _1st3rdPositionToggle.onValueChanged.AddListener(a => _1st_3rdPositionToggleOnValueChanged(_1st3rdPositionToggle));
        sequenceToggle.onValueChanged.AddListener(a => SequenceToggleOnValueChanged(sequenceToggle));
        positionToggle.onValueChanged.AddListener(a => PositionToggleOnValueChanged(positionToggle));
        boxToggle.onValueChanged.AddListener(a => BoxToggleClick(boxToggle));
        boxCombToggle.onValueChanged.AddListener(a => BoxCombinationsToggleClick(boxCombToggle));

        //================================
        //Listener for buttons OnClick
        //================================
        nextButton.onClick.AddListener(() => NextButtonOnclick());
        boxButton.onClick.AddListener(() => BoxButtonOnclick());
        // Main, Next and Box are also reachable from Update with AltGr+M, AltGr+N and AltGr+B.
        mainButton.onClick.AddListener(()=> MainButtonOnclick());


        //Listener for horizontal,vertical inputfieds and subToggles
        for (int i = 0; i < _1st2nd3rdPositionVerticalInputFields.Length; i++)
        {
            // Copied into a local so that each lambda captures its own index. Capturing i would
            // give every listener the loop's final value.
            int tempIndex = i;
            _1st2nd3rdPositionVerticalInputFields[tempIndex].onValueChanged.AddListener(a => _1st2nd3rdPositionVerticalInputFieldsValueChanged(tempIndex));
            // This loop runs over the vertical fields, so horizontal fields and lucky-pick buttons
            // are wired only for indices that also exist in the vertical array.
            if (tempIndex < _1st2nd3rdPositionHorizontalInputFields.Length)
            {
                _1st2nd3rdPositionHorizontalInputFields[tempIndex].onValueChanged.AddListener(a => _1st2nd3rdPositionHorizontalInputFieldsValueChanged(tempIndex));

                if(tempIndex < luckyPickButtons.Length)
                {
                    // The button name is parsed when the button is clicked, not here, so renaming
                    // the object changes the count it passes. A name that is not a number makes
                    // int.Parse throw on click.
                    luckyPickButtons[tempIndex].onClick.AddListener(()=>LuckyPick(int.Parse(luckyPickButtons[tempIndex].gameObject.name)));
                }
            }
        }

        for (int i = 0; i < sequenceVerticalInputFields.Length; i++)
        {
            int tempIndex = i;
            // Same wiring as above for the 9 × 8 sequence grid.
            sequenceVerticalInputFields[tempIndex].onValueChanged.AddListener(a => SequenceVerticalInputFieldsValueChanged(tempIndex));
            if (tempIndex < sequenceHorizontalInputFields.Length)
            {
                sequenceHorizontalInputFields[tempIndex].onValueChanged.AddListener(a => SequenceHorizontalInputFieldsValueChanged(tempIndex));
            }
        }

        for (int i = 0; i < sequenceToggles.Length; i++)
        {
            int tempIndex = i;
            // Every sub-toggle event, on or off, calls the handler with that sub-toggle's index.
            sequenceToggles[tempIndex].onValueChanged.AddListener(a => SequenceSubTogglesOnValueChanged(tempIndex));
        }

        for (int i = 0; i < boxVerticalInputFields.Length; i++)
        {
            int tempIndex = i;
            // Same wiring for the 12 × 10 box grid.
            boxVerticalInputFields[tempIndex].onValueChanged.AddListener(a => BoxVerticalInputFieldsValueChanged(tempIndex));
            if (tempIndex < boxHorizontalInputFields.Length)
            {
                boxHorizontalInputFields[tempIndex].onValueChanged.AddListener(a => BoxHorizontalInputFieldsValueChanged(tempIndex));
            }
        }

        //========================================
        //Listen for inputfields in Grid component
        //========================================

        for(int i=0; i < boxTexts.Length; i++)
        {
            // boxLabels[i] is placed on the i-th label in name order.
            boxTexts[i].GetComponent<Text>().text = boxLabels[i];
        }
        for (int i = 0; i < _1st2nd3rdPositionInputFields.Length; i++)
        {
            int tempCount = i;
            // The index passed is the cell's position in name order, and it also indexes whichever
            // 90-entry store the current scheme uses.
            _1st2nd3rdPositionInputFields[tempCount].GetComponent<InputField>().onValueChanged.AddListener(a => _1st2nd3rdPositionInputFieldsValueChanged(tempCount));
        }

        for (int i = 0; i < sequenceInputFields.Length; i++)
        {
            int tempCount = i;
            sequenceInputFields[tempCount].GetComponent<InputField>().onValueChanged.AddListener(a => SequenceInputFieldsValueChanged(tempCount));
        }

        for (int i = 0; i < positionInputFields.Length; i++)
        {
            int tempCount = i;
            positionInputFields[tempCount].onValueChanged.AddListener(a => PositionInputFieldsValueChanged(tempCount));
        }

        for (int i = 0; i < boxInputfields.Length; i++)
        {
            int tempCount = i;
            boxInputfields[tempCount].GetComponent<InputField>().onValueChanged.AddListener(a => BoxInputFieldsValueChanged(tempCount));
        }

        for (int i = 0; i < boxCombinationInputFields.Length; i++)
        {
            // Only odd-indexed combination fields get a listener. Their handler also copies the
            // even field just before them, so the fields work as pairs (0,1), (2,3) and so on, and
            // only the odd field's number is added to TotalQuantity.
            if(i %2 != 0)
            {
                int tempCount = i;
                boxCombinationInputFields[tempCount].GetComponent<InputField>().onValueChanged.AddListener(a => BoxCombinationInputFieldsValueChanged(tempCount));
            }
        }

        // The grids are hidden only after the tag lookups above, which would miss inactive
        // objects.
        controlGridSequence.SetActive(false);
        controlGridPosition.SetActive(false);
        controlGridBox.SetActive(false);
        controlGridBoxCombinations.SetActive(false);
        // The whole play-mode group starts hidden.
        DerbyMainScript.mainScript.playModeGroup.SetActive(false);
        // Builds the sequence labels for first runner 1 and refills row 0 if sub-toggle 0 is on.
        // In either case activeSequenceToggle becomes 0.
        SequenceSubTogglesOnValueChanged(0);
    }

    // Update is called once per frame
    void Update()
    {
        
        // Keyboard shortcuts work only while DerbyMainScript.eventFlag is true. The else-if chain
        // handles at most one shortcut per frame, checking PageDown first.
        if (DerbyMainScript.eventFlag)
        {
            if (Input.GetKeyDown(KeyCode.PageDown))
            {
                PlayModeDownNavigation();

            }
            else if (Input.GetKeyDown(KeyCode.PageUp))
            {
                PlayModeUpNavigation();
            }else if (Input.GetKey((KeyCode.AltGr)) && Input.GetKeyDown(KeyCode.B))
            {
                BoxButtonOnclick();
            }
            else if (Input.GetKey((KeyCode.AltGr)) && Input.GetKeyDown(KeyCode.N))
            {
                NextButtonOnclick();
            }else if(Input.GetKey((KeyCode.AltGr)) && Input.GetKeyDown(KeyCode.M)){

                MainButtonOnclick();
            }
        }
      
    }
   
    //method for 1st2ndPosition and 3rd positions
    void _1st2nd3rdPositionHorizontalInputFieldsValueChanged(int row)
    {
        // Walks one column of the 10-row, 9-wide grid; for row = 2 it writes cells 2, 11, 20 up to
        // 83. Setting text raises onValueChanged on each cell, so
        // _1st2nd3rdPositionInputFieldsValueChanged updates the store and the total for every cell
        // while clearInputFlag is true.
        for (int i = row; i < _1st2nd3rdPositionInputFields.Length; i += 9)
        {
            // InputField cuts assigned text to characterLimit, so raising the limit by one around
            // the assignment lets the copied text be one character longer than the field's limit.
            // The limit is then put back.
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit += 1;
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = _1st2nd3rdPositionHorizontalInputFields[row].text;
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }

    /// <summary>
    /// Row r covers cells r*9 to r*9+8. Row 1 is cells 9 to 17, whose labels all begin with runner
    /// 2, for example "21-" and "23-" under 1st/2nd.
    /// </summary>
    void _1st2nd3rdPositionVerticalInputFieldsValueChanged(int row)
    {
        int colCount = 9;
        for (int i = (row * colCount); i < (row * colCount + colCount); i++)
        {
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit += 1;
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = _1st2nd3rdPositionVerticalInputFields[row].text;
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }

    /// <summary>
    /// Keeps TotalQuantity equal to the sum of the stored amounts by subtracting the cell's old
    /// stored number, storing the new text and adding its number. Example: stored "4", new text
    /// "10", total 20 → 16 → 26. The store is chosen by CurrentScheme, so the same 90 cells feed
    /// three arrays, and under any other scheme the edit is not recorded. int.Parse expects digits
    /// only; null or empty counts as 0.
    /// </summary>
    void _1st2nd3rdPositionInputFieldsValueChanged(int input)
    {
        if (clearInputFlag)
        {
            switch (DerbyMainScript.CurrentScheme)
            {
                case BettingScheme._1st2ndPosition:
                    DerbyMainScript.TotalQuantity -= int.Parse(_1st_2ndPositionInputs[input] == null || _1st_2ndPositionInputs[input] == "" ? "0" : _1st_2ndPositionInputs[input]);
                    _1st_2ndPositionInputs[input] = _1st2nd3rdPositionInputFields[input].GetComponent<InputField>().text;
                    DerbyMainScript.TotalQuantity += int.Parse(_1st_2ndPositionInputs[input] == null || _1st_2ndPositionInputs[input] == "" ? "0" : _1st_2ndPositionInputs[input]);
                    break;
                case BettingScheme._2nd3rdPosition:
                    DerbyMainScript.TotalQuantity -= int.Parse(_2nd_3rdPositionInputs[input] == null || _2nd_3rdPositionInputs[input] == "" ? "0" : _2nd_3rdPositionInputs[input]);
                    _2nd_3rdPositionInputs[input] = _1st2nd3rdPositionInputFields[input].GetComponent<InputField>().text;
                    DerbyMainScript.TotalQuantity += int.Parse(_2nd_3rdPositionInputs[input] == null || _2nd_3rdPositionInputs[input] == "" ? "0" : _2nd_3rdPositionInputs[input]);
                    break;
                case BettingScheme._1st3rdPosition:
                    DerbyMainScript.TotalQuantity -= int.Parse(_1st_3rdPositionInputs[input] == null || _1st_3rdPositionInputs[input] == "" ? "0" : _1st_3rdPositionInputs[input]);
                    _1st_3rdPositionInputs[input] = _1st2nd3rdPositionInputFields[input].GetComponent<InputField>().text;
                    DerbyMainScript.TotalQuantity += int.Parse(_1st_3rdPositionInputs[input] == null || _1st_3rdPositionInputs[input] == "" ? "0" : _1st_3rdPositionInputs[input]);
                    break;
            }
        }
    }

    /// <summary>
    /// Same subtract-store-add cycle on row activeSequenceToggle of sequenceInputs, so the first
    /// runner that receives the edit depends on the last sub-toggle event.
    /// </summary>
    void SequenceInputFieldsValueChanged(int input)
    {
        if (clearInputFlag)
        {
            DerbyMainScript.TotalQuantity -= int.Parse(sequenceInputs[activeSequenceToggle,input] == null || sequenceInputs[activeSequenceToggle,input] == "" ? "0" : sequenceInputs[activeSequenceToggle, input]);
            sequenceInputs[activeSequenceToggle,input] = sequenceInputFields[input].GetComponent<InputField>().text;
            DerbyMainScript.TotalQuantity += int.Parse(sequenceInputs[activeSequenceToggle,input] == null || sequenceInputs[activeSequenceToggle,input] == "" ? "0" : sequenceInputs[activeSequenceToggle,input]);

        }
    }

    /// <summary>
    /// Same cycle on positionInputs; input indexes both positionInputFields and positionInputs.
    /// </summary>
    void PositionInputFieldsValueChanged(int input)
    {
        if (clearInputFlag)
        {
            DerbyMainScript.TotalQuantity -= int.Parse(positionInputs[input] == null || positionInputs[input] == "" ? "0" : positionInputs[input]);
            positionInputs[input] = positionInputFields[input].GetComponent<InputField>().text;
            DerbyMainScript.TotalQuantity += int.Parse(positionInputs[input] == null || positionInputs[input] == "" ? "0" : positionInputs[input]);
        }

    }

    /// <summary>
    /// Same cycle on boxInputs for the 120 box cells.
    /// </summary>
    void BoxInputFieldsValueChanged(int input)
    {
        if (clearInputFlag)
        {
            DerbyMainScript.TotalQuantity -= int.Parse(boxInputs[input] == null || boxInputs[input] == "" ? "0" : boxInputs[input]);
            boxInputs[input] = boxInputfields[input].GetComponent<InputField>().text;
            DerbyMainScript.TotalQuantity += int.Parse(boxInputs[input] == null || boxInputs[input] == "" ? "0" : boxInputs[input]);
        }

    }

    /// <summary>
    /// input is always odd (see Start). The even partner's text is stored too but not counted, so
    /// only the odd field's number changes TotalQuantity. The even field has no listener, so an
    /// edit there reaches the store only at the next edit of its odd partner.
    /// </summary>
    void BoxCombinationInputFieldsValueChanged(int input)
    {
        if (clearInputFlag)
        {
            DerbyMainScript.TotalQuantity -= int.Parse(boxCombinationInputs[input] == null || boxCombinationInputs[input] == "" ? "0" : boxCombinationInputs[input]);
            boxCombinationInputs[input - 1] = boxCombinationInputFields[input - 1].GetComponent<InputField>().text;
            boxCombinationInputs[input] = boxCombinationInputFields[input].GetComponent<InputField>().text;
            DerbyMainScript.TotalQuantity += int.Parse(boxCombinationInputs[input] == null || boxCombinationInputs[input] == "" ? "0" : boxCombinationInputs[input]);
        }

    }

    //method for Sequence
    void SequenceHorizontalInputFieldsValueChanged(int row)
    {
        // The 72 sequence cells form 9 rows of 8, so row = 0 writes cells 0, 8, 16 up to 64. The
        // same limit handling as the position grid applies.
        for (int i = row; i < sequenceInputFields.Length; i += 8)
        {
            sequenceInputFields[i].GetComponent<InputField>().characterLimit += 1;
            sequenceInputFields[i].GetComponent<InputField>().text = sequenceHorizontalInputFields[row].text;
            sequenceInputFields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }

    /// <summary>
    /// Row r covers cells r*8 to r*8+7, which are the eight orders that share one second runner
    /// under the active first runner.
    /// </summary>
    void SequenceVerticalInputFieldsValueChanged(int row)
    {
        int colCount = 8;
        for (int i = (row * colCount); i < (row * colCount + colCount); i++)
        {
            sequenceInputFields[i].GetComponent<InputField>().characterLimit += 1;
            sequenceInputFields[i].GetComponent<InputField>().text = sequenceVerticalInputFields[row].text;
            sequenceInputFields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }

    /// <summary>
    /// The 120 box cells form 12 rows of 10; row = 3 writes cells 3, 13 up to 113.
    /// </summary>
    void BoxHorizontalInputFieldsValueChanged(int row)
    {
        for (int i = row; i < boxInputfields.Length; i += 10)
        {
            boxInputfields[i].GetComponent<InputField>().characterLimit += 1;
            boxInputfields[i].GetComponent<InputField>().text = boxHorizontalInputFields[row].text;
            boxInputfields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }

    /// <summary>
    /// Row r covers the ten cells r*10 to r*10+9.
    /// </summary>
    void BoxVerticalInputFieldsValueChanged(int row)
    {
        int colCount = 10;
        for (int i = (row * colCount); i < (row * colCount + colCount); i++)
        {
            boxInputfields[i].GetComponent<InputField>().characterLimit += 1;
            boxInputfields[i].GetComponent<InputField>().text = boxVerticalInputFields[row].text;
            boxInputfields[i].GetComponent<InputField>().characterLimit -= 1;
        }

    }


    /// <summary>
    /// On: records the scheme, shows the shared grid with this scheme's labels, focuses the first
    /// horizontal field and writes back the non-null stored entries. When the previous scheme's off
    /// branch has lowered clearInputFlag, these writes are not counted again and do not change the
    /// store; the flag is raised only afterwards. Off: blanks the grid with the flag lowered, so
    /// _1st_2ndPositionInputs stays intact for the next visit.
    /// </summary>
    public void _1st_2ndPositionToggleOnValueChanged(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme._1st2ndPosition;
            HideAll();
            boxButton.gameObject.SetActive(true);
            controlGrid1To3Position.SetActive(true);
            luckyPick.SetActive(true);
            _1st2nd3rdPositionTextChange(DerbyMainScript.CurrentScheme);
            
            DerbyMainScript.eventSystem.SetSelectedGameObject(_1st2nd3rdPositionHorizontalInputFields[0].gameObject);

            for (int i = 0; i < _1st_2ndPositionInputs.Length; i++)
            {
                if (_1st_2ndPositionInputs[i] != null)
                {
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit += 1;
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = _1st_2ndPositionInputs[i];
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
                }
            }
            clearInputFlag = true;
        }
        else
        {
            Clear1st2nd3rdPositionInputFields();
        }
    }

    /// <summary>
    /// Same steps as the 1st/2nd handler on _2nd_3rdPositionInputs with "-xy" labels. The three
    /// two-runner schemes share one grid and differ only in their labels and store.
    /// </summary>
    public void _2nd_3rdPositionToggleOnValueChanged(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme._2nd3rdPosition;
            HideAll();
            boxButton.gameObject.SetActive(true);
            controlGrid1To3Position.SetActive(true);
            luckyPick.SetActive(true);
            _1st2nd3rdPositionTextChange(DerbyMainScript.CurrentScheme);

            DerbyMainScript.eventSystem.SetSelectedGameObject(_1st2nd3rdPositionHorizontalInputFields[0].gameObject);

            for (int i = 0; i < _2nd_3rdPositionInputs.Length; i++)
            {
                if (_2nd_3rdPositionInputs[i] != null)
                {
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit += 1;
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = _2nd_3rdPositionInputs[i];
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
                }
            }
            clearInputFlag = true;
        }
        else
        {
            Clear1st2nd3rdPositionInputFields();
        }
    }

    /// <summary>
    /// Same steps again on _1st_3rdPositionInputs with "x-y" labels.
    /// </summary>
    public void _1st_3rdPositionToggleOnValueChanged(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme._1st3rdPosition;
            HideAll();
            boxButton.gameObject.SetActive(true);
            controlGrid1To3Position.SetActive(true);
            luckyPick.SetActive(true);
            _1st2nd3rdPositionTextChange(DerbyMainScript.CurrentScheme);

            DerbyMainScript.eventSystem.SetSelectedGameObject(_1st2nd3rdPositionHorizontalInputFields[0].gameObject);

            for (int i = 0; i < _1st_3rdPositionInputs.Length; i++)
            {
                if (_1st_3rdPositionInputs[i] != null)
                {
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit += 1;
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = _1st_3rdPositionInputs[i];
                    _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
                }
            }

            clearInputFlag = true;
        }
        else
        {
            Clear1st2nd3rdPositionInputFields();
        }
    }


    /// <summary>
    /// Refills no cells; labels and stored amounts come from the sub-toggle handler. Lucky-pick
    /// button 6 is hidden while Sequence is on and shown again when it turns off.
    /// </summary>
    public void SequenceToggleOnValueChanged(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme.Sequence;
            HideAll();
            boxButton.gameObject.SetActive(true);
            controlGridSequence.SetActive(true);
            luckyPick.SetActive(true);
            luckyPickButtons[6].gameObject.SetActive(false);

            DerbyMainScript.eventSystem.SetSelectedGameObject(sequenceHorizontalInputFields[0].gameObject);
            clearInputFlag = true;
        }
        else
        {
            luckyPickButtons[6].gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Called on every sub-toggle change and once from Start with 0. activeSequenceToggle is set
    /// before the isOn check, so an off event changes it too. On: blanks the grid with
    /// clearInputFlag lowered, relabels the 72 cells, refills row val and then raises the flag.
    /// </summary>
    private void SequenceSubTogglesOnValueChanged(int val)
    {

        activeSequenceToggle = val;
        if (sequenceToggles[val].isOn)
        {
            ClearSequenceInputFields();
            string c1, c2, c3;
            int count = 0;
            // Runners are numbered 1 to 9 and runner 10 is written Z; val = 0 gives c1 = "1".
            c1 = (val + 1 == 10) ? "Z" : (val + 1) + "";
            // Labels run by second runner i, then by third runner j, each skipping val and each
            // other: for val = 0 the cells read "123", "124" up to "12Z", then "132". That gives 9
            // × 8 = 72 cells.
            for (int i = 0; i < 10; i++)
            {
                if (i != val)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        if (i != j && j != val)
                        {
                            c3 = (j + 1 == 10) ? "Z" : (j + 1) + "";
                            c2 = (i + 1 == 10) ? "Z" : (i + 1) + "";
                            sequenceText[count].GetComponent<Text>().text = c1 + c2 + c3;
                            count++;
                        }
                    }
                }
            }

            // 72 matches the second dimension of sequenceInputs and the label count, so
            // sequenceInputFields needs at least 72 entries.
            for (int i = 0; i < 72; i++)
            {
                if (sequenceInputs[val, i] != null)
                {
                    sequenceInputFields[i].GetComponent<InputField>().characterLimit += 1;
                    sequenceInputFields[i].GetComponent<InputField>().text = sequenceInputs[val, i];
                    sequenceInputFields[i].GetComponent<InputField>().characterLimit -= 1;
                }
            }
            clearInputFlag = true;
        }
        else
        {
            // Off only moves focus to the first sequence horizontal field; the cells are cleared
            // by whichever sub-toggle turns on.
            DerbyMainScript.eventSystem.SetSelectedGameObject(sequenceHorizontalInputFields[0].gameObject);
        }
    }

    /// <summary>
    /// Shows the Position grid without lucky pick and uses the same restore-then-raise-flag steps
    /// as the two-runner schemes.
    /// </summary>
    public void PositionToggleOnValueChanged(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme.Position;
            HideAll();
            boxButton.gameObject.SetActive(true);
            controlGridPosition.SetActive(true);

            DerbyMainScript.eventSystem.SetSelectedGameObject(positionInputFields[0].gameObject);

            for (int i = 0; i < positionInputs.Length; i++)
            {
                if (positionInputs[i] != null)
                {
                    positionInputFields[i].GetComponent<InputField>().characterLimit += 1;
                    positionInputFields[i].GetComponent<InputField>().text = positionInputs[i];
                    positionInputFields[i].GetComponent<InputField>().characterLimit -= 1;
                }
            }
            clearInputFlag = true;
        }
        else
        {
            ClearPositionInputFields();
        }
    }

    /// <summary>
    /// Neither refills the cells from boxInputs nor changes clearInputFlag. The off branch blanks
    /// the box fields through ClearBoxInputFields, which leaves the flag as it is, so while the
    /// flag is true each blank goes through BoxInputFieldsValueChanged and subtracts that cell's
    /// amount.
    /// </summary>
    public void BoxToggleClick(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme.Box;
            HideAll();
            nextButton.gameObject.SetActive(true);
            controlGridBox.SetActive(true);
            luckyPick.SetActive(true);

            DerbyMainScript.eventSystem.SetSelectedGameObject(boxHorizontalInputFields[0].gameObject);
        }
        else
        {
            ClearBoxInputFields();
        }
    }

    /// <summary>
    /// On: shows the combination grid and raises clearInputFlag, with no write-back from
    /// boxCombinationInputs. Off: blanks every combination field.
    /// </summary>
    public void BoxCombinationsToggleClick(Toggle toggle)
    {
        if (toggle.isOn)
        {
            DerbyMainScript.mainScript.mouseClick.Play();
            DerbyMainScript.CurrentScheme = BettingScheme.BoxCombinations;
            HideAll();
            nextButton.gameObject.SetActive(true);
            controlGridBoxCombinations.SetActive(true);

            DerbyMainScript.eventSystem.SetSelectedGameObject(boxCombinationInputFields[0].gameObject);
            clearInputFlag = true;
        }
        else
        {
            ClearBoxCombinationsInputFields();
        }
    }

    /// <summary>
    /// Moves from the main scheme, Box or BoxCombinations to the 1st/2nd scheme and does nothing
    /// from any other scheme. From main it calls ClearMainScheme, and from the box schemes it calls
    /// ClearBoxScheme, which also zeroes TotalQuantity. The grid is set up here directly because
    /// setting isOn to the value a toggle already has raises no event.
    /// </summary>
    public void NextButtonOnclick()
    {
        if (DerbyMainScript.CurrentScheme == BettingScheme.MainScheme)
        {
            DerbyMainScript.mainScript.ClearMainScheme();
            DerbyMainScript.CurrentScheme = BettingScheme._1st2ndPosition;
            HideAll();
            boxButton.gameObject.SetActive(true);
            luckyPick.SetActive(true);
            // Swaps the groups so the position toggles show and the box toggles hide.
            toggleGroup2.gameObject.SetActive(false);
            toggleGroup1.gameObject.SetActive(true);
            _1st2ndPositionToggle.isOn = true;
            controlGrid1To3Position.SetActive(true);
            _1st2nd3rdPositionTextChange(DerbyMainScript.CurrentScheme);
            clearInputFlag = true;

        }
        else if (DerbyMainScript.CurrentScheme == BettingScheme.Box || DerbyMainScript.CurrentScheme == BettingScheme.BoxCombinations)
        {
            ClearBoxScheme();
            DerbyMainScript.CurrentScheme = BettingScheme._1st2ndPosition;
            HideAll();
            boxButton.gameObject.SetActive(true);
            luckyPick.SetActive(true);
            toggleGroup2.gameObject.SetActive(false);
            toggleGroup1.gameObject.SetActive(true);
            _1st2ndPositionToggle.isOn = true;
            controlGrid1To3Position.SetActive(true);
            _1st2nd3rdPositionTextChange(DerbyMainScript.CurrentScheme);
            clearInputFlag = true;
        }
    }

    /// <summary>
    /// Works from main and from every two-runner, Sequence or Position scheme and does nothing from
    /// Box or BoxCombinations. ClearNextScheme blanks those grids and replaces their stores with
    /// empty arrays, so the entries made there are discarded and TotalQuantity is zeroed before the
    /// Box grid is shown.
    /// </summary>
    public void BoxButtonOnclick()
    {
        if (DerbyMainScript.CurrentScheme == BettingScheme._1st2ndPosition || DerbyMainScript.CurrentScheme == BettingScheme._2nd3rdPosition
            || DerbyMainScript.CurrentScheme == BettingScheme._1st3rdPosition || DerbyMainScript.CurrentScheme == BettingScheme.Sequence || DerbyMainScript.CurrentScheme == BettingScheme.Position || DerbyMainScript.CurrentScheme == BettingScheme.MainScheme)
        {

            ClearNextScheme();
            DerbyMainScript.CurrentScheme = BettingScheme.Box;
            HideAll();
            nextButton.gameObject.SetActive(true);
            luckyPick.SetActive(true);
            toggleGroup1.gameObject.SetActive(false);
            toggleGroup2.gameObject.SetActive(true);
            boxToggle.isOn = true;
            controlGridBox.SetActive(true);
            clearInputFlag = true;

        }
    }

    /// <summary>
    /// From any other scheme it discards both stores, returns to the main scheme, hides the
    /// play-mode group, shows firstUI and zeroes TotalQuantity. The resets inside the clears have
    /// already zeroed it, and the last line sets it to 0 again after both.
    /// </summary>
    public void MainButtonOnclick()
    {
        if (DerbyMainScript.CurrentScheme != BettingScheme.MainScheme)
        {
            ClearNextScheme();
            ClearBoxScheme();
            DerbyMainScript.CurrentScheme = BettingScheme.MainScheme;
            DerbyMainScript.mainScript.playModeGroup.SetActive(false);
            DerbyMainScript.mainScript.firstUI.SetActive(true);
            DerbyMainScript.TotalQuantity = 0;
        }
    }

    /// <summary>
    /// count is the number of cells to fill with the quantity text. An empty quantity field only
    /// shows a message box. Position does nothing here, and schemes without a case
    /// (BoxCombinations, main) fall to default.
    /// </summary>
    public void LuckyPick(int count)
    {
        DerbyMainScript.mainScript.mouseClick.Play();
        if(quantityInputField.text != "") { 
            int[] index;
            string input = quantityInputField.text;
            switch (DerbyMainScript.CurrentScheme)
            {
                case BettingScheme.Position:
                    break;
                case BettingScheme._1st2ndPosition:
                    // The loop below reads the first count values returned by
                    // KRandom.GenerateRandom as cell indices, so the call must yield at least
                    // count values, each a valid index of the 90 cells.
                    index = KRandom.GenerateRandom(count, 0,_1st2nd3rdPositionInputFields.Length).ToArray();
                    Clear1st2nd3rdPositionInputFields();
                    // The order matters. The clear above lowered clearInputFlag, so blanking was
                    // not counted; this loop removes every stored amount from TotalQuantity and
                    // stores "0"; only then is the flag raised, so the writes below go through the
                    // cell handler. Example: quantity "5" and count 3 set all 90 entries to "0",
                    // put "5" in three cells and raise TotalQuantity by 15 over what remained
                    // after the subtraction.
                    for (int i = 0; i < _1st_2ndPositionInputs.Length; i++)
                    {
                        DerbyMainScript.TotalQuantity -= int.Parse(_1st_2ndPositionInputs[i] == null || _1st_2ndPositionInputs[i] == "" ? "0" : _1st_2ndPositionInputs[i]);
                        _1st_2ndPositionInputs[i] = "0";
                    }
                    clearInputFlag = true;
                    for (int i = 0; i < count; i++)
                    {
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit += 1;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().text = input;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit -= 1;
                    }
                    break;
                case BettingScheme._2nd3rdPosition:
                    // Same steps on _2nd_3rdPositionInputs.
                    index = KRandom.GenerateRandom(count, 0, _1st2nd3rdPositionInputFields.Length).ToArray();
                    Clear1st2nd3rdPositionInputFields();
                    for (int i = 0; i < _2nd_3rdPositionInputs.Length; i++)
                    {
                        DerbyMainScript.TotalQuantity -= int.Parse(_2nd_3rdPositionInputs[i] == null || _2nd_3rdPositionInputs[i] == "" ? "0" : _2nd_3rdPositionInputs[i]);
                        _2nd_3rdPositionInputs[i] = "0";
                    }
                    clearInputFlag = true;
                    for (int i = 0; i < count; i++)
                    {
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit += 1;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().text = input;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit -= 1;
                    }
                    break;
                case BettingScheme._1st3rdPosition:
                    // Same steps on _1st_3rdPositionInputs.
                    index = KRandom.GenerateRandom(count, 0, _1st2nd3rdPositionInputFields.Length).ToArray();
                    Clear1st2nd3rdPositionInputFields();
                    for (int i = 0; i < _1st_3rdPositionInputs.Length; i++)
                    {
                        DerbyMainScript.TotalQuantity -= int.Parse(_1st_3rdPositionInputs[i] == null || _1st_3rdPositionInputs[i] == "" ? "0" : _1st_3rdPositionInputs[i]);
                        _1st_3rdPositionInputs[i] = "0";
                    }
                    clearInputFlag = true;
                    for (int i = 0; i < count; i++)
                    {
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit += 1;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().text = input;
                        _1st2nd3rdPositionInputFields[index[i]].GetComponent<InputField>().characterLimit -= 1;
                    }
                    break;
                case BettingScheme.Sequence:
                    // Only row activeSequenceToggle is reset, and null entries in that row stay
                    // null instead of becoming "0".
                    index = KRandom.GenerateRandom(count, 0, sequenceInputFields.Length).ToArray();
                    ClearSequenceInputFields();
                    for (int i = 0; i < 72; i++)
                    {
                        if (sequenceInputs[activeSequenceToggle, i] != null)
                        {
                            DerbyMainScript.TotalQuantity -= int.Parse(sequenceInputs[activeSequenceToggle, i] == null || sequenceInputs[activeSequenceToggle, i] == "" ? "0" : sequenceInputs[activeSequenceToggle, i]);

                            sequenceInputs[activeSequenceToggle, i] = "0";
                        }
                    }
                    clearInputFlag = true;
                    for (int i = 0; i < count; i++)
                    {
                        sequenceInputFields[index[i]].GetComponent<InputField>().characterLimit += 1;
                        sequenceInputFields[index[i]].GetComponent<InputField>().text = input;
                        sequenceInputFields[index[i]].GetComponent<InputField>().characterLimit -= 1;
                    }
                    break;
                case BettingScheme.Box:
                    // This case neither resets boxInputs nor lowers the flag. Blanking goes
                    // through BoxInputFieldsValueChanged whenever clearInputFlag is already true,
                    // and the refills below always do, because the flag is raised first.
                    index = KRandom.GenerateRandom(count, 0, boxInputfields.Length).ToArray();
                    ClearBoxInputFields();
                    clearInputFlag = true;
                    for (int i = 0; i < count; i++)
                    {
                        boxInputfields[index[i]].GetComponent<InputField>().characterLimit += 1;
                        boxInputfields[index[i]].GetComponent<InputField>().text = input;
                        boxInputfields[index[i]].GetComponent<InputField>().characterLimit -= 1;
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            MessageBox.Show("Please enter the QUANTITY!");
        }
    }

    /// <summary>
    /// Blanks the three position grids and the sequence grid with clearInputFlag lowered and left
    /// lowered. ResetNext then replaces their stores and zeroes TotalQuantity.
    /// </summary>
    public void ClearNextScheme()
    {
        Clear1st2nd3rdPositionInputFields();
        ClearSequenceInputFields();
        ClearPositionInputFields();
        ResetNext();
    }

    /// <summary>
    /// Sets clearInputFlag false and leaves it that way, so the cell handlers skip these blanks;
    /// callers that refill raise it afterwards. Blanking a horizontal or vertical field also runs
    /// its copy handler, which writes "" into the cells again while the flag is down.
    /// </summary>
    public void Clear1st2nd3rdPositionInputFields()
    {
        clearInputFlag = false;
        for (int i = 0; i < _1st2nd3rdPositionHorizontalInputFields.Length; i++)
        {
            _1st2nd3rdPositionHorizontalInputFields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < _1st2nd3rdPositionVerticalInputFields.Length; i++)
        {
            _1st2nd3rdPositionVerticalInputFields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < _1st2nd3rdPositionInputFields.Length; i++)
        {
            _1st2nd3rdPositionInputFields[i].GetComponent<InputField>().text = "";
        }
    }


    /// <summary>
    /// Same pattern for the sequence grid; the stored sequenceInputs rows are kept.
    /// </summary>
    public void ClearSequenceInputFields()
    {
        clearInputFlag = false;
        for (int i = 0; i < sequenceHorizontalInputFields.Length; i++)
        {
            sequenceHorizontalInputFields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < sequenceVerticalInputFields.Length; i++)
        {
            sequenceVerticalInputFields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < sequenceInputFields.Length; i++)
        {
            sequenceInputFields[i].GetComponent<InputField>().text = "";
        }

    }

    /// <summary>
    /// Lowers the flag and blanks the 30 position fields, keeping positionInputs.
    /// </summary>
    public void ClearPositionInputFields()
    {
        clearInputFlag = false;
        for (int i = 0; i < positionInputFields.Length; i++)
        {
            positionInputFields[i].text = "";
        }

    }

    /// <summary>
    /// Blanks both box grids, then ResetBox replaces boxInputs and boxCombinationInputs and zeroes
    /// TotalQuantity. clearInputFlag is not changed here, so blanking may first pass through the
    /// box handlers, and the reset then sets the total to 0.
    /// </summary>
    public void ClearBoxScheme()
    {
        ClearBoxInputFields();
        ClearBoxCombinationsInputFields();
        ResetBox();
    }

    /// <summary>
    /// Cells are blanked first, then the row and column fields, whose handlers write "" into the
    /// cells once more.
    /// </summary>
    public void ClearBoxInputFields()
    {
        for (int i = 0; i < boxInputfields.Length; i++)
        {
            boxInputfields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < boxHorizontalInputFields.Length; i++)
        {
            boxHorizontalInputFields[i].GetComponent<InputField>().text = "";
        }

        for (int i = 0; i < boxVerticalInputFields.Length; i++)
        {
            boxVerticalInputFields[i].GetComponent<InputField>().text = "";
        }
    }

    /// <summary>
    /// Even-indexed fields have no listener, so only the odd ones reach
    /// BoxCombinationInputFieldsValueChanged, and only while clearInputFlag is true.
    /// </summary>
    public void ClearBoxCombinationsInputFields()
    {
        // Every combination field is blanked.
        for (int i = 0; i < boxCombinationInputFields.Length; i++)
        {
            boxCombinationInputFields[i].GetComponent<InputField>().text = "";
        }
    }

    /// <summary>
    /// PageDown steps 1st/2nd → 2nd/3rd → 1st/3rd → Sequence → Position, and Box → BoxCombinations;
    /// Position, BoxCombinations and main do not move. Setting isOn fires the toggle handlers,
    /// which perform the switch and the clearing.
    /// </summary>
    public void PlayModeDownNavigation()
    {
        switch (DerbyMainScript.CurrentScheme)
        {
            case BettingScheme._1st2ndPosition:
                _2nd3rdPositionToggle.isOn = true;
                break;
            case BettingScheme._2nd3rdPosition:
                _1st3rdPositionToggle.isOn = true;
                break;
            case BettingScheme._1st3rdPosition:
                sequenceToggle.isOn = true;
                break;
            case BettingScheme.Sequence:
                positionToggle.isOn = true;
                break;
            case BettingScheme.Box:
                boxCombToggle.isOn = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// PageUp walks the same chains in reverse; 1st/2nd, Box and main do not move.
    /// </summary>
    public void PlayModeUpNavigation()
    {
        switch (DerbyMainScript.CurrentScheme)
        {
            case BettingScheme._2nd3rdPosition:
                _1st2ndPositionToggle.isOn = true;
                break;
            case BettingScheme._1st3rdPosition:
                _2nd3rdPositionToggle.isOn = true;
                break;
            case BettingScheme.Sequence:
                _1st3rdPositionToggle.isOn = true;
                break;
            case BettingScheme.Position:
                sequenceToggle.isOn = true;
                break;
            case BettingScheme.BoxCombinations:
                boxToggle.isOn = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides every grid, the lucky-pick panel and both switch buttons. Each scheme handler then
    /// shows only what it needs, so HideAll must come before those SetActive(true) calls.
    /// </summary>
    public void HideAll()
    {
        controlGrid1To3Position.SetActive(false);
        luckyPick.SetActive(false);
        controlGridSequence.SetActive(false);
        controlGridPosition.SetActive(false);
        controlGridBox.SetActive(false);
        controlGridBoxCombinations.SetActive(false);
        nextButton.gameObject.SetActive(false);
        boxButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Relabels the 90 shared cells in the same order as the cell stores. i is the first runner and
    /// j the second, skipping equal pairs, so i = 0 puts "12-" to "1Z-" in cells 0 to 8 for
    /// 1st/2nd. For 2nd/3rd the pair moves right ("-12"), and for 1st/3rd a dash sits between them
    /// ("1-2"). Any other scheme leaves the labels unchanged.
    /// </summary>
    public void _1st2nd3rdPositionTextChange(BettingScheme bettingScheme)
    {
        string c1, c2;
        int count=0;
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (i != j)
                {
                    // Index 9 is shown as Z and every other index as index + 1.
                    c1 = (i != 9) ? (i + 1) + "" : "Z";
                    c2 = (j != 9) ? (j + 1) + "" : "Z";
                    switch (bettingScheme)
                    {
                        case BettingScheme._1st2ndPosition:
                            _1st2nd3rdPositionText[count].GetComponent<Text>().text = c1 + c2 + "-";
                            break;
                        case BettingScheme._2nd3rdPosition:
                            _1st2nd3rdPositionText[count].GetComponent<Text>().text = "-" + c1 + c2;
                            break;
                        case BettingScheme._1st3rdPosition:
                            _1st2nd3rdPositionText[count].GetComponent<Text>().text = c1 + "-" + c2;
                            break;
                    }
                    count++;
                }
            }
        }
    }

    private void ResetNext()
    {
        // The new arrays hold only nulls, which the handlers count as 0. TotalQuantity is zeroed
        // even if the box stores still hold amounts.
        _1st_2ndPositionInputs = new string[90];
        _2nd_3rdPositionInputs = new string[90];
        _1st_3rdPositionInputs = new string[90];
        sequenceInputs = new string[10, 72];
        positionInputs = new string[30];
        DerbyMainScript.TotalQuantity = 0;

    }

    private void ResetBox()
    {
        // 120 box cells and 60 combination fields, the odd ones paired with the even ones before
        // them. The total is zeroed here as well.
        boxInputs = new string[120];
        boxCombinationInputs = new string[60];
        DerbyMainScript.TotalQuantity = 0;
    }

    /// <summary>
    /// Fills sequenceNames in the same label order that SequenceSubTogglesOnValueChanged puts on
    /// the cells: row i is first runner i+1, then second runner j and third runner k, all
    /// different, giving 9 × 8 = 72 per row. Example: row 9 starts with "Z12". sequenceNames must
    /// already be allocated as [10, 72].
    /// </summary>
    public static void GetSequenceTexts()
    {
        for (int i = 0; i < 10; i++)
        {
            string c1, c2, c3;
            // Reset for each first runner, so each row starts again at column 0.
            int count = 0;
            c1 = (i + 1 == 10) ? "Z" : (i + 1) + "";
            for (int j = 0; j < 10; j++)
            {
                if (j != i)
                {

                    //non repeated second digit
                    for (int k = 0; k < 10; k++)
                    {
                        if (j != k && k != i)
                        {
                            c3 = (k + 1 == 10) ? "Z" : (k + 1) + "";
                            c2 = (j + 1 == 10) ? "Z" : (j + 1) + "";
                            sequenceNames[i, count] = c1 + c2 + c3;
                            count++;
                        }
                    }
                }
            }
        }
    }
}
