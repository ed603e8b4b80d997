/*
 * Builds three-digit and two-digit bet entries for six bet lists (STR, BOX, FP, BP, SP, AP), shows
 * each distinct entry as a row with its repeat count, and totals the bet. Entries arrive three
 * ways: the motor button expands the chosen digit toggles into panna numbers, the single input
 * field adds one typed number per active game series, and the two range fields add every number
 * between their values. Which lists are filled follows the bet flags on Spot3GameManger's shared
 * instance, while the panna toggles decide which single, duplicate and triple digit patterns pass.
 * After a change the rows are rebuilt through DataInsitate, and Calculation writes the total into
 * GameController.TotalBetPlay and per-list flags into the shared GameSwtichArray. Other code
 * drives reset, recalculation and series switching through the static actions, which are wired
 * only while the component is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
public class SPOTMotorManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance awakened; other code reaches the manager through it.
    /// </summary>
    public static SPOTMotorManager _motorManager;
    [SerializeField] private Button MotorClick;
    /// <summary>
    /// Digits of the number toggles that were on at the last motor click, parsed from the toggle
    /// names; rebuilt on each click.
    /// </summary>
    [SerializeField] private List<int> Digit = new List<int>();
    [SerializeField] private SpotPannaSelectToggle _objectPanna;
    /// <summary>
    /// Pattern filters read from the panna toggles by boolSelectCombnation: all digits different,
    /// exactly two equal, all three equal. More than one can be on, and a number passes if any
    /// selected pattern matches it.
    /// </summary>
    [SerializeField] private bool IsSingle;
    [SerializeField] private bool IsDuplicate;
    [SerializeField] private bool IsTriple;
    [SerializeField] private Transform Content;
    [SerializeField] private GameObject InistaieElement;
    /// <summary>
    /// Last row created by DataInsitate.
    /// </summary>
    private GameObject ins;
    /// <summary>
    /// addNumber takes one number; ToNumber is the low end and FromNumber the high end of a range.
    /// SetCharLimit sets their limits on focus: 3 when STR or BOX is active, 2 otherwise.
    /// </summary>
    [SerializeField] private TMP_InputField addNumber,ToNumber;
    [SerializeField] TMP_InputField FromNumber;
    /// <summary>
    /// One list per bet type. Entries are raw strings and may repeat; a repeat shows as a higher
    /// count on one row rather than a second row. Typed and range entries carry "-" plus the series
    /// label, while motor entries are bare numbers.
    /// </summary>
    [Space]
    public List<string> STRList = new List<string>();
    public  List<string> BOXList = new List<string>();
    public List<string> FPList = new List<string>();
    public List<string> BPList = new List<string>();
    public List<string> SPList = new List<string>();
    public List<string> APList = new List<string>();
    /// <summary>
    /// Hooks other code invokes to reset, recalculate and switch series; added in OnEnable and
    /// removed in OnDisable, so a disabled manager no longer reacts.
    /// </summary>
    public static Action MotorReset, MototCalcualtion;
    public static Action<bool> SereiesSwtiching;
    private void Awake()
    {
        _motorManager = this;
    }
    /// <summary>
    /// Number of digits the motor recursion builds.
    /// </summary>
    int length =3;
    List<string> Combantion = new List<string>();
    private void Start()
    {
        
             // Typed input is handled on every change, but CreateAddNumbers waits until the text
             // reaches the field's limit.
             addNumber.onValueChanged.AddListener((string value) =>
            {
          CreateAddNumbers(0,true);
            });

        addNumber.onSelect.AddListener((string value) =>
        {
            SetCharLimit(false);
        });

        MotorClick.onClick.AddListener(() =>
        {
            CombantioanCreated();
        });
        ToNumber.onSelect.AddListener((string value) =>
        {
            SetCharLimit(true);
        });
        FromNumber.onSelect.AddListener((string value) =>
        {
            SetCharLimit(true);
        });
        ToNumber.onValueChanged.AddListener((string value) =>
        {
          
            // Once the low-end field is full, focus moves to the high end so a range can be typed
            // in one go; RangeSelect then fires as the high end fills.
            if (ToNumber.text.Length != ToNumber.characterLimit)
            {
           return;
            }
            if (ToNumber.characterLimit == 2 || ToNumber.characterLimit == 3)
            {
                FromNumber.Select();
            }
        });
            FromNumber.onValueChanged.AddListener((string value) =>
            {
              RangeSelect();
            });
       

    }

    private void OnEnable()
    {
        MototCalcualtion += Calculation;
        MotorReset += ResetMotor;
        SereiesSwtiching += GameSwtching;

    }
    private void OnDisable()
    {
        MototCalcualtion -= Calculation;
        MotorReset -= ResetMotor;
        SereiesSwtiching -= GameSwtching;
    }
    /// <summary>
    /// Last number formatted by CreateAddNumbers.
    /// </summary>
    string _input = "";
    /// <summary>
    /// Collect entries whose text contains A, B or C in GameSeriesCheck; cleared only by ResetList.
    /// </summary>
    List<string> ListA = new List<string>();
    List<string> ListB = new List<string>();
    List<string> ListC = new List<string>();

    /// <summary>
    /// Set true after a range has been applied.
    /// </summary>
    public bool IsFromAndTOChek;
    /// <summary>
    /// Sets the motor button's interactable state and swaps the sprite on its Image; the motor
    /// click turns it off with MotorButtonDisable after building numbers.
    /// </summary>
    public void MotorButtonColorChange(bool b, Sprite _img)
    {
        MotorClick.interactable = b;
        MotorClick.transform.GetComponent<Image>().sprite = _img;
    }

    #region Pana
    /// <summary>
    /// Motor flow: read selected digits, clear the lists of active bet types, read the pattern
    /// filters, expand the digits into three-digit numbers in STRList, then rebuild rows for each
    /// active non-empty list. While ISProecess is set the click does nothing.
    /// </summary>
    private void CombantioanCreated()
    {
        if (_objectPanna.ISProecess)
        {
            return;
        }
        Digit.Clear();
        for (int i = 0; i < _objectPanna.T_NumberBetButton.Length; i++)
        {
            if (_objectPanna.T_NumberBetButton[i].isOn)
            {
                Digit.Add(int.Parse(_objectPanna.T_NumberBetButton[i].name));
            }
        }
        // With no digit chosen nothing is cleared; with one or two digits the active lists are
        // cleared before the message, so their old entries are gone.
        if (Digit.Count == 0)
        {
            MessageBox.Show("Please Select Numbers");
            return;
        }
        ListClearOnlyGameSwtching(); 
        boolSelectCombnation();
        if (Digit.Count == 1 || Digit.Count == 2)
        {
            MessageBox.Show("Select 3Digit Numbers");
            return;
        }
        // Example: digits 1,2,3 with only Single on yield the multisets 111 through 333, of which
        // only 123 has distinct digits, giving 123,132,213,231,312,321.
        GenerateCombinationsRecursive(Digit.ToArray(), length, 0, "");
        MotorButtonColorChange(false,MotorButtonDisable);
        ResetCount = 0;
        DestroyElemtes();
        // Only STRList is deduplicated, because the duplicate-pattern permutations produce each
        // number twice.
        if (Spot3GameManger._objspot3GameManger.ISSTRIGHT && STRList.Count != 0)
        {
            STRList = STRList.Distinct().ToList();
            DataInsitate("STR", STRList);
        }
        if (Spot3GameManger._objspot3GameManger.IsBOX && BOXList.Count != 0)
        {
            DataInsitate("BOX", BOXList);
        }
        if (Spot3GameManger._objspot3GameManger.IsFP && FPList.Count != 0)
        {
            DataInsitate("FP", FPList);
        }
        if (Spot3GameManger._objspot3GameManger.IsBP && BPList.Count != 0)
        {
            DataInsitate("BP", BPList);
        }
        if (Spot3GameManger._objspot3GameManger.IsSP && SPList.Count != 0)
        {
            DataInsitate("SP", SPList);
        }
        if (Spot3GameManger._objspot3GameManger.IsAP && APList.Count != 0)
        {
            DataInsitate("AP", APList);
        }

    }
    /// <summary>
    /// Maps toggle positions to patterns: index 0 single, index 1 duplicate, any later index
    /// triple. The flags are reset first so an off toggle clears its pattern.
    /// </summary>
    private void boolSelectCombnation()
    {
        IsSingle = IsDuplicate = IsTriple = false;
        for (int i = 0; i < _objectPanna.T_PannaToggle.Length; i++)
        {
            if (_objectPanna.T_PannaToggle[i].isOn)
            {
                if (i == 0)
                {
                    IsSingle = true;
                }
                else if (i == 1)
                {
                    IsDuplicate = true;
                }
                else
                {
                    IsTriple = true;
                }
            }
        }
    }
    /// <summary>
    /// Adds a BOX entry only while the BOX bet is active.
    /// </summary>
    private void DataFilleInList1(string Name)
    {
        if (Spot3GameManger._objspot3GameManger.IsBOX)
        {
            BOXList.Add(Name);
        }
    }
    /// <summary>
    /// Adds to STRList only while STR is active; the motor and MakeCombantionSingleDigit paths feed
    /// STR through this.
    /// </summary>
    private void DataFilleInList(string Name)
    {

        if (Spot3GameManger._objspot3GameManger.ISSTRIGHT)
        {
            STRList.Add(Name);
        }
    }
    /// <summary>
    /// Expands two-digit strings into three-digit numbers for each active position bet, then
    /// filters them by the pattern flags. FP and AP append a digit, BP prepends one, SP inserts one
    /// between the two. Example: "12" gives 120..129 for FP, 012..912 for BP, 102..192 for SP. Each
    /// active list is replaced, not appended to.
    /// </summary>
    private void DataFilleInList(string Name, List<string> tempist)
    {
        List<string> _temp = new List<string>();
        if (Spot3GameManger._objspot3GameManger.IsFP)
        {
            for (int i = 0; i < tempist.Count; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    _temp.Add(tempist[i] + j);
                }
            }
            FPList = NumberSpliteList(_temp);
        }

        // _temp is cleared at the start of each later block, so every list holds only the numbers
        // built for its own type.
        if (Spot3GameManger._objspot3GameManger.IsBP)
        {
            _temp.Clear();
            for (int i = 0; i < tempist.Count; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    _temp.Add(j + tempist[i]);
                }
            }
            BPList = NumberSpliteList(_temp);
        }
        if (Spot3GameManger._objspot3GameManger.IsSP)
        {
            _temp.Clear();
            for (int i = 0; i < tempist.Count; i++)
            {
                // Each source string needs at least two characters.
                var peakColorAQ = tempist[i].Substring(0, 1);
                var peakColorBQ = tempist[i].Substring(1, 1);
                for (int j = 0; j < 10; j++)
                {
                    _temp.Add(peakColorAQ + j + peakColorBQ);
                }
            }
            SPList = NumberSpliteList(_temp);
        }
        if (Spot3GameManger._objspot3GameManger.IsAP)
        {
            _temp.Clear();
            for (int i = 0; i < tempist.Count; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    _temp.Add(tempist[i] + j);
                }
            }
            APList = NumberSpliteList(_temp);
        }

    }
    /// <summary>
    /// Adds an all-same number such as "333" to each active position list when Triple is on,
    /// skipping numbers already present.
    /// </summary>
    private void TripleDataOnFill(string Name)
    {
        if (Spot3GameManger._objspot3GameManger.IsFP && IsTriple && !FPList.Contains(Name))
        {
            FPList.Add(Name);
        }

        if (Spot3GameManger._objspot3GameManger.IsBP && IsTriple && !BPList.Contains(Name))
        {
            BPList.Add(Name);
        }
        if (Spot3GameManger._objspot3GameManger.IsSP && IsTriple && !SPList.Contains(Name))
        {
            SPList.Add(Name);
        }
        if (Spot3GameManger._objspot3GameManger.IsAP && IsTriple && !APList.Contains(Name))
        {
            APList.Add(Name);
        }

    }
    /// <summary>
    /// Keeps numbers matching any selected pattern, once each, in first-seen order. int.Parse drops
    /// a leading zero, but the digit split still reads it as hundreds 0: "012" becomes 12, then
    /// 0,1,2.
    /// </summary>
    private List<string> NumberSpliteList(List<string> _temp)
    {
        List<string> tempList = new List<string>();
        for (int i = 0; i < _temp.Count; i++)
        {
            string Number = _temp[i];
            if (IsSingle)
            {
                if (IsUnique3DigitNumber(int.Parse(Number)) && !tempList.Contains(Number))
                {
                    tempList.Add(Number);
                }

            }
            if (IsDuplicate)
            {
                if (HasRepeatedDigits(int.Parse(Number)) && !tempList.Contains(Number))
                {
                    tempList.Add(Number);
                }
            }
            if (IsTriple)
            {
                if (HasThreeRepeatedDigits(int.Parse(Number)) && !tempList.Contains(Number))
                {
                    tempList.Add(Number);
                }
            }
        }
        return tempList;
    }
    /// <summary>
    /// Re-renders the active non-empty lists after a series change. With b true, toggles and rows
    /// are reset first; Calculation runs at the end even if no list was rendered.
    /// </summary>
    private void GameSwtching(bool b)
    {
    if (b)
       {
         GameToggleReset();
        }
       
        if (Spot3GameManger._objspot3GameManger.ISSTRIGHT )
        {

            if (STRList.Count != 0)
            {
                DataInsitate("STR", STRList);
            }
        }
        if (Spot3GameManger._objspot3GameManger.IsBOX )
        {
            if (BOXList.Count != 0)
            {
                DataInsitate("BOX", BOXList);
            }
        }
        if (Spot3GameManger._objspot3GameManger.IsFP )
        {
            if (FPList.Count != 0)
            {
                DataInsitate("FP", FPList);
            }
        }
        if (Spot3GameManger._objspot3GameManger.IsBP )
        {
            if (BPList.Count != 0)
            {
                DataInsitate("BP", BPList);
            }
        }
        if (Spot3GameManger._objspot3GameManger.IsSP )
        {
            if (SPList.Count != 0)
            {
                DataInsitate("SP", SPList);
            }
        }
        if (Spot3GameManger._objspot3GameManger.IsAP )
        {
            if (APList.Count != 0)
            {
                DataInsitate("AP", APList);
            }
        }
        Calculation();
    }
    List<string> templist;
    /// <summary>
    /// Adds one row per distinct entry: child 0 shows the entry, child 1 the bet type, child 2 how
    /// often it occurs, and child 3's button removes it. The row is named entry plus type so
    /// ElementRemove can find it. Rows are appended, so callers clear Content first when they want
    /// a fresh view.
    /// </summary>
    private void DataInsitate(string Name, List<string> _finalList)
    {
        templist = new List<string>();
        _finalList = GetDistnictNumbers(_finalList);
        for (int i = 0; i < _finalList.Count; i++)
        {
            // Grouped entries have the form value~count.
            string[] startnumber = _finalList[i].Split('~');
            ins = Instantiate(InistaieElement) as GameObject;
            ins.transform.SetParent(Content.transform, false);
            ins.gameObject.SetActive(true);
            string _item = startnumber[0], _name = Name;
            ins.name = _item + _name;
         
            ins.transform.GetChild(0).GetComponent<TMP_Text>().text = startnumber[0];
            ins.transform.GetChild(1).GetComponent<TMP_Text>().text = Name;
            ins.transform.GetChild(2).GetComponent<TMP_Text>().text = startnumber[1];
            ins.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                ElementRemove(_item, _name);
            });
        }
        Calculation();

    }
    List<string> templist1;
    /// <summary>
    /// Groups equal strings in first-seen order and returns value~count strings, e.g.
    /// ["5-A","5-A","7-A"] becomes ["5-A~2","7-A~1"].
    /// </summary>
    private List<string> GetDistnictNumbers(List<string> _finalList)
    {
     
        templist1 = new List<string>();
        var groups = _finalList.GroupBy(n => n);
        var labelItems = groups.Distinct();
        foreach (var item in groups)
        {

            templist1.Add(item.Key.ToString() + "~" + item.Count().ToString());
        }
        return templist1;
    }
    /// <summary>
    /// Removes every row except Content's first child, which is kept. Unity defers Destroy to the
    /// end of the frame, so childCount stays fixed during the loop.
    /// </summary>
    private void DestroyElemtes()
    {
        for (int i = 1; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Drops every copy of v from the named list, so a row with count 3 removes all three entries,
    /// then deletes the row found by its name and recomputes the total.
    /// </summary>
    private void ElementRemove(string v, string Name)
    {
        print(v);
        if (Name == "STR")
        {
            STRList = STRList.Where<string>((num) => num != v).ToList();

        }
        if (Name == "BOX")
        {
            BOXList = BOXList.Where<string>((num) => num != v).ToList();

        }
        if (Name == "FP")
        {
            FPList = FPList.Where<string>((num) => num != v).ToList();

        }
        if (Name == "BP")
        {
            BPList = BPList.Where<string>((num) => num != v).ToList();

        }
        if (Name == "SP")
        {
            SPList = SPList.Where<string>((num) => num != v).ToList();

        }
        if (Name == "AP")
        {
            APList = APList.Where<string>((num) => num != v).ToList();

        }
        // This runs after the list filter, so the row and its list entries are removed together,
        // whatever the current bet flags are.
        Destroy(GameObject.Find(v + Name).transform.gameObject);
        Calculation();
    }
    /// <summary>
    /// Builds every ordered string of the given length from digits, repeats allowed (n^length
    /// strings), and sends those matching a selected pattern to STR.
    /// </summary>
    private void GenerateCombinations(int[] digits, int length, string currentCombination)
    {
        if (currentCombination.Length == length)
        {
            if (IsSingle)
            {
                if (IsUnique3DigitNumber(int.Parse(currentCombination)))
                {
                    DataFilleInList(currentCombination);
                }
            }
            if (IsDuplicate)
            {
                if (HasRepeatedDigits(int.Parse(currentCombination)))
                {
                    DataFilleInList(currentCombination);
                }
            }
            if (IsTriple)
            {
                if (HasThreeRepeatedDigits(int.Parse(currentCombination)))
                {
                    DataFilleInList(currentCombination);
                }

            }
            return;
        }
        foreach (int digit in digits)
        {
            GenerateCombinations(digits, length, currentCombination + digit);
        }

    }
    /// <summary>
    /// Pairs every digit with every digit, itself included, in order: [1,2] gives 11,12,21,22.
    /// DataFilleInList then expands the pairs into the position lists. Fewer than two digits only
    /// logs an error.
    /// </summary>
    public void GetNumberGenerate(int[] inputNumber)
    {
        List<string> tempList = new List<string>();
        if (inputNumber.Length >= 2)
        {
            for (int i = 0; i < inputNumber.Length; i++)
            {
                for (int j = 0; j < inputNumber.Length; j++)
                {
                    string newNumber = inputNumber[i].ToString() + inputNumber[j].ToString();
                    tempList.Add(newNumber);
                }
            }
            DataFilleInList("", tempList);
        }
        else
        {
            Debug.LogError("The input number must contain at least two digits.");
        }
    }
    /// <summary>
    /// The digit tests assume 0 to 999, with missing leading digits read as 0. Example: 123 splits
    /// to 1,2,3 and passes; 121 fails.
    /// </summary>
    private bool IsUnique3DigitNumber(int number)
    {
        int hundreds = number / 100;
        int tens = (number / 10) % 10;
        int units = number % 10;
        return hundreds != tens && tens != units && hundreds != units;
    }
    /// <summary>
    /// True when exactly two of the three digits match: 112 is true, 111 and 123 are false.
    /// </summary>
    private bool HasRepeatedDigits(int number)
    {
        int hundreds = number / 100;
        int tens = (number / 10) % 10;
        int units = number % 10;
        bool hasRepeated = (hundreds == tens || tens == units || hundreds == units);
        bool allSame = (hundreds == tens && tens == units);
        return hasRepeated && !allSame;

    }
    /// <summary>
    /// True only when all three digits match, 000 included.
    /// </summary>
    private bool HasThreeRepeatedDigits(int number)
    {
        int firstDigit = number / 100;
        int secondDigit = (number / 10) % 10;
        int thirdDigit = number % 10;
        return firstDigit == secondDigit && secondDigit == thirdDigit;
    }
    /// <summary>
    /// Multiplying a digit by 111 gives its triple, e.g. 4 gives 444; 0 gives "0", so it is padded
    /// to "000".
    /// </summary>
    public void GetTripleNumber(int[] digits)
    {
        for (int i = 0; i < digits.Length; i++)
        {
            string Name = (digits[i] * 111).ToString();
            Name = (Name == "0") ? "000" : Name;
            TripleDataOnFill(Name);
        }
    }
    /// <summary>
    /// Counts entries in each list (not distinct rows) and multiplies by the number of active game
    /// series; with Motor2Enable the multiplier is 1. Example: 6 STR entries, 3 FP entries and two
    /// series on give (6+3)×2 = 18. GameSwtichArray slots 0 to 5 mark non-empty lists in the order
    /// STR, BOX, FP, BP, SP, AP. Nothing happens while the parent Canvas is disabled.
    /// </summary>
    public void Calculation()
    {
        if (!transform.GetComponentInParent<Canvas>().enabled)
        {
            return;
        }
        // Zeroing first means a list emptied since the last run loses its flag.
        System.Array.Clear(Spot3GameManger._objspot3GameManger.GameSwtichArray, 0, Spot3GameManger._objspot3GameManger.GameSwtichArray.Length);
        float total1 = .0f, total5 = 0f, total10 = 0f, total20 = 0f, total50 = 0f, total100 = 0f;
        int GameCount = 0;
        for (int i = 0; i < Spot3GameManger._objspot3GameManger.GameSeriesDB.Length; i++)
        {
            if (Spot3GameManger._objspot3GameManger.GameSeriesDB[i].isOn)
            {
                GameCount += 1;
            }
        }
        if (Spot3GameManger._objspot3GameManger.Motor2Enable)
        {
            GameCount = 1;
        }
        if (STRList.Count > 0)
        {
            total1 = STRList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[0] = 1;
        }
        if (BOXList.Count > 0)
        {
            total5 = BOXList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[1] = 1;
        }
        if (FPList.Count > 0)
        {
            total10 = FPList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[2] = 1;
        }
        if (BPList.Count > 0)
        {
            total20 = BPList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[3] = 1;
        }
        if (SPList.Count > 0)
        {
            total50 = SPList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[4] = 1;
        }
        if (APList.Count > 0)
        {
            total100 = APList.Count;
            Spot3GameManger._objspot3GameManger.GameSwtichArray[5] = 1;
        }
        GameController.TotalBetPlay = (total1 + total5 + total10 + total20 + total50 + total100) * GameCount;
        if (!Spot3GameManger._objspot3GameManger.Motor2Enable)
        {
            Spot3GameManger._objspot3GameManger.GameSeriesMaskImagae.enabled = (GameController.TotalBetPlay > 0) ? true : false;
        }
        Spot3GameManger._objspot3GameManger.SwtchingGameImageEnable(1);
        
    }
    /// <summary>
    /// Only lists of active bet types are cleared, so entries of inactive types survive a new motor
    /// build.
    /// </summary>
    private void ListClearOnlyGameSwtching()
    {
        if (Spot3GameManger._objspot3GameManger.ISSTRIGHT)
        {
            STRList.Clear();
        }
        if (Spot3GameManger._objspot3GameManger.IsBOX)
        {
            BOXList.Clear();
        }
        if (Spot3GameManger._objspot3GameManger.IsFP)
        {
            FPList.Clear();
        }
        if (Spot3GameManger._objspot3GameManger.IsBP)
        {
            BPList.Clear();
        }
        if (Spot3GameManger._objspot3GameManger.IsSP)
        {
            SPList.Clear();
        }
        if (Spot3GameManger._objspot3GameManger.IsAP)
        {
            APList.Clear();
        }
    }
    public int ResetCount;
    [SerializeField] private Sprite MotorButtonDisable;
    /// <summary>
    /// Full reset: rows, all six lists regardless of flags, the total, the toggles and the series
    /// lists. Which switch toggle is turned off depends on Motor2Enable.
    /// </summary>
    private void ResetMotor()
    {
        DestroyElemtes();
        STRList.Clear();
        BOXList.Clear();
        FPList.Clear();
        BPList.Clear();
        SPList.Clear();
        APList.Clear();
        Calculation();
        GameToggleReset();
        ResetCount = 0;
        ResetList();
        SpotGameSwtichToggle._objgameSwchtoggle.ToggleEnableClear();
        if (Spot3GameManger._objspot3GameManger.Motor2Enable)
        {
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleOff(1);
        }
        else
        {
            SpotGameSwtichToggle._objgameSwchtoggle.ToggleOff(0);
        }
    }
    /// <summary>
    /// Leaves only the Single panna toggle on and turns every number toggle off. ISProecess is
    /// raised around the Single change so CombantioanCreated ignores a click during it. The loop
    /// runs over the number toggles, so panna toggles 0 to 2 are touched only if at least three
    /// number toggles exist.
    /// </summary>
    private void GameToggleReset()
    {
        DestroyElemtes();
        for (int i = 0; i <  _objectPanna.T_NumberBetButton.Length; i++)
        {
            if (i == 0)
            {
                _objectPanna.ISProecess = true;
                _objectPanna.T_PannaToggle[i].isOn = true;
                _objectPanna.ISProecess = false;

            }
            if (i == 1 || i == 2)
            {
                _objectPanna.T_PannaToggle[i].isOn = false;
            }
             _objectPanna.T_NumberBetButton[i].isOn = false;
        }
    }
    /// <summary>
    /// Picks three digits at strictly increasing positions, keeping their order: [1,2,3,4] gives
    /// 123,124,134,234. Fewer than three digits give nothing.
    /// </summary>
    public void MakeCombantionSingleDigit(int[] input)
    {
        for (int i1 = 0; i1 < input.Length - length + 1; i1++)
            for (int i2 = i1 + 1; i2 < input.Length - length + 2; i2++)
                for (int i3 = i2 + 1; i3 < input.Length - length + 3; i3++)
                {
                    string combination = input[i1].ToString() + input[i2] + input[i3];
                    DataFilleInList(combination);
                    print(combination);
                }
    }
    /// <summary>
    /// Builds multisets: each call may reuse the current index but never an earlier one, so 112 is
    /// built but 121 is not. Single and duplicate multisets are then expanded into all orders, and
    /// a triple is added as it is.
    /// </summary>
    void GenerateCombinationsRecursive(int[] input, int length, int startIndex, string current)
    {
              if (current.Length == length)
        {
            if (IsSingle)
            {
                if (IsUnique3DigitNumber(int.Parse(current)))
                {
                    string[] permutations = GetPermutations(current.ToList()).ToArray().Select(x => string.Join("", x)).ToArray();
                foreach (string permutation in permutations)
                {
                        DataFilleInList(permutation.ToString());
                }
                }
            }
         
       
            if (IsDuplicate)
            {
                if (HasRepeatedDigits(int.Parse(current)))
                {
                    // Permutations of a multiset with a repeat come out doubled: 112 gives
                    // 112,121,112,121,211,211, and the Distinct in CombantioanCreated removes the
                    // copies.
                    string[] permutations = GetPermutations(current.ToList()).ToArray().Select(x => string.Join("", x)).ToArray();
               foreach (string permutation in permutations)
                {
                        DataFilleInList(permutation.ToString());
                    }
                }
            }
            if (IsTriple)
            {
                if (HasThreeRepeatedDigits(int.Parse(current)))
                {
                    DataFilleInList(current);
                }

            }
            return;
        }

        for (int i = startIndex; i < input.Length; i++)
            {
                GenerateCombinationsRecursive(input, length, i, current + input[i]);
            }
    }
    /// <summary>
    /// Lazily yields all n! orderings. Remove drops the first equal element, so repeated elements
    /// give repeated orderings. An empty list yields nothing.
    /// </summary>
    static IEnumerable<IEnumerable<T>> GetPermutations<T>(List<T> list)
    {
        if (list.Count == 1)
        {
            yield return list;
        }
        else
        {
            foreach (T element in list)
            {
                List<T> remainingElements = new List<T>(list);
                remainingElements.Remove(element);

                foreach (IEnumerable<T> permutation in GetPermutations(remainingElements))
                {
                    yield return new List<T> { element }.Concat(permutation);
                }
            }
        }
    }
    /// <summary>
    /// The flag is ignored: all three fields get limit 2, raised to 3 when STR or BOX is active
    /// because those take three-digit numbers.
    /// </summary>
    private void SetCharLimit(bool b)
    {
        addNumber.characterLimit = 2;
        ToNumber.characterLimit = 2;
        FromNumber.characterLimit = 2;


        if (Spot3GameManger._objspot3GameManger.ISSTRIGHT || Spot3GameManger._objspot3GameManger.IsBOX)
        {
            ToNumber.characterLimit = 3;
            FromNumber.characterLimit = 3;
            addNumber.characterLimit = 3;
        }
    }
    /// <summary>
    /// Turns one number into entries for each active game series, tagged with "-" and the label
    /// from the series toggle's second child. Numbers 0 with b true is the typed path: it waits for
    /// a full field, takes the text and clears old rows. Otherwise Numbers is zero-padded to 3
    /// digits when STR or BOX is active, else to 2.
    /// </summary>
    private void CreateAddNumbers(int Numbers, bool b)
    {
      
         if (Numbers == 0 && b != false)
        {
            if (addNumber.text.Length != addNumber.characterLimit)
            {
                return;
            }
            _input = addNumber.text;
            DestroyElemtes();
        }
        else
        {
            if (Spot3GameManger._objspot3GameManger.ISSTRIGHT || Spot3GameManger._objspot3GameManger.IsBOX)
            {
                _input = Numbers.ToString("000");

            }
            else
            {
                _input = Numbers.ToString("00");
            }
        }
        for (int i = 0; i < Spot3GameManger._objspot3GameManger.GameSeriesDB.Length; i++)
        {
            if (Spot3GameManger._objspot3GameManger.GameSeriesDB[i].isOn)
            {
                if (Spot3GameManger._objspot3GameManger.ISSTRIGHT)
                {
                    DataFilleInList(_input + "-"
                    + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                }
                if (Spot3GameManger._objspot3GameManger.IsBOX)
                {
                    DataFilleInList1(_input + "-"
                    + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                }
                if (Spot3GameManger._objspot3GameManger.IsFP)

                {
                    // Position bets cut a three-digit input to two digits: FP keeps digits 1 and
                    // 2, BP digits 2 and 3, SP digits 1 and 3. Example: 345 gives FP 34, BP 45, SP
                    // 35. Shorter input is used as it is.
                    if (_input.Length == 2 || _input.Length == 1)
                    {
                        FPList.Add(_input + "-" + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else
                    {
                        FPList.Add(_input[0] + "" + _input[1] + "-" + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                }
                if (Spot3GameManger._objspot3GameManger.IsBP)
                {
                    if (_input.Length == 2 || _input.Length == 1)
                    {
                        BPList.Add(_input + "-"
                                       + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else
                    {
                        BPList.Add(_input[1] + "" + _input[2] + "-" +
                         Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                }
                if (Spot3GameManger._objspot3GameManger.IsSP)
                {
                    if (_input.Length == 2 || _input.Length == 1)
                    {
                        SPList.Add(_input + "-"
                        + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else
                    {
                        SPList.Add(_input[0] + "" + _input[2] + "-"
                        + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }

                }
                if (Spot3GameManger._objspot3GameManger.IsAP)
                {
                    // With 2-digit limits the input is used as it is. Otherwise NumberMake splits
                    // the 3-digit form into its three pairs, e.g. 345 gives 34, 45 and 35; a
                    // two-digit input is first padded with a leading 0.
                    if (ToNumber.characterLimit == 2 & FromNumber.characterLimit == 2 && b != false)
                    {
                        APList.Add(_input + "-"
                        + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }

                   else if (ToNumber.characterLimit == 2 & FromNumber.characterLimit == 2 && !b)
                    {
                        APList.Add(_input + "-"
                        + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                    }
                    else
                    {
                        var _tem = _input.Length == 2 ? "0" + _input : _input;
                        for (int j = 0; j < 3; j++)
                        {
                            APList.Add(NumberMake(j,_tem) + "-"
                            + Spot3GameManger._objspot3GameManger.GameSeriesDB[i].transform.GetChild(1).GetComponent<Text>().text);
                        }
                        
                    }

                }

            }
        }
         // Only the typed path renders here, while range calls render once after their loop.
         // Clearing the field re-fires its change listener, which returns early because the empty
         // text is shorter than the limit.
         if (Numbers == 0)
        {
            if (b)
             {
                  GetDatainsiatate();
                    addNumber.text = "";
             }
        }
    }
    /// <summary>
    /// Runs when the high-end field changes and acts only when both fields are filled and the high
    /// end is at its limit. Each value from low to high inclusive goes through CreateAddNumbers,
    /// e.g. 10 and 12 add 10, 11 and 12. A low end above the high end shows a message and adds
    /// nothing.
    /// </summary>
    private void RangeSelect()
    {
        if (ToNumber.text == "" || FromNumber.text == "")
        {
           return;
        }
        if (FromNumber.text.Length != FromNumber.characterLimit)
        {
                    return; 
        }
        if (int.Parse(ToNumber.text) > int.Parse(FromNumber.text))
        {
            MessageBox.Show("To Number is Greater Than From Number");
            return;
        }
        
        DestroyElemtes();
        for (int i = int.Parse(ToNumber.text); i <= int.Parse(FromNumber.text); i++)
        {
            CreateAddNumbers(i, false);
          
        }
        GetDatainsiatate();
        // Clearing re-fires the listeners, but RangeSelect returns at once on empty text.
        ToNumber.text = FromNumber.text = "";
        IsFromAndTOChek = true;

    }
    /// <summary>
    /// Renders every non-empty list whatever the bet flags; each render also reruns Calculation.
    /// </summary>
    public void GetDatainsiatate()
    {
        if (STRList.Count != 0)
        {
            DataInsitate("STR", STRList);
        }
        if (BOXList.Count != 0)
        {
            DataInsitate("BOX", BOXList);
        }
        if (FPList.Count != 0)
        {
            DataInsitate("FP", FPList);
        }
        if (BPList.Count != 0)
        {
            DataInsitate("BP", BPList);
        }
        if (SPList.Count != 0)
        {
            DataInsitate("SP", SPList);
        }
        if (APList.Count != 0)
        {
            DataInsitate("AP", APList);
        }
    }
    /// <summary>
    /// Marks the game series in use, then replaces each list by its value~count form, so afterwards
    /// each list holds one string per distinct entry.
    /// </summary>
    public void PlayData()
    {
        GameSeriesCheck();
        STRList = GetDistnictNumbers(STRList);
        BOXList = GetDistnictNumbers(BOXList);
        FPList = GetDistnictNumbers(FPList);
        BPList = GetDistnictNumbers(BPList);
        SPList = GetDistnictNumbers(SPList);
        APList = GetDistnictNumbers(APList);
    
    }
    /// <summary>
    /// Flags are only ever set to 1 here, never cleared, and ListA to ListC keep growing until
    /// ResetList.
    /// </summary>
    private void GameSeriesCheck()
    {
        FillList(STRList);
        FillList(BOXList);
        FillList(FPList);
        FillList(BPList);
        FillList(SPList);
        FillList(APList);
        if (ListA.Count > 0)
        {
            Spot3GameManger._objspot3GameManger.GameSeriesDBCheck[0] = 1;
        }
        if (ListB.Count > 0)
        {
            Spot3GameManger._objspot3GameManger.GameSeriesDBCheck[1] = 1;
        }
        if (ListC.Count > 0)
        {
            Spot3GameManger._objspot3GameManger.GameSeriesDBCheck[2] = 1;
        }

    }
    /// <summary>
    /// An entry goes to each series list whose letter it contains, so it can land in more than one.
    /// </summary>
    void FillList(List<string> _list)
    {
        foreach (var item in _list)
        {
            if (item.Contains("A"))
            {
                ListA.Add(item);
            }
            if (item.Contains("B"))
            {
                ListB.Add(item);
            }
            if (item.Contains("C"))
            {
                ListC.Add(item);
            }         
        }

    }
    /// <summary>
    /// Strips non-digits from each entry and counts the distinct results without changing the list:
    /// ["12-A","12-B","34-A"] gives 2.
    /// </summary>
    static int RemoveDistinctElements(List<string> elements)
    {
        var Number = elements.Select(s => new string(s.Where(char.IsDigit).ToArray())).ToList();
        var distinctItems = Number.Distinct().ToList();
    return distinctItems.Count;
    }
    void ResetList()
    {
        ListA.Clear();
        ListB.Clear();
        ListC.Clear();
    }
    /// <summary>
    /// Picks two digits of a three-digit string: index 0 gives the first two, 1 the last two, 2 the
    /// first and last. Any other index gives an empty string.
    /// </summary>
    string NumberMake(int index,string Number)
    {
     string Reverse = "";
     if(index == 0)
        {
            Reverse = Number[0].ToString() + Number[1].ToString();
        }
     if(index == 1)
        {
            Reverse = Number[1].ToString() + Number[2].ToString();
        }
      if(index == 2)
        {
            Reverse = Number[0].ToString() + Number[2].ToString();
        }
        return Reverse;
    }
    #endregion
}
