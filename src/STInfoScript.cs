/*
 * Switches the info window between history, payout and rules panels. Each panel's active state
 * follows its toggle. The history panel also triggers History.m_history.OpenHistory and shows the
 * navigation buttons and text, while the other two panels hide them.
 */
using UnityEngine;
using UnityEngine.UI;

public class STInfoScript : MonoBehaviour
{
	public Toggle toggleHistory;

	public Toggle togglePayout;

	public Toggle toggleGameRules;

	public GameObject ObjHistory;

	public GameObject objPayout;

	public GameObject objGameRules;

	public Button[] m_navigateButtons;

	public Text m_navText;

	private void Start()
	{
		toggleHistory.onValueChanged.AddListener(delegate
		{
			TogglesOnValueChanged();
		});
		togglePayout.onValueChanged.AddListener(delegate
		{
			TogglesOnValueChanged();
		});
		toggleGameRules.onValueChanged.AddListener(delegate
		{
			TogglesOnValueChanged();
		});
	}

	/// <summary>
	/// Runs on every value change of any of the three toggles, so it fires for the toggle turned
	/// off as well as the one turned on.
	/// </summary>
	private void TogglesOnValueChanged()
	{
		ObjHistory.SetActive(toggleHistory.isOn);
		objPayout.SetActive(togglePayout.isOn);
		objGameRules.SetActive(toggleGameRules.isOn);
		if (toggleHistory.isOn)
		{
			// Reloads the history each time the history toggle is on when this runs.
			History.m_history.OpenHistory();
			foreach (Button button in m_navigateButtons)
			{
				button.gameObject.SetActive(value: true);
			}
			m_navText.gameObject.SetActive(value: true);
		}
		else if (togglePayout.isOn)
		{
			foreach (Button button2 in m_navigateButtons)
			{
				button2.gameObject.SetActive(value: false);
			}
			m_navText.gameObject.SetActive(value: false);
		}
		else if (toggleGameRules.isOn)
		{
			foreach (Button button3 in m_navigateButtons)
			{
				button3.gameObject.SetActive(value: false);
			}
			m_navText.gameObject.SetActive(value: false);
		}
	}

	public void CloseInfoWindow()
	{
		Object.Destroy(base.gameObject);
	}
}
