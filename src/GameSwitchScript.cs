/*
 * Runs four tabs in a ToggleGroup, each tied to its own canvas. Start stores the static instance
 * and hooks every toggle to TogglesOnValueChanged. When a toggle turns on, its object name picks
 * the global play scheme, its canvas is shown and its label turns black. When a toggle turns off,
 * its canvas is hidden only if its label was black, and the label turns gray. The label colour is
 * therefore the only record of which tab was last active.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ToggleGroup))]
public class GameSwitchScript : MonoBehaviour
{
    public Toggle toggleAkda;
    public Toggle toggleSP;
    public Toggle toggleDP;
    public Toggle toggleTriple;

    public Canvas objAkda;
    public Canvas objSP;
    public Canvas objDP;
    public Canvas objTriple;
    
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run, and the last instance
    /// to start holds it.
    /// </summary>
    public static GameSwitchScript obj;
    // Start is called before the first frame update
    void Start()
    {
        obj = this;
      
        toggleAkda.onValueChanged.AddListener((bool value) =>
        {
            TogglesOnValueChanged(objAkda, toggleAkda);
        });

        toggleSP.onValueChanged.AddListener((bool value) =>
        {
            TogglesOnValueChanged(objSP, toggleSP);
        });

        toggleDP.onValueChanged.AddListener((bool value) =>
        {
            TogglesOnValueChanged(objDP, toggleDP);
        });

        toggleTriple.onValueChanged.AddListener((bool value) =>
        {
            TogglesOnValueChanged(objTriple, toggleTriple);
        });


    }
    /// <summary>
    /// Called for both directions of a change. In a ToggleGroup the old toggle's off event and the
    /// new toggle's on event usually both arrive, so each call handles one side only.
    /// </summary>
    void TogglesOnValueChanged(Canvas tabContent, Toggle toggle)
    {
        if (toggle.isOn)
        {
            MatkaMainScript.playScheme = GetPlayScheme(toggle.name);
            tabContent.enabled = true;
            if (!Globals.isMobile)
            {
                toggle.transform.GetComponentInChildren<Text>().color = Color.black;
            }
            else
            {
                // The mobile layout draws the label as an Image on a child named "Label" rather
                // than a Text, so a different lookup is used there.
                toggle.transform.Find("Label").GetComponent<Image>().color = Color.black;
            }
        }

        else
        {
            if (!Globals.isMobile)
            {
                // A black label marks the tab that was on, so only that tab hides its canvas. Gray
                // labels skip the hide step.
                if (toggle.transform.GetComponentInChildren<Text>().color == Color.black)
                {
                    tabContent.enabled = false;
                }
                toggle.transform.GetComponentInChildren<Text>().color = Color.gray;
            }
            else
            {
                if (toggle.transform.Find("Label").GetComponent<Image>().color == Color.black)
                {
                    tabContent.enabled = false;
                }
                toggle.transform.Find("Label").GetComponent<Image>().color = Color.gray;
            }
        }
    }

    /// <summary>
    /// Matches the toggle's GameObject name. A name that isn't listed returns the current scheme,
    /// so the scheme stays as it is.
    /// </summary>
    static PlayScheme GetPlayScheme(string tabName)
    {
        switch (tabName)
        {
            case "AkdaToggle":
                return PlayScheme.Akda;
            case "SPToggle":
                return PlayScheme.SP;
            case "DPToggle":
                return PlayScheme.DP;
            case "TripleToggle":
                return PlayScheme.Triple;

            default:
                 return MatkaMainScript.playScheme;
        }
    }

}
