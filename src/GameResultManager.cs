/*
 * Hides the result panel on Awake and wires an open button and a close button to it in Start.
 * Closing only deactivates the panel. Because Awake runs before Start, the panel is already hidden
 * before either button has a listener.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Velvero;
public class GameResultManager : MonoBehaviour
{

    [SerializeField] private Button OpenResultPanelBtn;
    [SerializeField] private Button CloseResultPanelBtn;
    [SerializeField] private GameObject ResultPanel;
    [SerializeField] private DynamicScrollView dynamicScrollView;
    [SerializeField] private Transform Container;

    private Canvas _canvas;
    void Awake()
    {
        _canvas = GetComponent<Canvas>();
        ResultPanel.SetActive(false);

    }

    void Start()
    {
        OpenResultPanelBtn.onClick.AddListener(OpenCanvas);
        CloseResultPanelBtn.onClick.AddListener(CloseCanvas);
    }

    void CloseCanvas()
    {
        ResultPanel.SetActive(false);
    }

    void OpenCanvas()
    {
    }

    void ClosePopup()
    {

    }

    /// <summary>
    /// The loop starts at index 1, so the child at index 0 is never destroyed. With fewer than one
    /// child the method returns at once.
    /// </summary>
    void DeleteChilds()
    {
        if (Container.childCount < 1) return;
        for (int i = 1; i < Container.childCount; i++)
        {
            DestroyImmediate(Container.GetChild(i).gameObject);
        }
    }
}
