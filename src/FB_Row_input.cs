/*
 * Passes each edit of a row input field to FB_GameManager.ROW_VALUE_CALCULATE, with the
 * GameObject's name parsed as the row index and the field text parsed as the bet. Edits made while
 * R_inputFieldIsProcess is set are ignored.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class FB_Row_Input : MonoBehaviour
{
    private TMP_InputField _InputField;
    int bet,Number;

    int objname;
    bool Isprocess;
    void Start()
    {
        _InputField = GetComponent<TMP_InputField>();
    }
    public void OnValueChange()
    {
        if(FB_GameManager.obj_fb_gamemanager.R_inputFieldIsProcess){
            return;
        }

        Debug.Log(_InputField.placeholder.GetComponent<TMP_Text>().text);
        // An empty field counts as a bet of 0, while non-numeric text or a non-numeric object name
        // makes int.Parse throw.
        bet= string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objname = int.Parse(this.gameObject.name);
        FB_GameManager.obj_fb_gamemanager.ROW_VALUE_CALCULATE(objname,bet);
    }
}
