/*
 * Labels the table on Awake: each placeholder gets a letter plus the two-digit index, starting at
 * 'A' (character 65) and moving to the next letter every ten fields, so index 0 reads A00, index
 * 10 reads B10 and index 23 reads C23.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SDoubleTableUpdated : MonoBehaviour
{
    private int _CHAR;
    public TMP_InputField[] TableFeilds;
    private void Awake()
    {
        _CHAR = 65;
        UpdateNumbers();
    }
    void Start()
    {
        
    }


    public void UpdateNumbers()
    {
      
        for (int i = 0; i < TableFeilds.Length;i++)
        {
            // The i != 0 guard keeps the first ten fields on 'A'.
            if(i % 10 == 0 && i!= 0)
            {
                _CHAR+= 1;
            }
            TableFeilds[i].placeholder.GetComponent<TMP_Text>().text = Convert.ToChar(_CHAR).ToString() + i.ToString("00");
            TableFeilds[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().color = new Color(0,0,0,150);
        }
    }

}
