/*
 * Holds the active game received through the static OnSetGameName action, and Ondata shows the
 * canvas with the default field focused. While enabled, it watches the Tab and arrow keys to move
 * an input index that restarts at zero on each enable.
 */
using UnityEngine;
using TMPro;
using System;

public class CustomizeInputFieldCanvas : MonoBehaviour
{
    public ActiveGame activeGame;
    public static Action<ActiveGame> OnSetGameName;

    [SerializeField]
    private TMP_InputField defoultIp;
    [SerializeField]
    private int CurrentActiveIPIndex;

    private void OnEnable()
    {
        OnSetGameName += SetGameName;
        CurrentActiveIPIndex = 0;
    }
    private void OnDisable()
    {
        OnSetGameName -= SetGameName;
    }

    void SetGameName(ActiveGame activeGame)
    {
        this.activeGame = activeGame;
    }
    public void Ondata()
    {
        GetComponent<Canvas>().enabled = true;
        defoultIp.GetComponent<TMP_InputField>().Select();
        defoultIp.GetComponent<TMP_InputField>().ActivateInputField();
    }
    void SendData()
    {

    }
    private void OnGUI()
    {
        // OnGUI can run several times per frame, so keys are read only on the single repaint pass.
        // The index has no bounds.
        if (Event.current.type != EventType.Repaint)
        {
            return;
        }
        // && binds tighter than ||, so this means Tab without left Shift, or the right arrow. Left
        // Shift with Tab, or the left arrow, steps back instead.
        if(Input.GetKeyDown(KeyCode.Tab) && !Input.GetKey(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            CurrentActiveIPIndex += 1;
        }
        if (Input.GetKeyDown(KeyCode.Tab) && Input.GetKey(KeyCode.LeftShift) ||  Input.GetKeyDown(KeyCode.LeftArrow))
        {
            CurrentActiveIPIndex -= 1;
        }
    }

}
