/*
 * Switches game tabs from the keyboard: holding Space and releasing a digit key from 1 to 6 passes
 * that number to GameSwtichOnTab.GameSwtichOnKeyboard.
 */
using UnityEngine;

public class ShortcutsForSwtichGameTab : MonoBehaviour
{
    private void Update()
    {
        // GetKeyUp is true only on the release frame, so each digit release while Space is held
        // triggers one switch, and the else-if chain handles at most one digit per frame.
        if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha1))
        {
            print("ENTER");
            GameSwtichOnTab.GameSwtichOnKeyboard(1);
        }

        else if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha2))
        {
            print("aasasasasasasa");
            GameSwtichOnTab.GameSwtichOnKeyboard(2);
        }

        else if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha3))
        {
            GameSwtichOnTab.GameSwtichOnKeyboard(3);
        }

        else if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha4))
        {
            GameSwtichOnTab.GameSwtichOnKeyboard(4);
        }

        else if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha5))
        {
            GameSwtichOnTab.GameSwtichOnKeyboard(5);
        }

        else if (Input.GetKey(KeyCode.Space) && Input.GetKeyUp(KeyCode.Alpha6))
        {
            GameSwtichOnTab.GameSwtichOnKeyboard(6);
        }
    }
}
