// Scenes of the casino lobby games: Keno ("Keno"), Matka ("Matka"), Scratch ("Scratch"), Derby ("Derby") and the
// Derby race ("Level"). Each: the game's main script with the objects it finds by name, its cart/history/result
// windows and the clips' animation events (Animator.onTrigger).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>Stands in for the lobby panel element's inspector-wired click: MenuScript.MenuItemClick(the element).
/// It takes its label as its name, so the start can click it by the menu name ("Lobby/PanelList/Keno").</summary>
public class LobbyPanelElement : MonoBehaviour
{
    void Start()
    {
        name = GetComponentInChildren<Text>().text;
        GetComponent<Button>().onClick.AddListener(() => FindObjectOfType<MenuScript>().MenuItemClick(gameObject));
    }
}

public static partial class Scenes
{
    static Text[] CasinoTexts(string path, int n, string prefix = "T")
    {
        var t = new Text[n];
        for (int i = 0; i < n; i++) t[i] = Add<Text>(path + "/" + prefix + i);
        return t;
    }

    /// <summary>Runs an animation clip's events, each after its delay, on the given script.</summary>
    static void CasinoClip(MonoBehaviour on, params (float delay, Action step)[] steps)
    {
        IEnumerator Run()
        {
            foreach (var (delay, step) in steps) { yield return new WaitForSeconds(delay); step(); }
        }
        on.StartCoroutine(Run());
    }

    /// <summary>A history row template (inactive): the cells LoadHistory fills by name.</summary>
    static GameObject CasinoHistoryRow(string path, params string[] cells)
    {
        foreach (var c in cells) Add<Text>(path + "/" + c + "/Text");
        var row = Go(path);
        row.SetActive(false);
        return row;
    }

    /// <summary>The auto-play panel (AutoSpinControler): the rounds-left label, the count window (hidden until the game's
    /// auto button opens it; a second click closes it).</summary>
    static void CasinoAutoSpin(string path, Button auto)
    {
        Add<Text>(path + "/countDown");
        var a = Add<AutoSpinControler>(path);
        a.window.SetActive(false);
        a.auto = auto;
        On(auto, a.OnClickAuto);
    }

    // ---- Keno (lt_type K): 80 bet buttons, 20 result balls, cart table, scheme table, history, result list

