/*
 * Invoking the static PanelMove action tweens every enabled instance to local X 21 over one
 * second; OnEnable subscribes, OnDisable unsubscribes.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class PanelMoving : MonoBehaviour
{
    public static Action PanelMove;
    private void OnEnable()
    {
        PanelMove += panelONscrren;
    }
    private void OnDisable()
    {
        PanelMove -= panelONscrren;

    }
    void panelONscrren()
    {
        transform.DOLocalMoveX(21, 1);
    }
    void panelOFFscrren()
    {
        transform.DOLocalMoveX(2170, 1.2f);
    }
}
