/*
 * Turns a UI button into one keypad key: each click sends the button's configured Currenttext to
 * every handler subscribed to CustomKeyboard.FeatchKeyboardValue.
 */
using Drarolia.Unity.Keypad;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Globals;
public class Buttonscript : MonoBehaviour
{

    [SerializeField] internal string Currenttext = "";

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => { Onclickbutton(); });

    }

   public void Onclickbutton()
    {
        CustomKeyboard.FeatchKeyboardValue?.Invoke(Currenttext);
    }
}