    static void Keno()
    {
        Add<EventSystem>("EventSystem");
        CasinoAutoSpin("AutoSpin", Add<Button>("Keno/autoButton")); // its Start sets AutoSpinControler.thisObj, which KenoMainScript.Start reads
        Go("Main");
        for (int i = 1; i <= 80; i++) { Add<Button>("Main/BetButtons/Button" + i); Add<BetButtonScript>("Main/BetButtons/Button" + i); }
        for (int i = 0; i < 20; i++)
        {
            Add<Image>("Main/ResultBalls/ResultingBall" + i); Add<Animator>("Main/ResultBalls/ResultingBall" + i);
            Add<ResultingBallScript>("Main/ResultBalls/ResultingBall" + i);
        }
        Set(Add<SelectedBetsScript>("Main/SelectedBets"), "selectedBets", CasinoTexts("Main/SelectedBets", 10));

        // cart window: TableScript with its row prefab
        var row = Prefab("KenoRow");
        Set(Host.Add<RowScript>(row), "betsText", CasinoTexts("Prefabs/KenoRow", 10, "Bet"));
        Host.Add<ScrollRect>(Go("Keno/cartWindow/Table"));
        Set(Add<TableScript>("Keno/cartWindow/Table"), "tableRow", row);
        var schemeRow = Prefab("KenoSchemeRow");
        Set(Host.Add<SchemeRowScript>(schemeRow), "cellsText", CasinoTexts("Prefabs/KenoSchemeRow", 10, "Cell"));
        Host.Add<ScrollRect>(Go("Keno/schemeWindow/Table"));
        Set(Add<SchemeTableScript>("Keno/schemeWindow/Table"), "tableRow", schemeRow);

        // result list window (OpenResult: child 1 / child 1 / child 0 holds the rows) and its row
        Go("Prefabs/KenoResult/Title"); Go("Prefabs/KenoResult/Panel/Header"); Go("Prefabs/KenoResult/Panel/List/Content");
        Add<Text>("Prefabs/KenoResultElement/Draw/Text"); Add<Text>("Prefabs/KenoResultElement/Numbers/Text");

        Add<AudioSource>("Keno");
        Add<Text>("Keno/objServerTime");
        var drop = Add<Dropdown>("Keno/luckyNumberDropdown");
        for (int i = 1; i <= 10; i++) drop.options.Add(new Dropdown.OptionData(i.ToString()));
        drop.value = 4; drop.captionText.text = "5";
        Add<InputField>("Keno/quantityInputield").text = "1";
        var play = Add<Button>("Keno/objPlay/playButton"); // the play button shows for spin games and demo users only
        var main = Add<KenoMainScript>("Keno");
        main.playButton = play;
        main.objResult = Prefab("KenoResult"); main.objResultElement = Prefab("KenoResultElement");
        Add<KenoCountDownScript>("Keno");

        // the clips: the bowl mixes, then each ball falls and starts the next; the last one ends the draw
        var bowl = Host.Add<BoulScript>(main.boulAnimator.gameObject);
        main.boulAnimator.onTrigger = t => { if (t == "Play") CasinoClip(bowl, (1f, bowl.SetAnimationIsStop)); };
        for (int i = 0; i < 20; i++)
        {
            var ball = Host.Find("Main/ResultBalls/ResultingBall" + i).GetComponent<ResultingBallScript>();
            int n = i;
            ball.GetComponent<Animator>().onTrigger = t =>
            {
                if (t == "Play") CasinoClip(ball, (0.1f, ball.KenoFallingBallAudio), (0.1f, () => { if (n < 19) ball.PlayNextResultingBallAnimation(); else ball.SetAnimationIsStop(); }));
            };
        }

        // history window
        var cells = new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange", "Result" };
        foreach (var r in new[] { "HistoryElement", "HistoryElementRC" })
        {
            var e = CasinoHistoryRow("KenoHistory/Back/Panel/PanelHistoryList/" + r, cells);
            foreach (var f in new[] { "TotalBet", "TotalWin" })
            {
                var d = DetailCell<KenoHistoryDetailScript>(e.transform.Find(f).gameObject); // the popup opens under "Main"
                (d.boolWinTrans, (d.objHistoryPopUp, d.objHistoryPopUpElement)) = (f == "TotalWin", DetailPopup("KenoHistoryDetail", "Close", "List", "Columns", "Header"));
            }
        }
        Add<Text>("KenoHistory/Back/Panel/TotalTotalBet/Text"); Add<Text>("KenoHistory/Back/Panel/TotalTotalWin/Text");
        Add<Button>("KenoHistory/Back/Close");
        Go("KenoHistory/Back/HeadingPanel"); Go("KenoHistory/Back/HeadingPanelRC");
        Host.Find("KenoHistory").SetActive(false);
        var history = Add<History>("Keno/History");
        history.objHistory = Host.Find("KenoHistory"); history.recordesOn1Page = 10;
        On(main.historyButton, history.OpenHistory);
        On(Host.Find("KenoHistory/Back/Close").GetComponent<Button>(), history.CloseButtonClick);
    }

    // ---- Scratch (lt_type X): price toggles, sub-scheme toggles, one scratch card, prize table, history

