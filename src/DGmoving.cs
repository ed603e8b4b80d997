/*
 * Moves the attached RectTransform to local Y -702 over half a second in Down, using a DOTween
 * local move, and records its starting position in Start. Down also resets
 * FB_GameManager.keypadcount to 0, so the next field selection raises keyboardup again.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class DGmoving : MonoBehaviour
{
    public static Action keyboardup;
    private RectTransform m_obj ;
    public static DGmoving obj_DGMoving;
    public Vector3 vecpos;

    public GameObject middle;
    // Start is called before the first frame update
    void Start()
    {
        obj_DGMoving = this;
         m_obj = GetComponent<RectTransform>();
        vecpos = m_obj.position;
        
    }

    private void OnEnable()
    {
        keyboardup += Up;
    }
    private void OnDisable()
    {
        keyboardup -= Up;
    }
    public void Up()
    {
    }

    public void Down()
    {
        FB_GameManager.keypadcount = 0;
        m_obj.DOLocalMoveY(-702f, 0.5f);
    }
}
