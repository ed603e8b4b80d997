/*
 * Finds a popup's two input fields and two buttons by child index and hides the popup at start. On
 * OK, it turns a team count and an amount into a lucky pick, broadcasts it through Globals, then
 * clears and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LuckPickPanel : MonoBehaviour
{
	TMP_InputField NoIP, AmtIP;
	GameObject Panel;
	Button CloseBtn, OKBtn;
	// Start is called before the first frame update
	void Start()
    {
		Panel = transform.GetChild(0).gameObject;

		AmtIP = Panel.transform.GetChild(0).GetChild(1).GetComponent<TMP_InputField>();
		AmtIP.characterLimit = 3;
		NoIP = Panel.transform.GetChild(0).GetChild(0).GetComponent<TMP_InputField>();

		CloseBtn = Panel.transform.GetChild(0).GetChild(2).GetComponent<Button>();
		OKBtn = Panel.transform.GetChild(0).GetChild(3).GetComponent<Button>();

		CloseBtn.onClick.AddListener(closePanel);
		OKBtn.onClick.AddListener(OK);
		closePanel();
	}

	public void closePanel()
	{
		NoIP.text = "";
		AmtIP.text = "";
		Panel.SetActive(false);
	}

	public void OK()
	{
		// Empty text counts as zero, which the check below rejects; non-numeric text makes
		// int.Parse throw.
		int NoofTeams = NoIP.text==""?0:int.Parse(NoIP.text);
		int Amt = AmtIP.text == ""?0:int.Parse(AmtIP.text);

		if (NoofTeams == 0 || Amt == 0)
		{
			MessageBox.Show("Please Fill the InputFields");
			return;
		}

		var Generatedchar = Globals.LuckyPick(NoofTeams, Amt);
		
		Globals.GetLuckyPick.Invoke(Generatedchar,Amt);
		
		closePanel();
	}
}
