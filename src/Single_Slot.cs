/*
 * Drives one bet slot whose child 0 is a header Text and child 1 an InputField. Each edit parses
 * the header's number as the key and the text as the amount. It then writes the amount into
 * GAMEHOLDER_4DIGIT's table or, when the first single-series toggle is not interactable, adds the
 * key to the page-down table.
 */
using Drarolia.Unity.Graphics;
using UnityEngine;
using UnityEngine.UI;

public class Single_Slot : MonoBehaviour
{
    public byte Self_index;
    [SerializeField] private ushort Slot_name;
    private InputField Ip;
    private Text Slot_header;

    [SerializeField] private ushort Key = 0;
    public ushort value = 0;
    
    private bool validationbool;

    private void Awake()
    {
        Key=value = 0;
        Self_index = (byte)transform.GetSiblingIndex();
        Slot_header = gameObject.transform.GetChild(0).GetComponent<Text>();
        if (Ip == null)
        {
            Ip = gameObject.transform.GetChild(1).GetComponent<InputField>();
        }
    }

    void Start()
    {
        Ip.onValueChanged.AddListener((a) => ValueChangeCheck1());
    }

    /// <summary>
    /// True when at least one page toggle, the last included, is off.
    /// </summary>
    public bool CheckValidations()
    {
        validationbool = false;
        for (byte i = 0; i < GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.ObjPageup.PageUpToggle.Length; i++)
        {
            if (!GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.ObjPageup.PageUpToggle[i].isOn)
                validationbool = true;
        }
        return validationbool;
    }

    public void ValueChangeCheck1()
    {
        if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.myvalue)
            return;
        // Substring(1, 3) takes the three characters after the first: a header "A123" gives Key
        // 123. Non-digits there throw FormatException.
        Key = ushort.Parse(Slot_header.text.Substring(1, 3));

        int a = (string.IsNullOrEmpty(Ip.text)) ? 0 : int.Parse(Ip.text);
        // The cast wraps amounts above 65535: 70000 becomes 4464.
        value = (ushort)a;

        if (GAMEHOLDER_4DIGIT.SINGLE_SERIES[0].interactable)
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.FillTablevalue(value, Key);
        }
        else
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.PagedownTableAddValue((byte)Key);
        }
        if (GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.family1)
        {
            GAMEHOLDER_4DIGIT.obj_GAMEHOLDER_4DIGIT.GetFamily1Combinations(Self_index);
        }
        
    }
}
