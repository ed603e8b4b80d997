 /*
  * Builds a list of records fetched through KRDB.objKrdb.GetOpeingCloseing and stored in
  * Globals.GetOpeingCloseindDATA, one row per record cloned from _listPrefab under Parent, with
  * the first record's date in the header. Clicking the transaction or amount cell of a row not
  * marked cancelled calls BalanceoPop. BalanceoPop fetches that transaction's entries into
  * Globals.GetlsbDetails and picks a routine by the row's type character. Each routine fills
  * _childParent with rows cloned from _childPrefab and tints red the entries that match the row's
  * result. For type 'F' rows the result cell also splits the result into four-character groups and
  * raises PanelMoving.PanelMove. The fields NumbersPresent, resultList and s are scratch state
  * shared between these routines, and CanvasClosed clears the rows before hiding the canvas.
  */
 using System;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public class OpeingCloseingCanvas : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance ran Awake last.
    /// </summary>
    public static OpeingCloseingCanvas _opeingCloseingCanvas;
    [SerializeField] Sprite[] AorB;
    public Canvas _openClosecanvas;
    public Transform Parent;
    public GameObject _dataprefab, _listPrefab;
    [Space]
    public GameObject _childParent;
    public GameObject _childPrefab;
    public TMP_Text _TranNumbers;
    public GameObject HistroyElementPanel;
    /// <summary>
    /// Number of detail records that make up the current pattern in GetBetBoxData_ARollet.
    /// </summary>
    int tupple;
    int number;
    [Space]
    public static Action<string> GuiUpdateScrren;
    public static bool ShowToolTip;
    [Space]
    public GameObject[] ResultArray_4DIGIT;
    int count;
    /// <summary>
    /// Per-row match flag set by the comparison cases in the bet box routines. It is reset after
    /// every row so one match cannot tint the next row.
    /// </summary>
    bool NumbersPresent;
    /// <summary>
    /// Applied to cells 0 to 7 of cancelled rows.
    /// </summary>
    [SerializeField] Color DisableColor;
    /// <summary>
    /// Indexed by Globals.GetCardImage of the second result character for type 'J' rows.
    /// </summary>
    [SerializeField] Sprite[] CardImages;

    /// <summary>
    /// Groups built by ResultSorting. Dgit_4_ResultSplite and GetBetBoxData_4DIGIT both rebuild it
    /// before reading it.
    /// </summary>
    List<string> resultList;
    /// <summary>
    /// Accumulator for the group being built in ResultSorting. It is cleared at the start of each
    /// call.
    /// </summary>
    string s = "";
    private void Awake()
    {
        _opeingCloseingCanvas = this;
    }
    private void OnEnable()
    {

        
    }

    private void OnDisable()
    {
       
    }
    // Start is called before the first frame update
    void Start()
    {
      
    }

    public void CanvasOpen()
    {
        // The canvas is only enabled inside OpeingCloiengData, and only when records exist.
        OpeingCloiengData();
    }

    public void CanvasClosed()
    {
        // Rows are removed before the canvas is disabled, so the next open does not stack new rows
        // on top of old ones.
        DestroyElement();
        _openClosecanvas.enabled = false;
    }

    void OpeingCloiengData()
    {
        // The fetched array is kept in Globals, so the whole list and its header read from this
        // single fetch.
        Globals.GetOpeingCloseindDATA = KRDB.objKrdb.GetOpeingCloseing();
        // When the array is empty a message is shown and the canvas is left in whatever state it
        // already had.
        if (Globals.GetOpeingCloseindDATA.Length == 0)
        {
            MessageBox.Show("No Record");
            return;
        }
        _openClosecanvas.enabled = true;
        // The header date comes only from record 0; the year, month and day fields are cast to int
        // for DateTime.
        DateTime dateTime = new DateTime((int)Globals.GetOpeingCloseindDATA[0].dr_date.year, (int)Globals.GetOpeingCloseindDATA[0].dr_date.month, (int)Globals.GetOpeingCloseindDATA[0].dr_date.day);
        _dataprefab.transform.GetChild(0).GetComponent<TMP_Text>().text = dateTime.ToString("yyyy-MM-dd");
        string time = Globals.GetOpeingCloseindDATA[0].draw_time.ToString();
        for (int i = 0; i < Globals.GetOpeingCloseindDATA.Length; i++)
        {
            GameObject list = Instantiate(_listPrefab);
            list.SetActive(true);
            // Passing false keeps the prefab's local layout values relative to Parent instead of
            // preserving its world position.
            list.transform.SetParent(Parent.transform, false);
            // Tran, _ltype and res are declared inside the loop body, so each listener lambda
            // captures this row's values rather than the last iteration's.
            uint Tran = Globals.GetOpeingCloseindDATA[i].srv_trno;
            char _ltype;
            char[] res;
            char iscancel;
            _ltype = Globals.GetOpeingCloseindDATA[i].lt_type;
            res = Globals.GetOpeingCloseindDATA[i].resno.ToCharArray();

            // Only the first character is checked; 'Y' marks a cancelled row. Cancelled rows get
            // no click listeners, show "Cancel" as their result and are tinted with DisableColor.
            iscancel = Globals.GetOpeingCloseindDATA[i].is_cancel[0];

            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].srv_trno.ToString();
            if (iscancel != 'Y')
                list.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => BalanceoPop(Tran, _ltype, res));
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].lt_name.ToString();
            list.transform.GetChild(2).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].draw_time;

            list.transform.GetChild(3).GetChild(0).GetComponent<TMP_Text>().text = Globals.ConvertToDisplayMoney(Globals.GetOpeingCloseindDATA[i].amt);
            if (iscancel != 'Y')
                list.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => BalanceoPop(Tran, _ltype, res));


            list.transform.GetChild(4).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].winamt.ToString();
            list.transform.GetChild(5).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].inout_amt.ToString();
            list.transform.GetChild(7).GetChild(0).GetComponent<TMP_Text>().text = Globals.ConvertToDisplayMoney(Globals.GetOpeingCloseindDATA[i].Close_Amt);
            // Child 8 is hidden for every row, which is why the tint loop below stops at 8.
            list.transform.GetChild(8).gameObject.SetActive(false);

            if (iscancel != 'Y')
            {
                // For 'F', Remove(4, Length - 4) keeps only the first four characters of resno, so
                // resno must hold at least four. The trimmed full string becomes the text object's
                // name, and the click splits the full result.
                if ('F' == _ltype)
                {
                    list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].resno.Remove(4, Globals.GetOpeingCloseindDATA[i].resno.Length - 4);
                    list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().color = Color.blue;
                    list.transform.GetChild(6).GetChild(0).name = Globals.GetOpeingCloseindDATA[i].resno.TrimEnd();
                    list.transform.GetChild(6).GetComponent<Button>().onClick.AddListener(() => Dgit_4_ResultSplite(res));
                }


                else if ('O' == _ltype)
                {
                    // For 'O', the first eight characters are kept and their spaces removed.
                    list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].resno.Remove(8, Globals.GetOpeingCloseindDATA[i].resno.Length - 8).Replace(" ", string.Empty);
                }
                else if ('J' == _ltype)
                {
                    // For 'J', a blank first character means there is no result, so the cell is
                    // left as in the prefab. Otherwise the first character is shown and the second
                    // one chooses the card sprite.
                    if (res[0] != ' ')
                    {
                        list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = res[0].ToString();
                        list.transform.GetChild(6).GetChild(2).gameObject.SetActive(true);

                        list.transform.GetChild(6).GetChild(2).GetComponent<Image>().sprite = CardImages[Globals.GetCardImage(res[1])];
                    }
                }
                else
                {
                    // For every other type, the first character is dropped and spaces are removed.
                    list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].resno.Remove(0, 1).Replace(" ", string.Empty);
                }
            }
            else
            {
                list.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = "Cancel";
            }

            if (iscancel == 'Y')
            {
                // Cells 0 to 7 are tinted; cell 8 was hidden above.
                for(int j =0; j < 8; j++)
                {
                    list.transform.GetChild(j).GetComponent<Image>().color = DisableColor;
                }
            }

        }
    }
    void Dgit_4_ResultSplite(char[] result)
    {
        // A blank first character means there is no result, so the ten slots stay as they were and
        // the panel does not move.
        if (Char.IsWhiteSpace(result[0]))
            return;
        resultList = new List<string> { };
        resultList = ResultSorting(result);
        // This reads ten groups, so ResultSorting must return at least ten. That needs about 37
        // characters before any NUL, for example nine full groups plus one character.
        for (int j = 0; j < 10; j++)
        {
            ResultArray_4DIGIT[j].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            ResultArray_4DIGIT[j].transform.GetChild(0).GetComponent<TMP_Text>().text = resultList[j];
        }
        // This slides every enabled PanelMoving into view.
        PanelMoving.PanelMove();
    }

    public void DestroyElement()
    {
        // The loop starts at 1, so child 0 of Parent is kept. Destroy takes effect at the end of
        // the frame, so childCount and the indices stay stable while the loop runs.
        for (int i = 1; i < Parent.transform.childCount; i++)
        {
            Destroy(Parent.transform.GetChild(i).gameObject);
        }
        _dataprefab.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
    }

    /// <summary>
    /// ChildElementDestroy runs first and hides the panel. If the transaction has no details, the
    /// method returns with the panel still hidden and no rows shown.
    /// </summary>
    void BalanceoPop(uint SNum, char lttype, char[] result)
    {
        print(SNum.ToString() + " ---" + lttype.ToString());
        ChildElementDestroy();
        Globals.GetlsbDetails = KRDB.objKrdb.lastbetDetailsData(SNum);
        if (Globals.GetlsbDetails.Length == 0)
            return;

        HistroyElementPanel.SetActive(true);
        switch (lttype)
        {
            case 'O':
                GetBetBoxDataSingle(result);
                break;
            case 'P':
                GetBetBoxDataTriple(result);
                break;
            case 'N':
                GetBetBoxDataAndharBhar();
                break;
            case 'R':
                GetBetBoxData_ARollet();
                break;
            case 'J':
                GetBetBoxData_Joker(result);
                break;
            case 'E':
                GetBetBoxData_DoubleJP(result);
                break;
            case 'M':
                GetBetBoxData_Metro(result);
                break;
            case '4':
                GetBetBoxData_PICK3(result);
                break;
            case 'F':
                GetBetBoxData_4DIGIT(result);
                break;
            // These types open the panel but add no rows.
            case 'G':
            case 'H':
            case 'I':
            case 'K':
            case 'L':
            case 'Q':
                break;
        }
    }
    void ChildElementDestroy()
    {
        // Child 0 of _childParent is kept, as in DestroyElement.
        for (int i = 1; i < _childParent.transform.childCount; i++)
        {
            Destroy(_childParent.transform.GetChild(i).gameObject);
        }
        _TranNumbers.text = "";
        HistroyElementPanel.SetActive(false);
    }
    /// <summary>
    /// A row matches when the first character of slno equals the first result character.
    /// </summary>
    void GetBetBoxDataSingle(char[] r)
    {
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            // This is overwritten on every iteration, so the label ends up showing the last
            // record's transaction number.
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);

            if ((Globals.GetlsbDetails[i].slno.ToCharArray()[0]) == r[0])
            {
                // GetComponentInParent checks the row object itself before its ancestors, so it
                // tints the row's own Image when the row has one.
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }

            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    /// <summary>
    /// The result is built from characters 1 to 3. The first character of slno picks the kind: "1"
    /// compares all three digits, "2" compares the last two and "3" compares only the last one.
    /// Example: with result "456" and slno "2x56", Remove(0, 2) gives "56", which equals r[2] +
    /// r[3], so the row turns red.
    /// </summary>
    void GetBetBoxDataTriple(char[] r)
    {
        string result = "" + r[1] + r[2] + r[3];
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            // Remove(1, Length - 1) keeps just the first character of slno, which is used as the
            // kind key.
            switch (Globals.GetlsbDetails[i].slno.Remove(1, Globals.GetlsbDetails[i].slno.Length - 1))
            {
                case "1":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    // NUL padding is stripped from slno before comparing, but the displayed text
                    // keeps it.
                    if (result == Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "2":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno.Remove(0, 2);
                    if (("" + r[2] + r[3]) == Globals.GetlsbDetails[i].slno.Remove(0, 2).Replace("\0", ""))
                        NumbersPresent = true;

                    break;
                case "3":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno.Remove(0, 3);
                    if (r[3].ToString() == Globals.GetlsbDetails[i].slno.Remove(0, 3).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
            }
            if (NumbersPresent)
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }
            NumbersPresent = false;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    /// <summary>
    /// The entry code in slno is turned into a readable label without any highlighting. 'A' gives
    /// "Andar" and 'B' gives "Bahar". '0' gives a rank taken from the third character, '1' a suit
    /// from the second, '2' gives "Black" when the second character is C and "Red" otherwise, and
    /// '3' gives "A to 6" when the third character is '1' and "8 to K" otherwise. Any other first
    /// character leaves slno as it is. Example: "0xQ" gives "Queen" and "1H" gives "Hearts".
    /// </summary>
    void GetBetBoxDataAndharBhar()
    {
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            string result = Globals.GetlsbDetails[i].slno;
            char[] charresult = result.ToCharArray();
            bool isNofromCardesign = false;
            bool cards = false;
            switch (charresult[0])
            {
                case 'A':
                    result = "Andar";
                    break;
                case 'B':
                    result = "Bahar";
                    break;
                case '0':
                    result = "";
                    isNofromCardesign = true;
                    break;
                case '1':
                    cards = true;
                    result = "";
                    break;
                case '2':
                    if (charresult[1].ToString().Contains("C"))
                        result = "Black";
                    else
                        result = "Red";
                    break;
                case '3':
                    if (charresult[2].ToString().Contains("1"))
                        result = "A to 6";
                    else
                        result = "8 to K";
                    break;
            }

            if (cards)
            {
                switch (charresult[1])
                {
                    case 'C':
                        result = result + "Clubs";
                        break;
                    case 'D':
                        result = result + "Diamonds";
                        break;
                    case 'H':
                        result = result + "Hearts";
                        break;
                    case 'S':
                        result = result + "Spades";
                        break;
                }
            }
            if (isNofromCardesign)
            {
                switch (charresult[2])
                {
                    case 'T':
                        result = result + "10";
                        break;
                    case 'J':
                        result = result + "Jack";
                        break;
                    case 'Q':
                        result = result + "Queen";
                        break;
                    case 'K':
                        result = result + "King";
                        break;
                    default:
                        // Any rank character other than T, J, Q or K is appended unchanged, for
                        // example '7' gives "7".
                        result = result + charresult[2].ToString();
                        break;
                }
            }
            GameObject list = Instantiate(_childPrefab);
            list.gameObject.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = result;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    int getAB(string stringname)
    {
        // Returns 0 only for 'A'; any other first character gives 1.
        if (stringname[0] == 'A')
            return 0;
        else
            return 1;
    }
    /// <summary>
    /// Returns the suit offset (C 0, D 13, H 26, S 39) plus the rank index taken from the third
    /// character. Example: "xH5" gives 26 + ('5' - '1') = 30, and "xSK" gives 39 + 12 = 51. An
    /// unknown suit adds no offset.
    /// </summary>
    int getResult(string stringname)
    {
        int _number = 0;
        switch (stringname[1])
        {
            case 'C':
                _number = 0;
                break;

            case 'D':
                _number = 13;
                break;

            case 'H':
                _number = 26;
                break;

            case 'S':
                _number = 39;
                break;


        }
        switch (stringname[2])
        {
            case 'T':
                _number += 9;
                break;

            case 'J':
                _number += 10;
                break;

            case 'Q':
                _number += 11;
                break;

            case 'K':
                _number += 12;
                break;

            default:
                // Digit ranks '1' to '9' map to 0 to 8, which sit just below 'T' at 9.
                _number += stringname[2] - '1';
                break;
        }

        return _number;
    }
    /// <summary>
    /// Each distinct sno is one pattern, and count walks through the records in order. Each pattern
    /// uses as many consecutive records as its first record's match_pattern value, so the records
    /// of a pattern must be adjacent. Example: two records with match_pattern "2" and slno
    /// beginning "05" and "37" produce "05-00".
    /// </summary>
    void GetBetBoxData_ARollet()
    {
        string result = "";
        tupple = 0;

        System.Text.StringBuilder nstr;
        int totalPatterns = RepeatedMatchPatterCount();
        int count = 0;
        for (int i = 0; i < totalPatterns; i++)
        {
            nstr = new System.Text.StringBuilder("");
            tupple = int.Parse(Globals.GetlsbDetails[count].match_pattern);
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();

            if (tupple <= 6)
            {
                for (int k = 0; k < tupple; k++)
                {
                    // Remove(2) keeps the first two characters. The code "37" is shown as "00" and
                    // "00" as "0".
                    result = Globals.GetlsbDetails[count].slno.ToString().Remove(2);
                    if (result == "37")
                    {
                        nstr.Append("00");
                    }
                    else if (result == "00")
                    {
                        nstr.Append("0");
                    }
                    else
                    {
                        nstr.Append(result);
                    }
                    // A separator is added after every number except the pattern's last one.
                    if (k != tupple - 1)
                        nstr.Append("-");
                    count++;
                }
            }
            else
            {
                // For patterns over six numbers the values are parsed, sorted and joined into the
                // label.
                int[] ints = new int[tupple];
                number = 0;
                for (int k = 0; k < ints.Length; k++)
                {
                    number = int.Parse(Globals.GetlsbDetails[count].match_pattern);
                    ints[k] = int.Parse(Globals.GetlsbDetails[count].slno);
                    count++;
                }
                // Larger patterns are sorted ascending before joining, so their numbers appear in
                // numeric order rather than record order.
                Array.Sort(ints);
                nstr.Append(string.Join("-", ints));
            }

            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = nstr.ToString();
            // count has already moved past the pattern, so count - 1 is the pattern's last record,
            // and the quantity shown is taken from it.
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[count - 1].sqty;
        }
    }
    int RepeatedMatchPatterCount()
    {
        List<int> number = new List<int>();
        for (int k = 0; k < Globals.GetlsbDetails.Length; k++)
        {
            number.Add((int)Globals.GetlsbDetails[k].sno);
        }
        // This returns the number of patterns that GetBetBoxData_ARollet walks through.
        return number.Distinct().Count();
    }
    /// <summary>
    /// The first character of slno picks the kind. "1" matches when the two characters after the
    /// kind character equal r[1] + r[2]. "2" is shown as OPEN and matches when the first character
    /// after the kind equals r[1]. "3" is shown as CLOSE and matches r[2] after NULs and trailing
    /// whitespace are removed.
    /// </summary>
    void GetBetBoxData_DoubleJP(char[] r)
    {
        string result = "";

        string resultDigits = "" + r[1] + r[2];
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            switch (Globals.GetlsbDetails[i].slno.Remove(1, Globals.GetlsbDetails[i].slno.Length - 1))
            {
                case "1":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    // Remove(2, 2) drops the third and fourth characters, so the remainder after
                    // the kind character must be at least four characters long.
                    if (resultDigits == Globals.GetlsbDetails[i].slno.Remove(0, 1).Remove(2, 2))
                        NumbersPresent = true;
                    break;
                case "2":
                    result = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "OPEN-" + result.Remove(1, result.Length - 1);
                    if (r[1].ToString() == result.Remove(1, result.Length - 1))
                        NumbersPresent = true;
                    break;
                case "3":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "CLOSE-" + Globals.GetlsbDetails[i].slno.Remove(0, 2);
                    if (r[2].ToString() == Globals.GetlsbDetails[i].slno.Remove(0, 2).Replace("\0", "").TrimEnd())
                        NumbersPresent = true;
                    break;
            }
            if (NumbersPresent)
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }
            NumbersPresent = false;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    /// <summary>
    /// number is the digit sum of characters 1 to 3 taken mod 10, for example "478" gives 19, which
    /// becomes 9. It is -1 when all three characters are spaces. Kinds "0", "1" and "2" compare all
    /// three digits with the text after the kind character, and kind "3" compares the single
    /// character after it with number. When number is -1, "-1" can never equal a single character,
    /// so no kind "3" row is tinted.
    /// </summary>
    void GetBetBoxData_Metro(char[] r)
    {
        string result = r[1].ToString() + r[2] + r[3];
        int number = result.Equals("   ") ? -1 : (int.Parse(r[1].ToString()) + int.Parse(r[2].ToString()) + int.Parse(r[3].ToString())) % 10;
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            string resultAkada = "";
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            switch (Globals.GetlsbDetails[i].slno.Remove(1, Globals.GetlsbDetails[i].slno.Length - 1))
            {
                case "0":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Triple-" + Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    if (result == Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "1":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "DP-" + Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    if (result == Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "2":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "SP-" + Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    if (result == Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "3":
                    resultAkada = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Akada-" + resultAkada.Remove(1, resultAkada.Length - 1);
                    if (number.ToString() == resultAkada.Remove(1, resultAkada.Length - 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
            }
            if (NumbersPresent)
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }
            NumbersPresent = false;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    /// <summary>
    /// The first character of slno picks the kind, and each kind compares different result digits.
    /// Example: with result "478", straight needs "478", box accepts any order such as "784", FP
    /// needs "47", BP needs "78" and SP needs "48".
    /// </summary>
    void GetBetBoxData_PICK3(char[] r)
    {
        string result = "" + r[1] + r[2] + r[3];

        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            string resultFlexiPair = "";
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            switch (Globals.GetlsbDetails[i].slno.Remove(1, Globals.GetlsbDetails[i].slno.Length - 1))
            {
                case "1":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "STRIGHT-" + Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    if (result == Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "2":
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "BOX     -  " + Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    // Both strings are sorted by character before comparing, so only the digits
                    // matter and not their order.
                    if (string.Concat(result.OrderBy(c => c)) == string.Concat(Globals.GetlsbDetails[i].slno.Remove(0, 1).Replace("\0", "").OrderBy(c => c)))
                        NumbersPresent = true;
                    break;
                case "3":
                    resultFlexiPair = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    // Remove(2, 1) drops the third character, leaving the first pair.
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "FP      -  " + resultFlexiPair.Remove(2, 1);
                    if (("" + r[1] + r[2]) == resultFlexiPair.Remove(2, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "4":
                    // Remove(0, 2) drops the kind character and the next one, so the text lines up
                    // with digits 2 and 3 of the result.
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "BP      -  " + Globals.GetlsbDetails[i].slno.Remove(0, 2);
                    if (("" + r[2] + r[3]) == Globals.GetlsbDetails[i].slno.Remove(0, 2).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
                case "5":
                    resultFlexiPair = Globals.GetlsbDetails[i].slno.Remove(0, 1);
                    // Remove(1, 1) drops the middle character, leaving the first and last digits.
                    list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "SP      -  " + resultFlexiPair.Remove(1, 1);
                    if (("" + r[1] + r[3]) == resultFlexiPair.Remove(1, 1).Replace("\0", ""))
                        NumbersPresent = true;
                    break;
            }
            if (NumbersPresent)
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }
            NumbersPresent = false;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    void GetBetBoxData_Joker(char[] result)
    {
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();
            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);

            char[] _slno = Globals.GetlsbDetails[i].slno.ToCharArray();
            // A row matches when both of its first two characters equal the first two result
            // characters.
            if (_slno[0] == result[0] && _slno[1] == result[1])
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }

            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }
    /// <summary>
    /// An entry is tinted when slno, with NULs removed, equals any group from ResultSorting. A
    /// result that starts with whitespace gives an empty list, so no entry is tinted.
    /// </summary>
    void GetBetBoxData_4DIGIT(char[] result)
    {
        resultList = new List<string> { };
        resultList = ResultSorting(result);
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _TranNumbers.text = Globals.GetlsbDetails[i].srv_trno.ToString();

            if (resultList.Contains(Globals.GetlsbDetails[i].slno.Replace("\0", "")))
            {
                NumbersPresent = true;
            }

            GameObject list = Instantiate(_childPrefab);
            list.SetActive(true);
            list.transform.SetParent(_childParent.transform, false);
            if (NumbersPresent)
            {
                list.transform.GetComponentInParent<Image>().color = Color.red;
            }
            NumbersPresent = false;
            list.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].slno;
            list.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetlsbDetails[i].sqty;
        }
    }

    /// <summary>
    /// Splits the result into four-character groups, stopping at the end of the array or at a NUL
    /// character.
    /// </summary>
    List<string> ResultSorting(char[] r)
    {
        List<string> Nums = new List<string>();
        s = "";

        // A result starting with whitespace is treated as having no result, and the method returns
        // an empty list.
        if (!char.IsWhiteSpace(r[0]))
        {
            for (int i = 0; i < r.Length; i++)
            {
                // At each multiple of four the finished group is added and a new one begins.
                // Example: "123456" gives "1234" and then "56".
                if (i % 4 == 0)
                {
                    if (s.Length != 0)
                        Nums.Add(s);
                    s = "";
                }
                s += r[i].ToString();
                // The NUL is appended before the loop stops, so it can only be in the last group,
                // which is cleaned up below. Example: "12345678\0" gives "1234" and "5678" only.
                if (r[i] == '\0')
                    break;

            }
            s = s.Replace("\0", "");
            if (s.Length != 0)
                Nums.Add(s);
        }

        return Nums;
    }

}
