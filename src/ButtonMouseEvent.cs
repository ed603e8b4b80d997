/*
 * Handles pointer input on one bet spot of a roulette table UI: placing, reducing and deleting
 * chip stakes, and filling the shared tooltip fields. Each spot keeps its stake in CurrentBet and
 * its chip GameObject in instance. The running total, the undo stacks and the chip animation lists
 * live in Globals and RouletteMainScript and are shared with every other spot. Start must run
 * first, because it derives tupple, the limits and gameObjectArray from the object's tag and name.
 * Tier-group spots spread every change over member spots, which they find by name. A change on a
 * single spot clears any tier-group stake that includes that spot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One component sits on each clickable spot. The GameObject name lists the covered numbers
/// separated by hyphens, and the tag selects the bet kind, its limits and its payout.
/// </summary>
public class ButtonMouseEvent : MonoBehaviour,IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler {

	/// <summary>
	/// Filled in Start from the name, so "17-20" gives {17, 20]. updateToolTip uses these values as
	/// indices into MouseOverImages, and OnPointerClick passes them to
	/// RouletteManager.roulette_index.
	/// </summary>
	public int[] gameObjectArray;
	/// <summary>
	/// The stake on this spot. Globals.TotalBet only counts amounts placed with StackInsert true,
	/// so member shares of a tier group raise CurrentBet without changing the total.
	/// </summary>
	public int CurrentBet;
	/// <summary>
	/// The count of numbers the spot covers, set from the tag in Start. It selects the payout case
	/// in updateToolTip and goes to roulette_index. TiersGroup spots use 1.
	/// </summary>
	public int tupple;
	/// <summary>
	/// The minimum stake for this spot, backed by temp and set in Start. CheckBetLimit and the
	/// right-click path compare stakes against it.
	/// </summary>
	public float lowerlimit
    {
        get
        {
        	return temp;
        }

       set
        {
        	temp = value;
        }
    }
   
    private float temp;
	/// <summary>
	/// The maximum stake checked in PlaceBet, with PreviousBet added to the current stake.
	/// </summary>
	public float	upperlimit;
	/// <summary>
	/// Found by name in Start. The canvas name depends on the isMobile and isAmericanRoullete
	/// flags.
	/// </summary>
	public GameObject mainGameObject;
	/// <summary>
	/// Copied into each LooseObjs entry when a chip is created for this spot. m_winspeed is copied
	/// into the WinObjs entry in WinInsatnce.
	/// </summary>
	public float m_looseSpeed = 500f;
    public float m_winspeed = 500f;
	/// <summary>
	/// The chip currently drawn for this spot, or null. Every removal path takes it out of
	/// Globals.m_looseObj, Globals.m_winObj and RouletteMainScript.CoinInstances before destroying
	/// it, so those lists do not keep a destroyed object.
	/// </summary>
	public GameObject instance;
	public GameObject m_WinbetObj;
	public AudioClip clip;
	/// <summary>
	/// Overwritten in every spot's Start, so it refers to whichever spot ran Start last.
	/// </summary>
	public static ButtonMouseEvent m_buttonEvent;
	/// <summary>
	/// Both PreviousBetIndex and PreviousBet are set on a left click just before PlaceBet, from
	/// RouletteManager.RouletteBets. PreviousBet is added into the upper-limit check.
	/// </summary>
	public int PreviousBetIndex;
	public int PreviousBet;


	/// <summary>
	/// Maps the tag to tupple and the two limits. A tag not listed here leaves the fields with
	/// whatever values they already hold.
	/// </summary>
	void Start()
	{

		if (gameObject.tag == "Straight-up") { 
			tupple = 1;
			lowerlimit = Globals.MinSingleValue;
			upperlimit = Globals.MaxSingleValue;
		} else if (gameObject.tag == "Split") { 
			tupple = 2; 
			lowerlimit = Globals.MinDoubleValue;
			upperlimit = Globals.MaxDoubleValue;
		} else if (gameObject.tag == "Street") { 
			tupple = 3;
			lowerlimit = Globals.MinTripleValue;
			upperlimit = Globals.MaxTripleValue;
		} else if (gameObject.tag == "Corner") { 
			tupple = 4;
			lowerlimit = Globals.MinQuadrupleValue;
			upperlimit = Globals.MaxQuadrupleValue;
		}else if (gameObject.tag == "Five line") { 
			tupple = 5;
			lowerlimit = Globals.MinQuadrupleValue;
			upperlimit = Globals.MaxQuadrupleValue;
		}else if (gameObject.tag == "Six line") { 
			tupple = 6;
			lowerlimit = Globals.MinHextupleValue;
			upperlimit = Globals.MaxHextupleValue;
		} else if (gameObject.tag == "Dozen") { 
			tupple = 12;
			lowerlimit = Globals.MinDuoDecupleValue;
			upperlimit = Globals.MaxDuoDecupleValue;
		} else if (gameObject.tag == "Outer") { 
			tupple = 18;
			lowerlimit = Globals.MinOctoDecupleValue;
			upperlimit = Globals.MaxOctoDecupleValue;
		}
		else if (gameObject.tag == "TiersGroup") { 
			// A tier group takes tupple 1 and the single-number limits, so updateToolTip goes into
			// case 1 and its TiersGroup branch.
			tupple = 1;
			lowerlimit = Globals.MinSingleValue;
			upperlimit = Globals.MaxSingleValue;
		}

		instance = null;
		// Each hyphen-separated part of the name must parse as an integer, or Convert.ToInt32
		// throws a FormatException here.
		gameObjectArray = GameObjectNameToArray (gameObject);

		// Only the mobile European layout uses CanvasMainUI. The desktop layout and the American
		// layout use CanvasTableUI.
		if(Globals.isMobile && !Globals.isAmericanRoullete){
			mainGameObject = GameObject.Find ("CanvasMainUI");
		}else{
			mainGameObject = GameObject.Find ("CanvasTableUI");
		}
		m_buttonEvent = this;
	}
	bool updatetoolbool = true;
	/// <summary>
	/// Writes the payout, the min and max bet and the ratio text into RouletteMainScript's static
	/// tooltip fields, chosen by tupple. The outer loop repeats the same writes once per covered
	/// number and lights that number's mouse-over image. Example: a Split with CurrentBet 10 sets
	/// toolTipPays to 10 × RDoublePay.
	/// </summary>
	public void updateToolTip()
	{
		for (int i = 0; i < gameObjectArray.Length; i++) {
			RouletteMainScript.toolTipBet = CurrentBet;
			

			switch (tupple) {

			case 1:
				if (gameObject.tag == "TiersGroup") { 
					// The integer expression is evaluated left to right. With CurrentBet 25,
					// divider is 5 and toolTipPays is 25 × RSinglePay × 5 / 25, which is 5 ×
					// RSinglePay: one single-number payout per five-unit share.
					int divider = CurrentBet / 5;

					RouletteMainScript.toolTipPays = CurrentBet * Globals.RSinglePay * divider / CurrentBet;
					if (CurrentBet == 0)
					{
						RouletteMainScript.toolTipPays = 0;
					}
					RouletteMainScript.toolTipMinBet = Globals.MinSingleValue;
					RouletteMainScript.toolTipMaxBet = Globals.MaxSingleValue;
					// The ratio text puts 10 on the left and (pay − 1) × 10 on the right. A pay
					// factor of 3 gives "10:20".
					RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RSinglePay - 1) * 10).ToString();
				} else {
					RouletteMainScript.toolTipPays = CurrentBet * Globals.RSinglePay;
					RouletteMainScript.toolTipMinBet = Globals.MinSingleValue;
					RouletteMainScript.toolTipMaxBet = Globals.MaxSingleValue;
					RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RSinglePay - 1) * 10).ToString();
				} 
				break;
			case 2:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RDoublePay;
				RouletteMainScript.toolTipMinBet = Globals.MinDoubleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxDoubleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RDoublePay - 1) * 10).ToString();
				break;
			case 3:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RTriplePay;
				RouletteMainScript.toolTipMinBet = Globals.MinTripleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxTripleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RTriplePay - 1) * 10).ToString();
				break;
			case 4:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RQuadruplePay;
				RouletteMainScript.toolTipMinBet = Globals.MinQuadrupleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxQuadrupleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RQuadruplePay - 1) * 10).ToString();
				break;
			case 5:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RQuintuple;
				RouletteMainScript.toolTipMinBet = Globals.MinQuadrupleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxQuadrupleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RQuintuple - 1) * 10).ToString();
				break;
			case 6:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RHextuplePay;
				RouletteMainScript.toolTipMinBet = Globals.MinHextupleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxHextupleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RHextuplePay - 1) * 10).ToString();
				break;
			case 12:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.RDuoDecuplePay;
				RouletteMainScript.toolTipMinBet = Globals.MinDuoDecupleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxDuoDecupleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.RDuoDecuplePay - 1) * 10).ToString();
				break;
			case 18:
				RouletteMainScript.toolTipPays = CurrentBet * Globals.ROctoDecuplePay;
				RouletteMainScript.toolTipMinBet = Globals.MinOctoDecupleValue;
				RouletteMainScript.toolTipMaxBet = Globals.MaxOctoDecupleValue;
				RouletteMainScript.toolTipPayoutsRatio = "10:"+((Globals.ROctoDecuplePay - 1) * 10).ToString();
				break;
			// Cases 7 to 11 write nothing, so the tooltip keeps the values left by the last spot
			// that did write.
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				break;
			default:
				break;
			}
			
			// The highlight is shown only on desktop or the American layout. It uses the covered
			// number as the index, so MouseOverImages needs an entry for every number that can
			// appear in a name.
			if (!Globals.isMobile || Globals.isAmericanRoullete) {
				RouletteMainScript.MouseOverImages [gameObjectArray [i]].GetComponent<Image> ().enabled = true;
				if (gameObject.tag == "TiersGroup") { 
					RouletteMainScript.TierMouseOverImages [gameObjectArray [i]].GetComponent<Image> ().enabled = true;
				}
			}

			if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36"
				&& gameObject.name == "6-9-14-17-17-20-31-34-1"
				&& gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
				&& gameObject.name == "0-3-12-15-32-35-26") {
				RouletteMainScript.m_roulMainScript.showTooltip = false;
			}else{
				RouletteMainScript.m_roulMainScript.showTooltip = true;
			}
		}
	}

	/// <summary>
	/// The four fixed composite group names are excluded here, so hovering them leaves the tooltip
	/// alone. Every other spot, including other TiersGroup spots, refreshes it.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
			&& gameObject.name != "6-9-14-17-17-20-31-34-1"
			&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
			&& gameObject.name != "0-3-12-15-32-35-26") {
			updateToolTip ();
		}
	}

	/// <summary>
	/// Clears all highlights, hides the tooltip, and on desktop also empties its text.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{

		if(!Globals.isMobile || Globals.isAmericanRoullete){
			RouletteMainScript.DisableMouseOverImages ();
		}

		RouletteMainScript.m_roulMainScript.showTooltip = false;

		if(!Globals.isMobile || Globals.isAmericanRoullete){
			RouletteMainScript.m_roulMainScript.m_ShowToolTipText.text = "";
		}
	}

	/// <summary>
	/// A left click places a chip, or removes the whole stake when RouletteMainScript.DeleteBetFlag
	/// is set. A right click takes one chip off. Both are ignored while an auto spin is counting
	/// (spin ≠ 0) or while Globals.boolInteractable is false.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		updatetoolbool = true;
		if (eventData.button == PointerEventData.InputButton.Left) {
			if(Globals.isMobile && !Globals.isAmericanRoullete){
				if (RouletteMainScript.m_roulMainScript.m_sideMenu.activeSelf){
					RouletteMainScript.m_roulMainScript.m_sideMenu.SetActive(false);
				}
				// Outside tier zoom, enables LineRendering on the first 157 entries of
				// BetButtonsChilds, so that array needs at least 157 children.
				if (!RouletteMainScript.m_roulMainScript.TierZoomBoolVal) {
					for (int i = 0; i < 157; i++) {
						RouletteMainScript.m_roulMainScript.BetButtonsChilds [i].GetComponent<LineRendering> ().enabled = true;
					}
				}
			}

			if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin != 0) {
				return;
			} else {
				if (Globals.boolInteractable) {
					// Hides the trophy object from the previous result, and on mobile its canvas
					// too, before the table changes.
					if (StopBall.tempObjTrophy != null) {
						StopBall.tempObjTrophy.SetActive (false);
						if(Globals.isMobile && !Globals.isAmericanRoullete){
							StopBall.m_stopBall.M_canvasTrophy.SetActive(false);
						}
					}
					if (!RouletteMainScript.DeleteBetFlag) {
						if (Globals.RouletteStarted) {
							GetComponent<AudioSource> ().PlayOneShot (clip);
						}
						if (RouletteMainScript.ChipSelected > 0) {
							// Gives the amount to add: the selected chip, or lowerlimit when the
							// stake plus the chip would fall below the minimum. For a tier group
							// the value is then replaced by a multiple of the selected chip.
							int ChipSelected = CheckBetLimit ();
							// The multiple is the number of shares the group spreads over. A chip
							// of 10 on the six-name group charges 60, and any generic tier group
							// is charged five times the chip.
							if (gameObject.tag == "TiersGroup") {
								if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
									ChipSelected = RouletteMainScript.ChipSelected * 6;
								} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
									ChipSelected = RouletteMainScript.ChipSelected * 9;
								} else if (gameObject.name == "0-3-12-15-32-35-26") {
									ChipSelected = RouletteMainScript.ChipSelected * 4;
								} else {
									ChipSelected = RouletteMainScript.ChipSelected * 5;
								}
							} 
							Globals.TotalWin = 0;

							// Reads the stake RouletteManager already holds at this spot's index.
							// PlaceBet adds it into the upper-limit check.
							PreviousBetIndex = RouletteManager.roulette_index(tupple, gameObjectArray);
							PreviousBet = RouletteManager.RouletteBets [PreviousBetIndex];

							// The balance must cover the existing total plus this amount. With
							// Balance 100 and TotalBet 95, a chip of 10 is refused with the "Low
							// Points" message.
							if (RouletteMainScript.Balance >= Globals.TotalBet + ChipSelected) {
								if (Globals.UserType == 0) {
									PlaceBet (lowerlimit, upperlimit, ChipSelected);
								}

								// Play, undo, reset and delete are enabled only after a stake
								// exists and no auto spin is running. Play also waits until tier
								// zoom and the auto-spin window are closed.
								if (Globals.TotalBet > 0 && AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0) {
									if (!RouletteMainScript.m_roulMainScript.TierZoomBoolVal && !AutoSpinControler.thisObj.window.activeSelf) {
										RouletteMainScript.m_roulMainScript.objPlay.GetComponent<Button> ().interactable = true;
									}
									RouletteMainScript.m_roulMainScript.m_undo.interactable = true;
									RouletteMainScript.m_roulMainScript.m_reset.interactable = true;
									RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = true;
								}
							}else {
								Globals.Server_Error = "Low Points";
								MessageBox.Show (Globals.Server_Error);
							}
						} else {
							Globals.Server_Error = "Please Select Chip";
							MessageBox.Show (Globals.Server_Error);
						}
					} else {

						if(Globals.isMobile && !Globals.isAmericanRoullete){
							ButtonsoundScript.objButtonsoundScript.OnclickBtnsound ();
						}
						// Delete mode. The tag, the spot and the negated stake are pushed
						// together, so the three undo stacks stay index-aligned with the pushes
						// made in PlaceBet and MinusBet.
						if (CurrentBet > 0) {

							Globals.StackTag.Push (gameObject.tag);
							Globals.stackUndo.Push (this);
							Globals.stackUndoVal.Push (-CurrentBet);
							Globals.TotalBet -= CurrentBet;
                            // Holds the removed stake because CurrentBet is zeroed next, and the
                            // tier-group branch below divides this amount among the members.
                            int CurrentBet2 = CurrentBet;
							CurrentBet = 0;
							for (int s = 0; s < Globals.m_looseObj.Count; s++) {
								if (Globals.m_looseObj [s].LooseObj == instance) {
									Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
								}
							}
							for (int i = 0; i < Globals.m_winObj.Count; i++) {
								if (Globals.m_winObj [i].WinObj == instance) {
									Globals.m_winObj.Remove (Globals.m_winObj [i]);
								}
							}
							RouletteMainScript.CoinInstances.Remove (instance); 
							Destroy (instance);
							// A single spot clears every tier-group stake containing it. Tier
							// buttons are scanned except the last four, and a button matches only
							// when one of its hyphen-separated pieces equals this spot's whole
							// name. The scan is skipped in the ARoulette scene.
							if (gameObject.tag != "TiersGroup") {

								if ("ARoulette" != SceneManager.GetActiveScene ().name) {
									Button[] TierBtn = GameObject.Find ("TiersButtons").GetComponentsInChildren<Button> ();

									for (int j = 0; j < TierBtn.Length - 4; j++) {
										string[] Splittedname = TierBtn [j].name.Split ('-');
										foreach (string n in Splittedname) {
											if (gameObject.name == n) {
												DeleteBet (GameObject.Find (TierBtn [j].name).GetComponent<ButtonMouseEvent> (), 0, false);
											}
										}
									}
								}

								// Each tester array lists the member names of one fixed composite
								// group. Deleting any member clears that group's whole stake
								// through DeleteBet with CheckTableOnTier false.
								string[] tester = { "5-8", "10-11", "13-16", "23-24", "27-30", "33-36" };
								foreach (string n in tester) {
									if (gameObject.name == n) {
										DeleteBet (GameObject.Find ("5-8-10-11-13-16-23-24-27-30-33-36").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
								string[] tester2 = { "6-9", "17-20", "14-17","31-34" ,"1"};
								foreach (string n in tester2) {
									if (gameObject.name == n) {
										DeleteBet (GameObject.Find ("6-9-14-17-17-20-31-34-1").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
								string[] tester3 = { "4-7", "12-15", "18-21", "19-22", "32-35", "0-2-3", "0-2-3", "25-26-28-29", "25-26-28-29" };
								foreach (string n in tester3) {
									if (gameObject.name == n) {
										DeleteBet (GameObject.Find ("0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
								string[] tester4 = { "26", "0-3", "12-15","32-35"};
								foreach (string n in tester4) {
									if (gameObject.name == n) {
										DeleteBet (GameObject.Find ("0-3-12-15-32-35-26").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}

							}

							instance = null;
							// With nothing left on the table, the controls are reset. Last-bet is
							// shown again (except in ARoulette zoom), double-up is hidden, the
							// delete toggle is switched off, and undo, reset, delete and play are
							// disabled.
							if (Globals.TotalBet == 0) {
								
								if ("ARoulette" == SceneManager.GetActiveScene ().name && !Globals.IsZoomArRoulette) {
									RouletteMainScript.m_roulMainScript.m_lastbeButtont.gameObject.SetActive (true);
									RouletteMainScript.m_roulMainScript.m_lastbeButtont.interactable = RouletteMainScript.m_roulMainScript.isLastBetAvailable ();
								} else if ("ARoulette" != SceneManager.GetActiveScene ().name) {
									RouletteMainScript.m_roulMainScript.m_lastbeButtont.gameObject.SetActive (true);
									RouletteMainScript.m_roulMainScript.m_lastbeButtont.interactable = RouletteMainScript.m_roulMainScript.isLastBetAvailable ();
								}
								RouletteMainScript.m_roulMainScript.m_doubleUp.gameObject.SetActive (false);
								RouletteMainScript.m_roulMainScript.m_doubleUp.interactable = false;
								RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
								RouletteMainScript.m_roulMainScript.m_undo.interactable = false;
								RouletteMainScript.m_roulMainScript.m_reset.interactable = false;
								RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = false;
								RouletteMainScript.m_roulMainScript.objPlay.GetComponent<Button> ().interactable = false;
							}

							// Deleting a tier group takes its share off each member. A generic
							// group divides by 5, so a stake of 50 removes 10 from each named
							// member. DeleteBet clears a member whose stake equals the share and
							// lowers one holding more.
							if (gameObject.tag == "TiersGroup") {
								if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
									&& gameObject.name != "6-9-14-17-17-20-31-34-1"
									&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
									&& gameObject.name != "0-3-12-15-32-35-26") {

									foreach (string n in gameObject.name.Split ('-')) {
										DeleteBet (GameObject.Find (n).GetComponent<ButtonMouseEvent> (), CurrentBet2 / 5, true);
									}

								} else {
									if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
										string[] strArr = { "5-8", "10-11", "13-16", "23-24", "27-30", "33-36" };
										foreach (string n in strArr) {
											DeleteBet (GameObject.Find (n).GetComponent<ButtonMouseEvent> (), CurrentBet2 / strArr.Length, true);
										}
									} else if (gameObject.name == "6-9-14-17-17-20-31-34-1") {
										string[] strArr = { "1","6-9", "17-20", "14-17", "31-34" };
										foreach (string n in strArr) {
											DeleteBet (GameObject.Find (n).GetComponent<ButtonMouseEvent> (), CurrentBet2 / strArr.Length, true);
										}
									} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
										// Names listed twice receive two shares. Here the divisor
										// is 9, so a stake of 90 removes 10 per entry, and "0-2-3"
										// loses 20 over its two calls.
										string[] strArr = { "4-7", "12-15", "18-21", "19-22", "32-35", "0-2-3", "0-2-3", "25-26-28-29", "25-26-28-29" };
										foreach (string n in strArr) {
											DeleteBet (GameObject.Find (n).GetComponent<ButtonMouseEvent> (), CurrentBet2 / strArr.Length, true);
										}
									} else if (gameObject.name == "0-3-12-15-32-35-26") {
										string[] strArr = { "26","0-3", "12-15", "32-35"};
										foreach (string n in strArr) {
											DeleteBet (GameObject.Find (n).GetComponent<ButtonMouseEvent> (), CurrentBet2 / strArr.Length, true);
										}
									}
								}
							}
						}
					}
					// Refreshes the tooltip after the click, except on the four composite groups,
					// where the handler returns instead.
					if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
						&& gameObject.name != "6-9-14-17-17-20-31-34-1"
						&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
						&& gameObject.name != "0-3-12-15-32-35-26") {
						updateToolTip ();
					} else {
						return;
					}
				} 
				else {
					return;
				}
			}
		} else if ((eventData.button == PointerEventData.InputButton.Right)) {
			if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin != 0) {
				return;
			} else {
				if (Globals.boolInteractable) {
					if (StopBall.tempObjTrophy != null) {
						StopBall.tempObjTrophy.SetActive (false);
						if(Globals.isMobile && !Globals.isAmericanRoullete){
							StopBall.m_stopBall.M_canvasTrophy.SetActive(false);
						}
					}
					if (!RouletteMainScript.DeleteBetFlag) {
						// Temporarily scales the shared static RouletteMainScript.ChipSelected by
						// the group's multiple. Every later path divides it back before returning.
						// Example: a chip of 10 on the nine-name group becomes 90 and is then
						// restored to 10.
						if (gameObject.tag == "TiersGroup") {
							if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
								RouletteMainScript.ChipSelected *= 6;
							} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
								RouletteMainScript.ChipSelected *= 9;
							} else if (gameObject.name == "0-3-12-15-32-35-26") {
								RouletteMainScript.ChipSelected *= 4;
							} else {
								RouletteMainScript.ChipSelected *= 5;
							}
						} 

						// The stake left after removing one chip must not drop below lowerlimit.
						// With CurrentBet 30, chip 10 and lowerlimit 10, the remainder is 20 and
						// is allowed. With CurrentBet 10 it would be 0, so the limit message is
						// shown and only delete mode can clear the spot.
						int chip = CurrentBet - RouletteMainScript.ChipSelected;
						if (chip >= lowerlimit) {
							if (CurrentBet > lowerlimit) {
								if (Globals.RouletteStarted) {
									GetComponent<AudioSource> ().PlayOneShot (clip);
								}
								// Records the removal on the undo stacks and lowers TotalBet. For
								// tier groups it also spreads the reduction over the members.
								MinusBet (RouletteMainScript.ChipSelected);
								if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
								    && gameObject.name != "6-9-14-17-17-20-31-34-1"
								    && gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
								    && gameObject.name != "0-3-12-15-32-35-26") {
									updateToolTip ();
								}
							} 

							if (gameObject.tag == "TiersGroup") {
								if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
									RouletteMainScript.ChipSelected /= 6;
								} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
									RouletteMainScript.ChipSelected /= 9;
								} else if (gameObject.name == "0-3-12-15-32-35-26") {
									RouletteMainScript.ChipSelected /= 4;
								} else {
									RouletteMainScript.ChipSelected /= 5;
								}
							}

						}else if(chip <= lowerlimit)
						{
							MessageBox.Show("Lower Limit is "+lowerlimit);
							if (gameObject.tag == "TiersGroup") {
								if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
									RouletteMainScript.ChipSelected /= 6;
									return;
								} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
									RouletteMainScript.ChipSelected /= 9;
									return;
								} else if (gameObject.name == "0-3-12-15-32-35-26") {
									RouletteMainScript.ChipSelected /= 4;
									return;
								} else {
									RouletteMainScript.ChipSelected /= 5;
								}

							}
							return;
						}

						// After a single spot is reduced, any tier group holding a chip whose name
						// contains this spot is cleared. The four composite groups are cleared too
						// when this spot is one of their members.
						if (gameObject.tag != "TiersGroup") {
							Button[] TierBtn = GameObject.Find ("TiersButtons").GetComponentsInChildren<Button> ();

							for (int j = 0; j < TierBtn.Length - 4; j++) {
								if (GameObject.Find (TierBtn [j].name).GetComponent<ButtonMouseEvent> ().instance) {
									string[] Splittedname = TierBtn [j].name.Split ('-');
									foreach (string n in Splittedname) {
										if (n == gameObject.name) {
											DeleteBet (GameObject.Find (TierBtn [j].name).GetComponent<ButtonMouseEvent> (), 0, false);
										}
									}
								}
							}
							string[] tester = { "5-8", "10-11", "13-16", "23-24", "27-30", "33-36" };
								foreach (string n in tester) {
									if (n == gameObject.name) {
										DeleteBet (GameObject.Find ("5-8-10-11-13-16-23-24-27-30-33-36").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
							string[] tester2 = { "6-9", "17-20", "14-17","31-34", "1"};
								foreach (string n in tester2) {
									if (n == gameObject.name) {
										DeleteBet (GameObject.Find ("6-9-14-17-17-20-31-34-1").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
							string[] tester3 = { "4-7", "12-15", "18-21", "19-22", "32-35", "0-2-3", "0-2-3", "25-26-28-29", "25-26-28-29" };
								foreach (string n in tester3) {
									if (n == gameObject.name) {
										DeleteBet (GameObject.Find ("0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
							string[] tester4 = { "26", "0-3", "12-15","32-35"};
								foreach (string n in tester4) {
									if (n == gameObject.name) {
										DeleteBet (GameObject.Find ("0-3-12-15-32-35-26").GetComponent<ButtonMouseEvent> (), 0, false);
										break;
									}
								}
								
						}
					} 
				} else {
					return;
				}
				return;
			}
		} else {
			return;
		}
	}


	/// <summary>
	/// With CheckTableOnTier true, Chipcurrentvalue is one member's share. A member whose stake
	/// equals the share is cleared, a larger stake is lowered and redrawn, and a smaller stake is
	/// left as it is. With false, the given spot is cleared completely, and a null spot is skipped.
	/// Neither mode changes TotalBet or the undo stacks.
	/// </summary>
	private void DeleteBet(ButtonMouseEvent buttonMouseEvent, int Chipcurrentvalue ,bool CheckTableOnTier=true){
		if (CheckTableOnTier) {

			if (Chipcurrentvalue == buttonMouseEvent.CurrentBet) {
				buttonMouseEvent.CurrentBet = 0;
				for (int s = 0; s < Globals.m_looseObj.Count; s++) {
					if (Globals.m_looseObj [s].LooseObj == buttonMouseEvent.instance) {
						Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
					}
				}
				for (int i = 0; i < Globals.m_winObj.Count; i++) {
					if (Globals.m_winObj [i].WinObj == buttonMouseEvent.instance) {
						Globals.m_winObj.Remove (Globals.m_winObj [i]);
					}
				}
				RouletteMainScript.CoinInstances.Remove (buttonMouseEvent.instance);
				Destroy (buttonMouseEvent.instance);
				buttonMouseEvent.instance = null;
			} else if (buttonMouseEvent.CurrentBet > Chipcurrentvalue) {
				buttonMouseEvent.CurrentBet -= Chipcurrentvalue;
				GameObject toBeInstanciated = buttonMouseEvent.getGameObjectToBeInstantiated ();

				if (buttonMouseEvent.instance) {
					buttonMouseEvent.instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = toBeInstanciated.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
					buttonMouseEvent.instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (buttonMouseEvent.CurrentBet);
				} else {
					// A member that had no chip object gets a new one. Tier-group chips go under
					// "TierImage" only on the mobile layout, and other chips go under
					// coinInstancesContainer.
					buttonMouseEvent.instance = buttonMouseEvent.Instantiation (buttonMouseEvent.getGameObjectToBeInstantiated ());

					if(buttonMouseEvent.instance){
						if (buttonMouseEvent.tag == "TiersGroup") {
							if (Globals.isMobile && !Globals.isAmericanRoullete) {
								buttonMouseEvent.instance.transform.SetParent (GameObject.Find ("TierImage").transform, false);
							} 
						}else {
							
							if(Globals.isMobile && !Globals.isAmericanRoullete){
								buttonMouseEvent.instance.transform.SetParent (RouletteMainScript.coinInstancesContainer.transform, false);
							}else{
								buttonMouseEvent.instance.transform.SetParent (RouletteMainScript.coinInstancesContainer.transform);
							}
						}
						buttonMouseEvent.instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = toBeInstanciated.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
						buttonMouseEvent.instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (buttonMouseEvent.CurrentBet);
						Globals.LooseObjs looseObj;
                        looseObj.m_sped = buttonMouseEvent.m_looseSpeed;
						looseObj.LooseObj = buttonMouseEvent.instance;
						Globals.m_looseObj.Add (looseObj);
					}
				}
			} 
		} else {

			if (buttonMouseEvent != null) {
				buttonMouseEvent.CurrentBet = 0;
				for (int s = 0; s < Globals.m_looseObj.Count; s++) {
					if (Globals.m_looseObj [s].LooseObj == buttonMouseEvent.instance) {
						Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
					}
				}
				for (int i = 0; i < Globals.m_winObj.Count; i++) {
					if (Globals.m_winObj [i].WinObj == buttonMouseEvent.instance) {
						Globals.m_winObj.Remove (Globals.m_winObj [i]);
					}
				}
				RouletteMainScript.CoinInstances.Remove (buttonMouseEvent.instance);
				Destroy (buttonMouseEvent.instance);
				buttonMouseEvent.instance = null;
			}
		}
	}

	/// <summary>
	/// When the stake plus the selected chip would be below lowerlimit, shows the limit and returns
	/// lowerlimit truncated to an int. With lowerlimit 20, CurrentBet 0 and a chip of 5, it returns
	/// 20, so the first click places the minimum.
	/// </summary>
	public int CheckBetLimit()
	{
		int Chip = RouletteMainScript.ChipSelected;
		if (CurrentBet + RouletteMainScript.ChipSelected < lowerlimit) {
			MessageBox.Show ("Lower Limit is " + lowerlimit);
			int val = (int)lowerlimit; 
			return val;
		}
		return Chip;

	}

	/// <summary>
	/// ChipBool true records the removal for undo and in TotalBet. Member shares use false. If the
	/// stake is smaller than the amount, this spot is left unchanged, but a tier group still
	/// spreads the reduction to its members.
	/// </summary>
	void MinusBet(int ChipSelectedNew,bool ChipBool = true)
	{

		if (CurrentBet >= ChipSelectedNew) {
			if (ChipBool) {
				Globals.StackTag.Push (gameObject.tag);
				Globals.stackUndo.Push (this);
				Globals.stackUndoVal.Push (-ChipSelectedNew);
				Globals.TotalBet -= ChipSelectedNew;
			}
			CurrentBet -= ChipSelectedNew;
			GameObject toBeInstanciated = getGameObjectToBeInstantiated ();

			// A stake that reaches zero has its chip removed from both animation lists and from
			// CoinInstances, and then destroyed.
			if (CurrentBet == 0) { 
				for (int s = 0; s < Globals.m_looseObj.Count; s++) {
					if (Globals.m_looseObj [s].LooseObj == instance) {
						Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
					}
				}
				for (int i = 0; i < Globals.m_winObj.Count; i++) {
					if (Globals.m_winObj [i].WinObj == instance) {
						Globals.m_winObj.Remove (Globals.m_winObj [i]);
					}
				}
				RouletteMainScript.CoinInstances.Remove (instance);
				Destroy (instance);
				instance = null;
			}


			// A positive remainder either creates a chip, if none exists, or swaps the sprite and
			// label on the existing one to match the new amount.
			if ( CurrentBet > 0) {
				if (instance == null) {
					instance = Instantiation (toBeInstanciated);

					if (!Globals.isMobile || Globals.isAmericanRoullete) {
						instance.transform.SetParent(RouletteMainScript.coinInstancesContainer.transform);
					} else {
						instance.transform.SetParent(RouletteMainScript.coinInstancesContainer.transform,false);
					}
					instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (CurrentBet);
					Globals.LooseObjs looseObj;
                    looseObj.m_sped = m_looseSpeed;
					looseObj.LooseObj = instance;
					Globals.m_looseObj.Add (looseObj);
					RouletteMainScript.CoinInstances.Add (instance);
				} else {
					instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = toBeInstanciated.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
					instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (CurrentBet);
				}
		
				RouletteMainScript.m_roulMainScript.m_undo.interactable = true;
			}

			// The same control reset as in delete mode, applied when this removal empties the
			// table.
			if (Globals.TotalBet == 0) {
				RouletteMainScript.m_roulMainScript.m_lastbeButtont.gameObject.SetActive(true);
				RouletteMainScript.m_roulMainScript.m_doubleUp.gameObject.SetActive(false);
				RouletteMainScript.m_roulMainScript.m_doubleUp.interactable = false;
				RouletteMainScript.m_roulMainScript.m_lastbeButtont.interactable = RouletteMainScript.m_roulMainScript.isLastBetAvailable ();		
				RouletteMainScript.m_roulMainScript.deleteBetToggle.isOn = false;
				RouletteMainScript.m_roulMainScript.m_reset.interactable = false;
				RouletteMainScript.m_roulMainScript.deleteBetToggle.interactable = false;
				RouletteMainScript.m_roulMainScript.objPlay.GetComponent<Button> ().interactable = false;
			} 
		} 

		// Spreads the reduction over the members. Generic groups divide by 5, and the composite
		// groups divide by 6, 5, 9 and 4. A right-click of 10 on the nine-name group calls
		// MinusBet(90), and each of the nine entries then loses 10.
		if (gameObject.tag == "TiersGroup") {
			if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
				&& gameObject.name != "6-9-14-17-17-20-31-34-1"
				&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
				&& gameObject.name != "0-3-12-15-32-35-26") {
				
				foreach (string name in gameObject.name.Split('-')){
					GameObject.Find (name).GetComponent<ButtonMouseEvent> ().MinusBet (ChipSelectedNew/5 ,false);
				}
				
			} else {
				if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
					string[] strArr ={"5-8","10-11","13-16","23-24","27-30","33-36"};
					foreach (string name in strArr){
						GameObject.Find (name).GetComponent<ButtonMouseEvent> ().MinusBet (ChipSelectedNew/6 ,false);
					}
				} else if (gameObject.name == "6-9-14-17-17-20-31-34-1") {
					string[] strArr ={"1","6-9","17-20","14-17","31-34"};
					foreach (string name in strArr){
						GameObject.Find (name).GetComponent<ButtonMouseEvent> ().MinusBet (ChipSelectedNew/5 ,false);
					}
				} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
					string[] strArr ={"4-7","12-15","18-21","19-22","32-35","0-2-3","0-2-3","25-26-28-29","25-26-28-29"};
					foreach (string name in strArr){
						GameObject.Find (name).GetComponent<ButtonMouseEvent> ().MinusBet (ChipSelectedNew/9 ,false);
					}
				} else if (gameObject.name == "0-3-12-15-32-35-26") {
					string[] strArr ={"26","0-3","12-15","32-35"};
					foreach (string name in strArr){
						GameObject.Find (name).GetComponent<ButtonMouseEvent> ().MinusBet (ChipSelectedNew/4 ,false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds chip to this spot if the stake plus chip (for a tier group, the selected chip) plus
	/// PreviousBet stays within upperLimit. StackInsert false marks a member share: it is neither recorded for undo nor
	/// counted in TotalBet.
	/// </summary>
	public void PlaceBet(float lowerLimit, float upperLimit, int chip, bool StackInsert = true)
	{
		// The check uses chip, the amount the stake actually grows by; a tier group checks the single
		// chip, as each member it spreads to checks its own share.
		if(CurrentBet + (gameObject.tag == "TiersGroup" ? RouletteMainScript.ChipSelected : chip)+PreviousBet <= upperLimit)
		{
			// Stores the amount and the spot of the last placement in RouletteMainScript statics
			// before the stake changes.
			RouletteMainScript.recordedChipValue = chip;
			RouletteMainScript.recordedBetButton = this;

			// Member shares pass false, so only the group's full amount reaches TotalBet and the
			// undo stacks.
			if (StackInsert) {
				Globals.StackTag.Push (gameObject.tag);
				Globals.stackUndo.Push (this);
				Globals.stackUndoVal.Push (chip);
				Globals.TotalBet += chip;
			}

			CurrentBet += chip;

			if (CurrentBet > 0) {
				GameObject toBeInstanciated = getGameObjectToBeInstantiated ();
				if (instance == null) {
					instance = Instantiation (toBeInstanciated);

					// Tier-group chips are parented under "TierImage" with local placement on both
					// layouts. Other spots use coinInstancesContainer: desktop keeps the world
					// position and resets the scale to 1, and mobile uses local placement.
					if (gameObject.tag == "TiersGroup") {

						Debug.Log ("TiersGroup enter");

						if (!Globals.isMobile || Globals.isAmericanRoullete) {
							instance.transform.SetParent (GameObject.Find ("TierImage").transform, false);
						} else if (Globals.isMobile && !Globals.isAmericanRoullete) {
							instance.transform.SetParent (GameObject.Find ("TierImage").transform, false);
						}
					} else if (!Globals.isMobile || Globals.isAmericanRoullete) {
						instance.transform.SetParent (RouletteMainScript.coinInstancesContainer.transform);
						instance.transform.localScale = new Vector3 (1f, 1f, 1f);
					} else if (Globals.isMobile && !Globals.isAmericanRoullete) {
						instance.transform.SetParent (RouletteMainScript.coinInstancesContainer.transform, false);
					}
					instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (CurrentBet);
					// A new chip is registered in Globals.m_looseObj with this spot's speed and
					// added to CoinInstances. The removal paths take it out of the same lists.
					Globals.LooseObjs looseObj;
                    looseObj.m_sped = m_looseSpeed;
					looseObj.LooseObj = instance;
					Globals.m_looseObj.Add (looseObj);
					RouletteMainScript.CoinInstances.Add (instance);
				} else {
					instance.transform.Find ("ChipImage").GetComponent<Image> ().sprite = toBeInstanciated.transform.Find ("ChipImage").GetComponent<Image> ().sprite;
					instance.transform.GetComponentInChildren<Text> ().text = Globals.GetCoinAmount (CurrentBet);
				}
				// Each member receives the single selected chip with StackInsert false. A chip of
				// 10 on the six-name group adds 60 to the group and to TotalBet, and 10 to each
				// member. Members are checked against the limits passed here.
				if (gameObject.tag == "TiersGroup") {
					if (gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
						&& gameObject.name != "6-9-14-17-17-20-31-34-1"
						&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
						&& gameObject.name != "0-3-12-15-32-35-26") {
						Debug.Log (RouletteMainScript.ChipSelected);
						foreach (string name in gameObject.name.Split('-')){
							GameObject.Find (name).GetComponent<ButtonMouseEvent> ().PlaceBet (lowerlimit, upperlimit, RouletteMainScript.ChipSelected, false);
						}

					} else {
						if (gameObject.name == "5-8-10-11-13-16-23-24-27-30-33-36") {
							string[] strArr ={"5-8","10-11","13-16","23-24","27-30","33-36"};
							foreach (string name in strArr){
								GameObject.Find (name).GetComponent<ButtonMouseEvent> ().PlaceBet (lowerlimit, upperlimit, RouletteMainScript.ChipSelected, false);
							}
						} else if (gameObject.name == "6-9-14-17-17-20-31-34-1") {
							string[] strArr ={"1","6-9","17-20","14-17","31-34"};
							foreach (string name in strArr){
								GameObject.Find (name).GetComponent<ButtonMouseEvent> ().PlaceBet (lowerlimit, upperlimit, RouletteMainScript.ChipSelected, false);
							}
						} else if (gameObject.name == "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35") {
							string[] strArr ={"4-7","12-15","18-21","19-22","32-35","0-2-3","0-2-3","25-26-28-29","25-26-28-29"};
							foreach (string name in strArr){
								GameObject.Find (name).GetComponent<ButtonMouseEvent> ().PlaceBet (lowerlimit, upperlimit, RouletteMainScript.ChipSelected, false);
							}
						} else if (gameObject.name == "0-3-12-15-32-35-26") {
							string[] strArr ={"26","0-3","12-15","32-35"};
							foreach (string name in strArr){
								GameObject.Find (name).GetComponent<ButtonMouseEvent> ().PlaceBet (lowerlimit, upperlimit, RouletteMainScript.ChipSelected, false);
							}
						}
					}
				}
			} 

		}else{
			// The stake plus the chip plus PreviousBet would pass upperLimit, so nothing changes
			// and the limit is shown.
			Globals.Server_Error = "Your Upper Limt is "+upperLimit;
			MessageBox.Show (Globals.Server_Error);
		}
	}

	/// <summary>
	/// Splits the name on '-' and parses each part, so "0-2-3" gives {0, 2, 3}. An empty name gives
	/// an empty array.
	/// </summary>
	public int[] GameObjectNameToArray(GameObject currentGameObject) {
		int[] toBeReturned;
		List<int> toBeConverted = new List<int>();
		String name = currentGameObject.name;
		if (name != "") {
			toBeConverted = name.Split ('-').Select (n => Convert.ToInt32 (n)).ToList ();
		}
		toBeReturned = new int[toBeConverted.Count];
		for(int i=0; i < toBeConverted.Count; i++) {
			toBeReturned[i] = toBeConverted [i];
		}
		return toBeReturned;
	}


	/// <summary>
	/// Picks the chip prefab from the largest listed denomination that divides the stake evenly. A
	/// stake of 150 fails the 100 test and passes the 50 test, giving chips[4]. A stake of 35 gives
	/// chips[2], and 7 gives chips[0]. Zero or a negative stake gives null.
	/// RouletteMainScript.chips needs at least ten entries.
	/// </summary>
	public GameObject getGameObjectToBeInstantiated() { 
		if (CurrentBet > 0) {
			if (CurrentBet % 5000 == 0)
				return RouletteMainScript.chips [9];
			else if (CurrentBet % 2000 == 0)
				return RouletteMainScript.chips [8];
			else if (CurrentBet % 1000 == 0)
				return RouletteMainScript.chips [7];
			else if (CurrentBet % 500 == 0)
				return RouletteMainScript.chips [6];
			else if (CurrentBet % 100 == 0)
				return RouletteMainScript.chips [5];
			else if (CurrentBet % 50 == 0)
				return RouletteMainScript.chips [4];
			else if (CurrentBet % 10 == 0)
				return RouletteMainScript.chips [3];
			else if (CurrentBet % 5 == 0)
				return RouletteMainScript.chips [2];
			else if (CurrentBet % 2 == 0)
				return RouletteMainScript.chips [1];
			else if (CurrentBet % 1 == 0)
				return RouletteMainScript.chips [0];
		} 
		return null;
	}

	/// <summary>
	/// Destroys the spot's current chip first through DestroyAllAt, which does not null instance,
	/// so callers assign the result straight back to instance. It returns null when no prefab is
	/// given. The copy is placed at the world position on desktop and at the local position on
	/// mobile.
	/// </summary>
	public GameObject Instantiation(GameObject toBeInstanciated)
	{
		DestroyAllAt ();
		if (toBeInstanciated != null) {

			GameObject temp;
			if (!Globals.isMobile || Globals.isAmericanRoullete) {
				temp = Instantiate (toBeInstanciated, gameObject.transform.position, Quaternion.identity) as GameObject;
			} 
			else {
				temp = Instantiate (toBeInstanciated, gameObject.transform.localPosition, Quaternion.identity) as GameObject;
			} 

			// Tier-group chips are scaled to half size on mobile, to full size in desktop tier
			// zoom, and otherwise to (.35, .29, .35). They are tagged TiersGroup so WinInsatnce
			// can parent them separately.
			if (gameObject.tag == "TiersGroup") {
				if (Globals.isMobile && !Globals.isAmericanRoullete) {
					temp.GetComponent<RectTransform> ().localScale = new Vector3 (.5f, .5f, .5f);
				} else {
					if (RouletteMainScript.m_roulMainScript.TierZoomBoolVal) {
						temp.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
					} else {
						temp.GetComponent<RectTransform> ().localScale = new Vector3 (.35f, .29f, .35f);
					}
				}
				temp.tag = "TiersGroup";
			} else {
				temp.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			}

			return temp;
		} else {
			return null;
		}
	}


	/// <summary>
	/// Moves the existing chip into the win containers on desktop, using TierImageDesktop for chips
	/// tagged TiersGroup, and sets z to 1. It then activates the first child image, adds an
	/// m_winObj entry and removes the first matching m_looseObj entry. instance must not be null
	/// here.
	/// </summary>
	public GameObject WinInsatnce(){
		if (!Globals.isMobile || Globals.isAmericanRoullete) {
			if (instance.tag == "TiersGroup") {
				instance.transform.SetParent (GameObject.Find ("TierImageDesktop").transform);
			} else {
				instance.transform.SetParent (RouletteMainScript.m_roulMainScript.WinCoinInstancesContainer.transform );
			}
		}
		if (!Globals.isMobile || Globals.isAmericanRoullete) {

			if (!Globals.isMobile || Globals.isAmericanRoullete) {
				instance.transform.position = new Vector3 (instance.transform.position.x, instance.transform.position.y, 1f);
			} else {
				instance.transform.position = new Vector3 (instance.transform.position.x, instance.transform.position.y, instance.transform.position.z);
			}
		}
		instance.transform.GetChild (0).GetComponent<Image> ().gameObject.SetActive (true);
		Globals.WinObjs winObj;
        winObj.m_sped = m_winspeed;
		winObj.WinObj = instance;
		Globals.m_winObj.Add(winObj);
		for (int s = 0; s < Globals.m_looseObj.Count; s++) {
			if (Globals.m_looseObj [s].LooseObj == instance) {
				Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
                break;
			}
		}
		return instance;
	}

	/// <summary>
	/// Removes the first matching entry from each animation list and from CoinInstances, then
	/// destroys the chip. The instance field is left pointing at the destroyed object.
	/// </summary>
	public void DestroyAllAt()
	{
		for (int s = 0; s < Globals.m_looseObj.Count; s++) {
			if (Globals.m_looseObj [s].LooseObj == instance) {
				Globals.m_looseObj.Remove (Globals.m_looseObj [s]);
                break;
			}
		}
		for (int i = 0; i < Globals.m_winObj.Count; i++) {
			if (Globals.m_winObj [i].WinObj == instance) {
				Globals.m_winObj.Remove (Globals.m_winObj [i]);
                break;
			}
		}
		RouletteMainScript.CoinInstances.Remove (instance);
		Destroy (instance);
	}

	/// <summary>
	/// Returns the tag that Start maps to the given tupple. Any other value, including tier groups,
	/// gives null.
	/// </summary>
	public static string getTag(int tupple) {
		switch (tupple) {
		case 1: return "Straight-up";
		case 2 : return "Split";
		case 3 : return "Street";
		case 4 : return "Corner";
		case 5 : return "Five line";
		case 6 : return "Six line";
		case 12 : return "Dozen";
		case 18 : return "Outer";
		default: return null;
		}
	}

	/// <summary>
	/// On release, mobile hides the tooltip and desktop or the American layout empties its text.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		if(Globals.isMobile && !Globals.isAmericanRoullete){
			RouletteMainScript.m_roulMainScript.showTooltip = false;
		}

		if(!Globals.isMobile || Globals.isAmericanRoullete){
			RouletteMainScript.m_roulMainScript.m_ShowToolTipText.text = "";
		}
	}

	/// <summary>
	/// On mobile, a press shows the tooltip only for TiersGroup spots other than the four composite
	/// groups, and hides it for every other spot.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if (Globals.isMobile && !Globals.isAmericanRoullete) {
			if(gameObject.name != "5-8-10-11-13-16-23-24-27-30-33-36"
				&& gameObject.name != "6-9-14-17-17-20-31-34-1"
				&& gameObject.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35"
				&& gameObject.name != "0-3-12-15-32-35-26" && gameObject.tag == "TiersGroup"){
				RouletteMainScript.m_roulMainScript.showTooltip = true;
			}else{
				RouletteMainScript.m_roulMainScript.showTooltip = false;
			}
		}
	}
}
