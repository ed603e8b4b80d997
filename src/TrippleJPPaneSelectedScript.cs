/*
 * Switches the grid to another hundred numbers: a left click on a pane toggle sets the shared
 * paneSelected offset from the toggle's name, then every grid button redraws so its label and
 * stake show the new number.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TrippleJPPaneSelectedScript : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		// The flag is raised on every press, even when the table is not interactable.
		TrippleJPPaneSelectedScript.m_tripplepaneltoggle = true;
		if (!Globals.boolInteractable)
		{
			return;
		}
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			string name;
			// Toggle0 to Toggle9 map to 0 to 900 in hundreds; e.g. Toggle3 gives 300, so the
			// button named 42 then shows 342. An unmatched name keeps the offset, but the redraw
			// still runs.
			if ((name = base.gameObject.name) != null)
			{
				if (!(name == "Toggle0"))
				{
					if (!(name == "Toggle1"))
					{
						if (!(name == "Toggle2"))
						{
							if (!(name == "Toggle3"))
							{
								if (!(name == "Toggle4"))
								{
									if (!(name == "Toggle5"))
									{
										if (!(name == "Toggle6"))
										{
											if (!(name == "Toggle7"))
											{
												if (!(name == "Toggle8"))
												{
													if (name == "Toggle9")
													{
														TrippleJPBetButtonScript.paneSelected = 900;
													}
												}
												else
												{
													TrippleJPBetButtonScript.paneSelected = 800;
												}
											}
											else
											{
												TrippleJPBetButtonScript.paneSelected = 700;
											}
										}
										else
										{
											TrippleJPBetButtonScript.paneSelected = 600;
										}
									}
									else
									{
										TrippleJPBetButtonScript.paneSelected = 500;
									}
								}
								else
								{
									TrippleJPBetButtonScript.paneSelected = 400;
								}
							}
							else
							{
								TrippleJPBetButtonScript.paneSelected = 300;
							}
						}
						else
						{
							TrippleJPBetButtonScript.paneSelected = 200;
						}
					}
					else
					{
						TrippleJPBetButtonScript.paneSelected = 100;
					}
				}
				else
				{
					TrippleJPBetButtonScript.paneSelected = 0;
				}
			}
			// Clearing the flag lets GUIUpdate rewrite the PLAY total.
			TrippleJPOnToggleClickScript.togleClick = false;
			for (int i = 0; i < TrippleJPMainScript.trippleBetButtons.Length; i++)
			{
				TrippleJPMainScript.trippleBetButtons[i].GetComponent<TrippleJPBetButtonScript>().GUIUpdate();
			}
		}
	}

	public static bool m_tripplepaneltoggle;
}
