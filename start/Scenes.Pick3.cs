// Scene of Pick-3 ("PICKTHREE", lt_type 4 on FB_GameManager): the 10x100 grid (FB_Table, one page of 100 cells per
// series: hundreds digit), row fills (Fb_Row_Table), series toggles (single 0-9, multi 0-9, All), bet-type tabs
// STR/BOX/FP/BP/SP (FB_SwtichGameToggle, children "0".."4"), the customised entry canvas (CustomizeGameHolder, rows of
// number + stake), the slide-in keypad (CustomKeyboard, DGmoving, Buttonscript keys), the lucky pick panel
// (LuckPickPanel) and the shared result/report/reprint screens. Inspector-wired listeners are set here.
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>A bet field whose label (child 0/1) is its placeholder, as FB_Table writes the cell number there.</summary>
    static TMP_InputField LabelledField(string path)
    {
        var f = Add<TMP_InputField>(path);
        f.placeholder.transform.SetSiblingIndex(1);
        return f;
    }

    /// <summary>The lucky pick panel (LuckPickPanel on "LuckyPick"): child 0 "Panel" (what the game's button shows), whose
    /// child 0 holds count, amount, close, OK.</summary>
    static GameObject LuckyPickScreen()
    {
        Add<TMP_InputField>("LuckyPick/Panel/Box/No");
        Add<TMP_InputField>("LuckyPick/Panel/Box/Amt");
        Add<Button>("LuckyPick/Panel/Box/Close");
        Add<Button>("LuckyPick/Panel/Box/OK");
        Add<LuckPickPanel>("LuckyPick");
        return Host.Find("LuckyPick/Panel");
    }

    /// <summary>The advance draw canvas of AdvanceDraw (Badge): a template draw toggle (child 1 its time) under the list,
    /// OK and Cancel. The toggles' inspector listener passes the toggle itself, which a clone's copy must also do: here it
    /// passes the toggle whose state no longer matches the selection.</summary>
    static void AdvanceDrawScreen()
    {
        var adv = Host.Find("AdvanceDraw").GetComponent<AdvanceDraw>();
        adv.M_AdvanceDrawCanvas = Host.Add<Canvas>(Go("AdvanceCanvas"));
        adv.M_AdvanceDrawCanvas.enabled = false;
        adv.m_AdvanceDrawTrans = Go("AdvanceCanvas/List").transform;
        var template = Add<Toggle>("AdvanceCanvas/List/d0");
        adv.AdvanDrwInst = template.gameObject;
        adv.ObjectImageArray = Sprites(3);
        template.onValueChanged.AddListener(_ =>
        {
            foreach (var t in adv.m_AdvanceDrawTrans.GetComponentsInChildren<Toggle>())
                if (t.isOn != Globals.SelectedAdvanceDraw.Contains(t.GetComponentInChildren<Text>().text.ConvertFromToTime("hh:mm tt", "HH:mm:ss ")))
                { adv.SelectAdvDraw(t); return; }
        });
        On(Add<Button>("AdvanceCanvas/OK"), adv.CloseAdvanceCanvas);
        On(Add<Button>("AdvanceCanvas/Cancel"), adv.CancelDraws);
    }

    static void PickThree()
    {
        Add<EventSystem>("EventSystem");
        Badge();
        AdvanceDrawScreen();
        var (result, day, game, reprint) = SharedScreens();

        // the grid: cells 0..99 (FB_Table_Input wired in the inspector; FB_Pos_TableFeild raises the keypad)
        var cells = new TMP_InputField[100];
        for (int i = 0; i < 100; i++)
        {
            var c = cells[i] = LabelledField("Canvas/Table/" + i);
            var input = Host.Add<FB_Table_Input>(c.gameObject);
            c.onValueChanged.AddListener(_ => input.OnValueChange());
            Host.Add<FB_TableElementValidation>(c.gameObject).inputType = InputTypes.PositiveIntegers;
            Host.Add<FB_Pos_TableFeild>(c.gameObject);
        }
        var table = Add<FB_Table>("Canvas/Table");
        table.Table_IPs = cells;

        // row fills: a row field fills its column of the page (FB_Row_Input); the column fields are the added values
        var rows = new TMP_InputField[10]; var cols = new TMP_InputField[10];
        for (int i = 0; i < 10; i++)
        {
            var r = rows[i] = LabelledField("Canvas/Rows/Row/" + i);
            var ri = Host.Add<FB_Row_Input>(r.gameObject);
            r.onValueChanged.AddListener(_ => ri.OnValueChange());
            cols[i] = LabelledField("Canvas/Rows/Col/" + i);
        }
        var rowTable = Add<Fb_Row_Table>("Canvas/Rows");
        rowTable.RowInputFileds = rows; rowTable.ColumnInputFileds = cols;

        // series: single 0..9 (one at a time), multi 0..9, All
        var single = new Toggle[10]; var multi = new Toggle[10]; var seriesImages = new Image[10];
        var singleGroup = Add<ToggleGroup>("Canvas/Series/Single");
        for (int i = 0; i < 10; i++)
        {
            single[i] = Add<Toggle>("Canvas/Series/Single/" + i);
            single[i].group = singleGroup;
            seriesImages[i] = single[i].GetComponent<Image>();
            multi[i] = Add<Toggle>("Canvas/Series/Multi/" + i);
        }
        var all = Add<Toggle>("Canvas/Series/All");
        var series = Add<FB_SeriesToggleSelect>("Canvas/Series");
        series.SeriesToggle = single; series.MultiToggle = multi; series.AllToggle = all; series.ToggleImages = seriesImages;
        foreach (var t in single) { var tg = t; tg.onValueChanged.AddListener(_ => series.SingleToggleClick(tg)); }
        foreach (var t in multi) { var tg = t; tg.onValueChanged.AddListener(_ => series.MultiToggleClick(tg)); }
        all.onValueChanged.AddListener(_ => series.AllOnOff(all));

        // bet-type tabs 0 STR, 1 BOX, 2 FP, 3 BP, 4 SP
        var tabs = new Toggle[5]; var tabImages = new Image[5];
        var tabGroup = Add<ToggleGroup>("Canvas/Games");
        for (int i = 0; i < 5; i++)
        {
            tabs[i] = Add<Toggle>("Canvas/Games/" + i);
            tabs[i].group = tabGroup;
            tabImages[i] = tabs[i].GetComponent<Image>();
        }
        var switcher = Add<FB_SwtichGameToggle>("Canvas/Games");
        switcher.defoultToggle = tabs; switcher.ToggleImages = tabImages;
        foreach (var t in tabs) { var tg = t; tg.onValueChanged.AddListener(_ => switcher.ClickToggle(tg)); }

        // the customised entry canvas: rows r0..r9, child 0 the number (CustIP), child 1 the stake
        for (int k = 0; k < 10; k++)
        {
            Add<TMP_InputField>("LuckPickCanvas/Rows/r" + k + "/No");
            Add<CustIP>("LuckPickCanvas/Rows/r" + k + "/No");
            // a full number moves on to its stake (Scenes.Spot.cs: Validate)
            Validate<ValidateInputPic3>(Go("LuckPickCanvas/Rows/r" + k + "/No"), InputTypes.PositiveIntegers).moveDirection = MoveDirection.Right;
            Add<TMP_InputField>("LuckPickCanvas/Rows/r" + k + "/Amt");
            Validate<ValidateInputPic3>(Go("LuckPickCanvas/Rows/r" + k + "/Amt"), InputTypes.PositiveIntegersWithoutPreceding0);
        }
        var custGo = Go("LuckPickCanvas");
        Host.Add<Canvas>(custGo);
        var cust = Host.Add<CustomizeGameHolder>(custGo);
        cust.betPanel = new[] { Host.Find("LuckPickCanvas/Rows") };
        cust.table = table; cust.gameToggle = switcher;
        cust.ThisPanelInputField = Host.Find("LuckPickCanvas/Rows/r0/No").GetComponent<TMP_InputField>();
        cust.TablePanelInputField = cells[0];
        cust.ALlBetToggle.onValueChanged.AddListener(_ => cust.ALLToggle_Bet(cust.ALlBetToggle));

        // the keypad: digit keys, back, delete, down
        for (int d = 0; d < 10; d++)
        {
            Add<Button>("Keypad/" + d);
            Set(Add<Buttonscript>("Keypad/" + d), "Currenttext", d.ToString());
        }
        var keypad = Add<CustomKeyboard>("Keypad");
        var moving = Add<DGmoving>("Keypad");
        On(Add<Button>("Keypad/Back"), keypad.Laststringvalue);
        On(Add<Button>("Keypad/Delete"), keypad.DeleteSlectedBet);
        On(Add<Button>("Keypad/Down"), moving.Down);


        // the manager: family toggles, result row (child 0 number, child 1 time), popups
        var family = new[] { Add<Toggle>("Canvas/Family/1"), Add<Toggle>("Canvas/Family/2") };
        family[0].onValueChanged.AddListener(_ => table.Family1Clicked(family[0]));
        family[1].onValueChanged.AddListener(_ => table.Family2Clicked(family[1]));
        var results = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Add<TextMeshProUGUI>("Canvas/Results/r" + i + "/No");
            Add<TextMeshProUGUI>("Canvas/Results/r" + i + "/Time");
            results[i] = Go("Canvas/Results/r" + i, false);
        }
        var gm = Add<FB_GameManager>("Canvas/Game");
        cust.manager = gm;
        gm.customizeGame = cust;
        gm.luckyPickCanvas = custGo.GetComponent<Canvas>();
        gm.m_ResultCanvas = result; gm.m_ReportCanvas = day; gm.m_gamewisecanvas = game; gm.ReprintPanel = reprint;
        Set(gm, "FamilyToggles", family);
        Set(gm, "resultArray", results);
        Set(gm, "LuckyPickPanel", LuckyPickScreen());
        gm.Reportpopup.SetActive(false);
        Get<GameObject>(gm, "CancelTicketPopup").SetActive(false);
        gm.historyCanvas.enabled = false;
        On(Add<Button>("Canvas/Game/Buy"), gm.Play);
        On(Add<Button>("Canvas/Game/Clear"), gm.ResetData);
        On(Add<Button>("Canvas/Game/LuckyPick"), gm.OpenLuckyPickPanel);
        On(Add<Button>("Canvas/Game/Result"), gm.OpenResultCanvas);
        On(Add<Button>("Canvas/Game/Advance"), gm.OpenAdvanceDrawCanvas);
        On(Add<Button>("Canvas/Game/Reprint"), gm.ReprintTicket);
        On(Add<Button>("Canvas/Game/Cancel"), gm.CancelTicket);
        On(Add<Button>("Canvas/Game/Reports"), gm.OpenReportPop);
        On(Add<Button>("Canvas/Game/Reportpopup/Daywise"), gm.OpenReportCanvas);
        On(Add<Button>("Canvas/Game/Reportpopup/Gamewise"), gm.OpenGamwiseReport);
    }
}