    static void Scratch()
    {
        Add<EventSystem>("EventSystem");
        const string g = "Scratch";
        // templates: each is child 0 of its parent (DestroyChilds keeps it) and inactive
        Add<Toggle>(g + "/Rates/RateToggle", false);
        Add<Toggle>(g + "/SubSchemes/SubSchemeToggle", false);
        Add<Text>(g + "/SubSchemes/SubSchemeToggle/MRPText"); Add<Image>(g + "/SubSchemes/SubSchemeToggle/Background");
        Go(g + "/Cards/Card", false);
        Add<Image>(g + "/Cards/Card/Scratch/objectTobePainted").sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), default);
        Add<BoxCollider2D>(g + "/Cards/Card/Scratch/objectTobePainted"); // Scratch.DoScratch's raycast hits it at the (unmoved) mouse
        var card = Add<Scratch>(g + "/Cards/Card/Scratch");
        card.texture = new Texture2D(8, 8); card.scratchedTexture = new Texture2D(8, 8); card.brushSize = 4;
        var cover = new Color[64]; Array.Fill(cover, Color.gray); card.texture.SetPixels(cover); card.paintColor = Color.clear; // a stroke clears the cover
        card.OnScrachComplete = new UnityEngine.Events.UnityEvent();
        Add<Text>(g + "/Prizes/Prize/Win/Text"); Add<Image>(g + "/Prizes/Prize/Reels/Reel"); Add<Text>(g + "/Prizes/Prize/Reels/Reel/No/Text");
        Host.Find(g + "/Prizes/Prize").SetActive(false);

        var cells = new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange", "Name", "Result" };
        // a row's click shows its card's prize table (ScratchResultScript.ShowResults) in the history window's Detail
        foreach (var r in new[] { "ScratchHistoryElement", "ScratchHistoryElementRC" })
        {
            var rs = Host.Add<ScratchResultScript>(CasinoHistoryRow("Prefabs/" + r, cells));
            On(Host.Add<Button>(rs.gameObject), rs.ShowResults);
        }
        Go(g + "/HistoryWindow/Back/Panel/PanelHistoryList");
        const string detail = g + "/HistoryWindow/Detail"; // the scratch number and a prize table, its row template child 0
        Add<Text>(detail + "/ScratchNumber");
        Add<Text>(detail + "/Prizes/Prize/Win/Text"); Add<Image>(detail + "/Prizes/Prize/Reels/Reel"); Add<Text>(detail + "/Prizes/Prize/Reels/Reel/No/Text");
        Host.Find(detail + "/Prizes/Prize").SetActive(false);
        Host.Find(detail).SetActive(false);
        Add<Text>(g + "/HistoryWindow/Back/Panel/TotalTotalBet/Text"); Add<Text>(g + "/HistoryWindow/Back/Panel/TotalTotalWin/Text");
        Go(g + "/HistoryWindow/Back/HeadingPanel"); Go(g + "/HistoryWindow/Back/HeadingPanelRC");
        Host.Find(g + "/HistoryWindow").SetActive(false);

        var main = Add<ScratchMainScript>(g);
        main.rateTogglePrefab = Host.Find(g + "/Rates/RateToggle");
        main.subSchemeTogglePrefab = Host.Find(g + "/SubSchemes/SubSchemeToggle");
        main.betButtonPrefab = Host.Find(g + "/Cards/Card");
        main.resultPrefab = Host.Find(g + "/Prizes/Prize");
        main.historyElement = Host.Find("Prefabs/ScratchHistoryElement"); main.historyElementRC = Host.Find("Prefabs/ScratchHistoryElementRC");
        main.historyElementParent = Host.Find(g + "/HistoryWindow/Back/Panel/PanelHistoryList");
        main.historyResultDetails = Host.Find(detail); main.historyResultPrefab = Host.Find(detail + "/Prizes/Prize");
        main.history_ScratchNumberText = Host.Find(detail + "/ScratchNumber").GetComponent<Text>();
        main.rateToggles = new List<Toggle>(); main.lotteryToggles = new List<Toggle>();
        main.lotterySprites = new Sprite[8];
        for (int i = 0; i < 8; i++) main.lotterySprites[i] = Sprite.Create(null, default, default);
        var history = Add<History>(g + "/History");
        history.objHistory = Host.Find(g + "/HistoryWindow"); history.recordesOn1Page = 10;
        On(main.historyButton, history.OpenHistory);
        CasinoAutoSpin("AutoSpin", main.autoButton); // after the game: its Start reads ScratchMainScript.mainScript, set in the game's Start
    }

    // ---- Matka (lt_type M): level selector, 230 bet cells, chips, slots, result list, history

    static void Matka()
    {
        Add<EventSystem>("EventSystem");
        Add<AudioSource>("ButtonSound"); Add<ButtonsoundScript>("ButtonSound");
        Add<Text>("TestingText");
        Add<Image>("NumberAdanceDrawShowToMainScreen(Called ByGam.find)"); Add<Text>("NumberAdanceDrawShowToMainScreen(Called ByGam.find)/Text");
        const string g = "MatkaGame";
        var game = Go(g, false);

        // chips: prefabs named by value (MatkaChipClickScript reads the value from the name)
        var values = new[] { 1, 2, 5, 10, 20, 30, 40, 50, 75, 100 };
        var chips = new Toggle[10];
        for (int i = 0; i < 10; i++) { chips[i] = Add<Toggle>("Prefabs/MatkaChips/" + values[i]); Add<AudioSource>("Prefabs/MatkaChips/" + values[i]); Add<MatkaChipClickScript>("Prefabs/MatkaChips/" + values[i]); }
        Add<ToggleGroup>(g + "/Chips/chipContainer");
        var chipScript = Add<MatkaChipScript>(g + "/Chips");
        chipScript.chips = chips;
        // the play-scheme panel (chips on/off; PlaySchemeUpdate is its inspector-wired opener): its own chip prefabs
        var schemeChips = new Toggle[10];
        for (int i = 0; i < 10; i++) { schemeChips[i] = Add<Toggle>("Prefabs/MatkaSchemeChips/" + values[i]); Add<MatkaPlaySchemeChipClickScript>("Prefabs/MatkaSchemeChips/" + values[i]); }
        var schemePanel = Add<MatkaPlaySchemeScript>(g + "/PlaySchemePanel");
        schemePanel.chips = schemeChips; schemePanel.chipContainer = Go(g + "/PlaySchemePanel/chipContainer").transform;

        // the cells: Akda 0-9, single panna 10-129, double panna 130-219, triple 220-229 (the tag picks the limits)
        for (int i = 0; i < 230; i++)
        {
            var cell = Add<Button>(g + "/Cells/Cell" + i);
            cell.gameObject.tag = i < 10 ? "Metro_Akda" : i < 130 ? "Metro_SP" : i < 220 ? "Metro_DP" : "Metro_Triple";
            Add<MatkaBetButtonScript>(g + "/Cells/Cell" + i);
        }
        Add<Image>("Prefabs/MatkaBet"); Add<Text>("Prefabs/MatkaBet/Text"); Add<DoTweenAnimation>("Prefabs/MatkaBet").OnComplete = new UnityEngine.Events.UnityEvent();
        Add<Text>(g + "/ResultList/Header");
        foreach (var c in new[] { "Time", "Sum", "Panna" }) Add<Text>("Prefabs/MatkaResult/" + c);
        var slots = new DoTweenAnimation[6];
        for (int i = 0; i < 6; i++) { CasinoTexts(g + "/Slots/Slot" + (i + 1), 10); slots[i] = Add<DoTweenAnimation>(g + "/Slots/Slot" + (i + 1)); slots[i].OnComplete = new UnityEngine.Events.UnityEvent(); }
        Add<AdvanceDraw>(g + "/AdvanceDraw");

        Add<AudioSource>(g); Add<AudioSource>(g);
        var main = Add<MatkaMainScript>(g);
        main.buttonParent = Host.Find(g + "/Cells").transform;
        main.betPrefab = Host.Find("Prefabs/MatkaBet");
        main.objPrefabElement = Host.Find("Prefabs/MatkaResult");
        main.slot1Anim = slots[0]; main.slot2Anim = slots[1]; main.slot3Anim = slots[2];
        main.slot4Anim = slots[3]; main.slot5Anim = slots[4]; main.slot6Anim = slots[5];
        Add<AudioSource>(g + "/Countdown"); // the warning clips
        var countdown = Add<MatkaCoundownScript>(g + "/Countdown");
        countdown.enabled = false; // NameButtons turns it on
        main.countdown = countdown;
        main.AllButtons = new[] { main.lastBetButton, main.doubleUpButton, main.undoButton, main.infoButton, main.historyButton, main.homeButton };
        // row and column bets (named by index: a column of the 23 rows, a row of 10 cells) and bet-all per scheme
        main.HorizontalButtons = new Button[10]; main.VerticalButtons = new Button[23];
        for (int i = 0; i < 10; i++) { main.HorizontalButtons[i] = Add<Button>(g + "/Horizontal/" + i); Add<MatkaHorizontalBet>(g + "/Horizontal/" + i); }
        for (int i = 0; i < 23; i++) { main.VerticalButtons[i] = Add<Button>(g + "/Vertical/" + i); Add<MatkaVerticalBet>(g + "/Vertical/" + i); }
        foreach (var scheme in new[] { "Akda", "SP", "DP", "Triple" }) On(Add<Button>(g + "/BetAll/" + scheme), () => main.BetAll(scheme));
        Add<Text>(g + "/objServerTime");
        main.objServerTime = Host.Find(g + "/objServerTime");

        // the result clips: the slots spin (Resultimage), then the result bar and the win (OnAnimationEnd)
        var ri = Add<Resultimage>(g + "/ResultImage");
        foreach (var slot in new[] { "slot1Element", "slot2Element", "slot3Element", "Duplicateslot1", "Duplicateslot2", "Duplicateslot3" })
            for (int i = 0; i < 40; i++) { Add<Text>(g + "/ResultImage/" + slot + "/E" + i + "/Text"); Add<AudioSource>(g + "/ResultImage/" + slot + "/E" + i); }
        foreach (var slot in new[] { "slot1", "slot2", "slot3" }) Add<Image>(g + "/ResultImage/" + slot);
        Add<Triggercollider>(g + "/ResultImage/Trigger");
        main.m_resultanim.onParameter = (name, value) =>
        {
            if (name != "ResultAnim") return;
            if ((int)value == 1) CasinoClip(ri, (0.5f, ri.DisableSlotOriginal), (0.5f, ri.DotweenPLAY));
            else if ((int)value == 2) CasinoClip(ri, (0.5f, () => ri.SendMessage("EnableSlotOriginal")), (0.5f, main.OnAnimationEnd));
        };

        // history canvas (History uses MatkaMainScript's canvases and rows for M)
        foreach (var r in new[] { "HistoryElement", "HistoryElementRC" })
        {
            var e = CasinoHistoryRow("Prefabs/Matka" + r, "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange", "Result");
            foreach (var f in new[] { "TotalBet", "TotalWin" })
            {
                var d = DetailCell<MatkaHistoryDetailScript>(e.transform.Find(f).gameObject); // the popup opens under the row's root
                (d.m_totalWinOpen, (d.historyDetailPrefab, d.historyDetailElementPrefab)) = (f == "TotalWin", DetailPopup("MatkaHistoryDetail", "Header", "Columns", "Close", "List"));
            }
        }
        main.historyElement = Host.Find("Prefabs/MatkaHistoryElement"); main.historyElementRC = Host.Find("Prefabs/MatkaHistoryElementRC");
        Add<Text>(g + "/HistoryCanvas/TotalTotalBet/Text"); Add<Text>(g + "/HistoryCanvas/TotalTotalWin/Text");
        main.historyElementParent = Go(g + "/HistoryCanvas/Back/Panel/PanelHistoryList");
        Go(g + "/HistoryCanvas/Back/HeadingPanel"); Go(g + "/HistoryCanvas/Back/HeadingPanelRC");
        var history = Add<History>(g + "/History");
        history.objHistory = Go(g + "/HistoryCanvas"); history.recordesOn1Page = 10;
        On(main.historyButton, history.OpenHistory);
        (main.m_ResultCanvas, main.m_ReportCanvas, main.m_gamewisereportcanvas, main.ReprintPanel) = SharedScreens(); // Scenes.Screens.cs
        CasinoAutoSpin(g + "/AutoSpin", main.autoButton); // starts after the game: its Start reads MatkaMainScript.mainScript, set in the game's Start

        // level selector: child 0 / child 0 shows the draw type, Min1..5/Max1..5 the limits; Play1..5 pick the level
        Add<Image>("LevelSelector/Panel/Icon");
        Add<Text>("LevelSelector/LSBalance");
        for (int i = 1; i <= 5; i++) { Add<Text>("LevelSelector/Min" + i + "/Text"); Add<Text>("LevelSelector/Max" + i + "/Text"); }
        var plays = new Button[5];
        for (int i = 0; i < 5; i++) plays[i] = Add<Button>("LevelSelector/Play" + (i + 1));
        var sel = Add<MatkaLevelSelector>("LevelSelector");
        On(plays[0], sel.PlayLevel1); On(plays[1], sel.PlayLevel2); On(plays[2], sel.PlayLevel3); On(plays[3], sel.PlayLevel4); On(plays[4], sel.PlayLevel5);
        sel.m_canvas = new[] { game };
        sel.arrSprite = new[] { Sprite.Create(null, default, default), Sprite.Create(null, default, default), Sprite.Create(null, default, default) };
    }

    // ---- Derby (lt_type D): 1st/2nd/3rd horse toggles, cart table, result list, history; the race is the scene "Level"

    static void Derby()
    {
        Add<EventSystem>("EventSystem");
        const string g = "Derby";
        Toggle[] Horses(string place)
        {
            var t = new Toggle[10];
            for (int i = 0; i < 10; i++) t[i] = Add<Toggle>(g + "/FirstUI/" + place + "/H" + (i + 1));
            var group = Add<ToggleGroup>(g + "/FirstUI/" + place);
            group.allowSwitchOff = true;
            foreach (var x in t) x.group = group;
            return t;
        }
        var first = Horses("First"); var second = Horses("Second"); var third = Horses("Third");

        // cart table and its row prefab; the result list row: three jersey images (prefabs made at the first Derby load)
        if (Host.Find("Prefabs/DerbyRow") == null)
        {
            Host.Add<DerbyRowScript>(Prefab("DerbyRow")).jerseyContainers = new[] { Add<Image>("Prefabs/DerbyRow/J0"), Add<Image>("Prefabs/DerbyRow/J1"), Add<Image>("Prefabs/DerbyRow/J2") };
            for (int i = 0; i < 3; i++) Add<Image>("Prefabs/DerbyResult/J" + i);
        }
        Host.Add<ScrollRect>(Go(g + "/Cart/Table"));
        Set(Add<DerbyTableScript>(g + "/Cart/Table"), "tableRow", Host.Find("Prefabs/DerbyRow"));
        Go(g + "/Results/Title"); Go(g + "/Results/Header");

        foreach (var r in new[] { "HistoryElement", "HistoryElementRC" })
        {
            CasinoHistoryRow("Prefabs/Derby" + r, "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange", "Result");
            foreach (var f in new[] { "TotalBet", "TotalWin" }) // LoadHistory sets their TransactionID
            {
                var d = DetailCell<DerbyHistoryDetailScript>(Host.Find("Prefabs/Derby" + r + "/" + f));
                (d.boolWinTrans, (d.objHistoryPopUp, d.objHistoryPopUpElement)) = (f == "TotalWin", DetailPopup("DerbyHistoryDetail", "Close", "List", "Columns", "Header"));
            }
        }
        Go("Canvas"); // the bet detail popup opens under it
        Go("DerbyHistory/Back/Panel/PanelHistoryList"); Go("DerbyHistory/Back/HeadingPanel"); Go("DerbyHistory/Back/HeadingPanelRC");
        Add<Text>("DerbyHistory/Back/Panel/TotalTotalBet/Text"); Add<Text>("DerbyHistory/Back/Panel/TotalTotalWin/Text");
        Host.Find("DerbyHistory").SetActive(false);

        Add<AudioSource>(g);
        Add<Text>(g + "/objServerTime");
        Add<Button>(g + "/objPlay");
        Add<InputField>(g + "/quantityInputField").text = "1";
        var main = Add<DerbyMainScript>(g);
        Add<DerbyCountDownScript>(g);
        main.firstToggles = first; main.secondToggles = second; main.thirdToggles = third;
        main.firstToggleGroup = first[0].group; main.secondToggleGroup = second[0].group; main.thirdToggleGroup = third[0].group;
        main.firstUI = Host.Find(g + "/FirstUI");
        Add<DerbyFirstUIScript>(g + "/FirstUI"); // main scheme and the keyboard's event system while shown; clears the cart when hidden
        main.m_resultElement = Host.Find("Prefabs/DerbyResult"); main.m_objectResultPanel = Host.Find(g + "/Results");
        main.objElement = Host.Find("Prefabs/DerbyHistoryElement"); main.m_objElmentRc = Host.Find("Prefabs/DerbyHistoryElementRC");
        main.winners = new[] { Add<Image>(g + "/Winners/W0"), Add<Image>(g + "/Winners/W1"), Add<Image>(g + "/Winners/W2") };
        main.SchemeValueTexts = CasinoTexts(g + "/schemeWindow/Values", 10);
        main.m_saveCartList = new List<DerbyMyCart>();
        // the screen's buttons: each DerbyButtonScript calls its DerbyMainScript handler on click
        void Btn(GameObject b, Buttons name) { if (b.GetComponent<Button>() == null) Host.Add<Button>(b); Host.Add<DerbyButtonScript>(b).ButtonName = name; }
        Btn(Go(g + "/FirstUI/AddToCart"), Buttons.Add); Btn(Go(g + "/FirstUI/LuckyPick"), Buttons.LP);
        Btn(Go(g + "/FirstUI/Clear"), Buttons.Clear); Btn(main.objPlay, Buttons.Play);
        Btn(main.NextButton, Buttons.Next); Btn(main.BoxButton, Buttons.Box);

        // play-mode grids (next / box): active at load, so the tagged cells are found; its Start (after the game's: it
        // reads DerbyMainScript.mainScript) hides the grids and the group
        const string m = g + "/PlayModeGroup";
        InputField Field(string path, string tag = null, DerbyInputTypes type = DerbyInputTypes.PositiveIntegers)
        {
            var f = Add<InputField>(path); f.characterLimit = 3;
            if (tag != null) f.gameObject.tag = tag;
            Add<DerbyValidateInput>(path).inputType = type;
            return f;
        }
        InputField[] Line(string path, int n) { var a = new InputField[n]; for (int i = 0; i < n; i++) a[i] = Field(path + "/" + i); return a; }
        void Cells(string path, int n, string fieldTag, string textTag)
        {
            for (int i = 0; i < n; i++)
            {
                Field(path + "/C" + i.ToString("000"), fieldTag);
                Add<Text>(path + "/L" + i.ToString("000")).gameObject.tag = textTag;
            }
        }
        Add<AudioSource>(m);
        var mode = Add<DerbyPlayModeScript>(m);
        mode.toggleGroup1 = Add<ToggleGroup>(m + "/Next"); mode.toggleGroup2 = Add<ToggleGroup>(m + "/Box");
        Toggle Tab(string path, ToggleGroup group) { var t = Add<Toggle>(path); t.group = group; return t; }
        mode._1st2ndPositionToggle = Tab(m + "/Next/1st2nd", mode.toggleGroup1); mode._2nd3rdPositionToggle = Tab(m + "/Next/2nd3rd", mode.toggleGroup1);
        mode._1st3rdPositionToggle = Tab(m + "/Next/1st3rd", mode.toggleGroup1); mode.sequenceToggle = Tab(m + "/Next/Sequence", mode.toggleGroup1);
        mode.positionToggle = Tab(m + "/Next/Position", mode.toggleGroup1);
        mode.boxToggle = Tab(m + "/Box/Box", mode.toggleGroup2); mode.boxCombToggle = Tab(m + "/Box/BoxCombinations", mode.toggleGroup2);
        // 1st-2nd / 2nd-3rd / 1st-3rd: 90 pair cells (10 × 9), a field per column (Horizontal) and per row (Vertical)
        mode.controlGrid1To3Position = Go(m + "/Grid1To3");
        Cells(m + "/Grid1To3/Cells", 90, "1st2nd3rdInputField", "1st2nd3rdText");
        mode._1st2nd3rdPositionHorizontalInputFields = Line(m + "/Grid1To3/Horizontal", 9);
        mode._1st2nd3rdPositionVerticalInputFields = Line(m + "/Grid1To3/Vertical", 10);
        // sequence: a first-runner toggle each, 72 cells (9 × 8)
        mode.controlGridSequence = Go(m + "/GridSequence");
        Cells(m + "/GridSequence/Cells", 72, "SequenceInputField", "SequenceText");
        mode.sequenceHorizontalInputFields = Line(m + "/GridSequence/Horizontal", 8);
        mode.sequenceVerticalInputFields = Line(m + "/GridSequence/Vertical", 9);
        var firstRunner = Add<ToggleGroup>(m + "/GridSequence/Runners");
        mode.sequenceToggles = new Toggle[10];
        for (int i = 0; i < 10; i++) mode.sequenceToggles[i] = Tab(m + "/GridSequence/Runners/R" + (i + 1), firstRunner);
        mode.sequenceToggles[0].isOn = true;
        // position: ten runners in each of three places (positionText)
        mode.controlGridPosition = Go(m + "/GridPosition");
        mode.positionInputFields = Line(m + "/GridPosition/Cells", 30);
        // box: 120 three-runner sets (boxLabels), 12 rows of 10
        mode.controlGridBox = Go(m + "/GridBox");
        Cells(m + "/GridBox/Cells", 120, "BoxInputField", "BoxText");
        mode.boxHorizontalInputFields = Line(m + "/GridBox/Horizontal", 10);
        mode.boxVerticalInputFields = Line(m + "/GridBox/Vertical", 12);
        // box combinations: 30 pairs of fields named by number: runners ("12Z"), then the quantity
        mode.controlGridBoxCombinations = Go(m + "/GridBoxCombinations");
        // a row per pair, navigation explicit: the runners' field leads right to its quantity, which stays locked until they
        // are typed (DerbyValidateInput)
        var combos = new InputField[60];
        for (int i = 0; i < 60; i++) combos[i] = Field(m + "/GridBoxCombinations/" + i, "BoxCombinationsInputField", i % 2 == 0 ? DerbyInputTypes.PositiveIntegersWithZCharacter : DerbyInputTypes.PositiveIntegers);
        for (int i = 0; i < 60; i++)
            combos[i].navigation = new Navigation { mode = Navigation.Mode.Explicit, selectOnLeft = i % 2 == 1 ? combos[i - 1] : null, selectOnRight = i % 2 == 0 ? combos[i + 1] : null,
                selectOnUp = i >= 2 ? combos[i - 2] : null, selectOnDown = i < 58 ? combos[i + 2] : null };
        // lucky pick buttons, named by how many picks they make
        mode.luckyPick = Go(m + "/LuckyPick");
        mode.luckyPickButtons = new Button[9];
        for (int i = 0; i < 9; i++) mode.luckyPickButtons[i] = Add<Button>(m + "/LuckyPick/" + (i + 1));
        mode.nextButton = Add<Button>(m + "/NextButton"); mode.boxButton = Add<Button>(m + "/BoxButton"); mode.mainButton = Add<Button>(m + "/MainButton");
        Add<DerbyNavigation>(m); // arrow / tab keys move between the grid's fields
        main.playModeGroup = mode.gameObject;

        var history = Add<History>(g + "/History");
        history.objHistory = Host.Find("DerbyHistory"); history.recordesOn1Page = 10;
        main.objHistory = history.objHistory;
        On(Add<Button>(g + "/FirstUI/History"), history.OpenHistory);
        On(Add<Button>("DerbyHistory/Back/Close"), history.CloseButtonClick);
        // the home button, a top button (off in the draw's last seconds): its DerbyButtonScript shows the shortcut
        var home = Go(g + "/m_topButtons/Lobby");
        Btn(home, Buttons.Lobby);
        On(home.GetComponent<Button>(), main.ExitToLobby);
    }

    // ---- Level: the Derby race (ten horses on a lane, the gate, the standings board, the cameras, the replay recorder)

    static void Level()
    {
        Add<SoundManager>("SoundManager");
        for (int i = 0; i < 4; i++) Go("Lane/P" + i).transform.position = new Vector3(0, 0, 100 * (i + 1));
        var gates = new GameObject[10];
        for (int i = 0; i < 10; i++) gates[i] = Go("Gate/Small" + i);
        Add<GateScript>("Gate").smallGates = gates;
        var horses = new GameObject[10];
        var jerseys = new Image[10];
        var places = new RectTransform[10];
        var paths = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            // by jersey index: the draw's digit 9 (runner 10) is jersey 0, digits 0..8 (runners 1..9) jerseys 1..9; each
            // runner starts in its stall and has its own path (waypoints along the lane, the last one the finish)
            horses[i] = Go("Horses/Horse Jockey " + (i == 0 ? 10 : i));
            horses[i].transform.position = new Vector3(2 * i, 0, 0);
            paths[i] = Go("Paths/Path" + i).transform;
            for (int k = 0; k < 4; k++) Go("Paths/Path" + i + "/W" + k).transform.position = new Vector3(2 * i, 0, 100 * (k + 1));
            Host.Add<Animator>(horses[i]); Host.Add<PathFollowingPosition>(horses[i]);
            jerseys[i] = Add<Image>("Board/Jersey" + i);
            jerseys[i].sprite = Resources.Load<Sprite>("Derby/Jerseys_" + i); // the jersey art, as DerbyMainScript loads it
            places[i] = (RectTransform)Go("Board/Place" + i).transform;
        }
        var board = Add<PositionManagerScript>("Board");
        board.horses = horses; board.arrHorsePosition = (GameObject[])horses.Clone(); board.jerseyImages = jerseys; board.positions = places;
        var replay = Add<ReplayScript>("Replay");
        replay.targets = Array.ConvertAll(horses, h => h.transform);
        Add<RecordingTrigger>("Horses/FinishTrigger").ReplayObj = replay;
        Add<Animator>("CameraRig/CamAnim"); Add<MainCameraAnimation>("CameraRig/CamAnim");
        var rig = Add<CameraFollower>("CameraRig");
        rig.gate = Host.Find("Gate"); rig.camAnim = Host.Find("CameraRig/CamAnim"); rig.lane = Host.Find("Lane").transform;
        Add<Camera>("MainCamera"); Add<Follow>("MainCamera").target = horses[0].transform;
        Add<Look>("MainCamera").transf = horses[0].transform;

        // the track cameras: trigger boxes along the lane hand over from camera n-1 to n when the CameraFollowObject
        // passes (physics: the stand-in has none, so `call` fires them); the fourth arms the finish
        Add<Collider>("CameraFollowObject");
        var cams = new GameObject[7];
        for (int i = 0; i < 7; i++) { cams[i] = Go("TrackCameras/Cam" + i, i == 0); Host.Add<Camera>(cams[i]); }
        var t1 = Add<CameraTrigger1Script>("TrackTriggers/T1"); t1.cam0 = cams[0]; t1.cam1 = cams[1];
        var t2 = Add<CameraTrigger2Script>("TrackTriggers/T2"); t2.cam1 = cams[1]; t2.cam2 = cams[2];
        var t3 = Add<CameraTrigger3Script>("TrackTriggers/T3"); t3.cam2 = cams[2]; t3.cam3 = cams[3];
        var t4 = Add<CameraTrigger4Script>("TrackTriggers/T4"); t4.cam3 = cams[3]; t4.cam4 = cams[4];
        t4.endTrigger = Go("TrackTriggers/End", false); t4.recordingTrigger = Host.Find("Horses/FinishTrigger"); t4.endLine = Go("Lane/EndLine", false);
        var t5 = Add<CameraTrigger5Script>("TrackTriggers/T5", false); t5.cam4 = cams[4]; t5.cam5 = cams[5];
        t4.cam5Trigger = t5.gameObject;
        var t6 = Add<CameraTrigger6Script>("TrackTriggers/T6"); t6.cam5 = cams[5]; t6.cam6 = cams[6];

        // the result boards (live and replay): the top three jerseys, picked from the board's jerseys
        var results = Add<ResultManager>("Board/Results");
        results.jerseyImages = jerseys;
        results.topJersy1 = Add<Image>("Board/Results/Top1"); results.topJersy2 = Add<Image>("Board/Results/Top2"); results.topJersy3 = Add<Image>("Board/Results/Top3");
        results.replaytopJersy1 = Add<Image>("Board/Results/Replay1"); results.replaytopJersy2 = Add<Image>("Board/Results/Replay2"); results.replaytopJersy3 = Add<Image>("Board/Results/Replay3");

        // the race's speed control: runs the runners along their paths, fills the result boards, goes back to Derby
        var race = Add<SpeedManager>("Horses");
        race.horses = horses; race.paths = paths; race.resultManager = results;
    }
}
