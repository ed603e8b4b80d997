using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

//control for Result Canvas
public class ResultSheet1 : MonoBehaviour
{
    #region VaiableDeclaration
    public TMP_Text Date_text;                                      //Convertting datetime to text and Binded Through date button[UI].
    #endregion

    #region UnityMethods
    void Start()
    {

    }
    #endregion

    #region ResultCanvasMethods
    /// <summary>
    /// Open ResultCanvas And With respective game method called and Value assigned.
    /// </summary>
    public void Click_Ok()
    {
        transform.GetChild(3).gameObject.SetActive(true);
        // The result list and panel depend on the scene: "FOOT_BALL" uses child 0, any other scene
        // uses child 1.
        if (SceneManager.GetActiveScene().name == "FOOT_BALL")
        {
            transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
            FB_GenerateResultList.obj_GenerateResult.Timer = 2;
            FB_GenerateResultList.obj_GenerateResult.GetRestult();
        }
        else
        {
            transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            FourDigitResultCanvas.M_Obj.Timer = 2;
            FourDigitResultCanvas.M_Obj.ResultOpen();
        }
        //date Text Assigning 
        transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = "RESULT SHEET OF " + gameObject.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<TMP_Text>().text;
    }

    /// <summary>
    /// Closing REsult Canvas and reset with respective text.
    /// </summary>
    public void ResultcnvasClosed()
    {
        GameObject _sebadjObj = gameObject;
        // Result rows are removed only if the result panel was opened.
        if (_sebadjObj.transform.GetChild(3).gameObject.activeSelf == true)
        {
            if (_sebadjObj.transform.GetChild(3).GetChild(0).gameObject.activeSelf == true)
                DestrouChild(_sebadjObj.transform.GetChild(3).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject);                 //Destroying Child Objects
            else
                DestrouChild(_sebadjObj.transform.GetChild(3).GetChild(1).GetChild(1).GetChild(0).GetChild(0).gameObject);

        }
        transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = "RESULT SHEET";
        _sebadjObj.transform.GetChild(3).gameObject.SetActive(false);
        _sebadjObj.transform.GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// Generalized Method For Killing the child GameObjects in Resultsheet.
    /// </summary>
    /// <param name="obj"></param>
    public void DestrouChild(GameObject obj)
    {
        if (transform.GetChild(3).GetChild(0).gameObject.activeSelf == true)
        {
            // The loop stops one short, so the last child stays as it is.
            for (int i = 0; i < obj.transform.childCount - 1; i++)
            {
                Destroy(obj.transform.GetChild(i).gameObject);
            }
        }
        else
        {
            // For the four-digit list the rows are removed by that list's own method.
            FourDigitResultCanvas.M_Obj.DeletChilds();
        }
    }
    #endregion
}
