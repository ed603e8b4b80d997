using UnityEngine;

/// <summary>
/// Keno payout window: one SchemeRowScript row per count of matching balls.
/// </summary>
public class SchemeTableScript : MonoBehaviour
{
    public GameObject tableRow;     // Row prefab holding a SchemeRowScript

    private static SchemeTableScript tableScript;
    private static Transform content;

    // Awake, not Start: KenoMainScript.Start fills the table and then hides its window.
    private void Awake()
    {
        tableScript = this;
        content = transform.Find("Viewport").Find("Content");
    }

    // Adds the row for matchingBalls with one payout cell per count of picked numbers.
    public static void AddRow(int matchingBalls, int[] cells)
    {
        GameObject obj = Instantiate(tableScript.tableRow);
        obj.transform.SetParent(content, false);
        obj.GetComponent<SchemeRowScript>().UpdateRow(matchingBalls, cells);
    }
}
