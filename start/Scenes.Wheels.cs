// Scenes of the digit-wheel games: SingleJP ("SingleTargetJP"), Single Target ("SingleTarget"), TrippleJP ("TripleJackpot"),
// DoubleJP ("DOUBLEJP"), Triple ("Triple").
// Each: a level selector whose play buttons open the game canvas (m_canvas; DoubleJP: a Level1 button calling its main
// script's PlayLevel1), the game's main script with its bet buttons, chips, wheel, result list, history window, advance
// draw and auto spin objects. The wheels' animation clips' events (show result, win, reset) run from the animators'
// triggers (Animator.onTrigger, see Clip).
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>n children named prefix+i (0..n-1) under path, each with a Text.</summary>
    static void Kids(string path, int n, string prefix = "c")
    {
        for (int i = 0; i < n; i++) Add<Text>(path + "/" + prefix + i);
    }

    /// <summary>The level selector: its icon images (child 0's child, child 1), the balance (LSBalance, RLSBalance), the
    /// limits of five levels (Min1/Max1.., Single/Double/TrippleMin1..) and five play buttons (wired to PlayLevel1..5).</summary>
    static T Levels<T>(string root, GameObject game) where T : MonoBehaviour
    {
        Add<Image>(root + "/Panel/Icon"); Add<Image>(root + "/Icon");
        Add<Text>(root + "/LSBalance"); Add<Text>(root + "/RLSBalance");
        foreach (var p in new[] { "", "Single", "Double", "Tripple" })
            for (int i = 1; i <= 5; i++) { Add<Text>(root + "/" + p + "Min" + i + "/Text"); Add<Text>(root + "/" + p + "Max" + i + "/Text"); }
        var plays = new Button[5];
        for (int i = 0; i < 5; i++) plays[i] = Add<Button>(root + "/Play" + (i + 1));
        var sel = Add<T>(root);
        for (int i = 0; i < 5; i++) { var m = typeof(T).GetMethod("PlayLevel" + (i + 1)); On(plays[i], () => m.Invoke(sel, null)); }
        Set(sel, "m_plays", plays);
        Set(sel, "m_canvas", new[] { game });
        Set(sel, "arrSprite", new[] { Sprite.Create(null, default, default), Sprite.Create(null, default, default), Sprite.Create(null, default, default) });
        return sel;
    }

    /// <summary>The shared pieces every wheel game finds: advance draw (at the root, where AdvanceDrawScreen finds it),
    /// testing text, result list (the auto spin object comes after the main script, whose Start it reads).</summary>
    static void WheelCommon(string game)
    {
        Add<EventSystem>("EventSystem");
        Add<Text>("TestingText");
        Add<Image>("NumberAdanceDrawShowToMainScreen(Called ByGam.find)"); Add<Text>("NumberAdanceDrawShowToMainScreen(Called ByGam.find)/Count");
        Add<AdvanceDraw>("AdvanceDraw");
        Add<Text>(game + "/ResultList/Header");
    }

    /// <summary>A history row: the named cells LoadHistory fills, with history-detail scripts on TotalBet/TotalWin, each
    /// given its popup by detail (the script, true on TotalWin).</summary>
    static GameObject HistoryRow<TDetail>(string path, Action<TDetail, bool> detail) where TDetail : Component
    {
        foreach (var c in new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "BalanceChange", "balanceChange", "Rolling" })
            Add<Text>(path + "/" + c + "/Text");
        Add<Text>(path + "/TotalBet/Text"); detail(DetailCell<TDetail>(Go(path + "/TotalBet")), false);
        Add<Text>(path + "/TotalWin/Text"); detail(DetailCell<TDetail>(Go(path + "/TotalWin")), true);
        Add<Text>(path + "/Result/Result Panel/Text");
        return Go(path);
    }

    static Sprite[] Sprites(int n)
    {
        var s = new Sprite[n];
        for (int i = 0; i < n; i++) s[i] = Sprite.Create(null, default, default);
        return s;
    }

    /// <summary>Runs the steps of an animation clip's events, each after its delay, on the given script.</summary>
    static void Clip(MonoBehaviour on, params (float delay, Action step)[] steps)
    {
        IEnumerator Run()
        {
            foreach (var (delay, step) in steps) { yield return new WaitForSeconds(delay); step(); }
        }
        on.StartCoroutine(Run());
    }

    /// <summary>A board's row and column bets "Buton0".."Buton9" (the scripts read the number from the name).</summary>
    static void Lines<TH, TV>(string board) where TH : Component where TV : Component
    {
        for (int i = 0; i < 10; i++)
        {
            Add<AudioSource>(board + "/Horizontal/Buton" + i); Add<TH>(board + "/Horizontal/Buton" + i);
            Add<AudioSource>(board + "/Vertical/Buton" + i); Add<TV>(board + "/Vertical/Buton" + i);
        }
    }

    /// <summary>The left panel of the triple wheels: its script and the toggles of the three boards, named as the
    /// toggle script expects.</summary>
    static void LeftPanel<TPanel, TToggle>(string path) where TPanel : Component where TToggle : Component
    {
        Add<TPanel>(path);
        foreach (var t in new[] { "SingleToggle", "DoubleToggle", "TrippleToggle" }) { Add<Toggle>(path + "/" + t); Add<TToggle>(path + "/" + t); }
    }

    /// <summary>The info window of SingleJP and Single Target (the info button shows it): history (the game's history
    /// window), payout and rules pages.</summary>
    static T WheelInfo<T>(string path, GameObject history) where T : MonoBehaviour
    {
        var info = Add<T>(path, false);
        Set(info, "ObjHistory", history);
        Set(info, "m_navigateButtons", new Button[0]);
        return info;
    }

    /// <summary>The win banner (WinImageAnimScript) on a win popup: the banner image with 31 image children (child 30
    /// holds the amount text) and 30 stars. Its clip's events: the popup's enable (state 2) starts the banner, state 1
    /// shows its images half a second later; the banner's own end (state 2 again) starts nothing.</summary>
    static void WinBanner(string p)
    {
        Go(p).SetActive(false);
        Add<Image>(p + "/WinImage");
        for (int i = 0; i < 31; i++) Add<Image>(p + "/WinImage/" + i);
        Add<Text>(p + "/WinImage/30/Amount");
        for (int i = 0; i < 30; i++) Add<Image>(p + "/Stars/" + i);
        var anim = Add<Animator>(p);
        var banner = Add<WinImageAnimScript>(p);
        banner.m_WinImageAnim = anim; banner.m_winimageObj = Go(p + "/WinImage"); banner.m_starimages = Go(p + "/Stars");
        var start = typeof(WinImageAnimScript).GetMethod("AniamtionStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        bool running = false;
        anim.onParameter = (n, v) =>
        {
            if (n != "WinImage") return;
            if ((int)v == 1) { running = true; Clip(banner, (0.5f, banner.Enableimage)); }
            else if (running) running = false;
            else Clip(banner, (0f, () => start.Invoke(banner, null)));
        };
    }

    // ---- SingleJP ("SingleTargetJP", lt_type O)

    static void SingleTargetJP()
    {
        const string g = "CanvasGame";
        var game = Go(g, false);
        WheelCommon(g);

        // bet buttons "0".."9": ButtonImage (BetValue, DelOverlay, Overlay, ClearButton), remove mark, -, bet label
        var buttons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            string b = g + "/Bets/" + i;
            Add<Text>(b + "/ButtonImage/BetValue");
            Go(b + "/ButtonImage/DelOverlay"); Go(b + "/ButtonImage/Overlay");
            Go(b + "/Remove"); Go(b + "/Glow");
            Add<Image>(b + "/Bet"); Add<Text>(b + "/Bet/BetValue");
            for (int k = 0; k < 4; k++) Add<Image>(b + "/m_win/c" + k); // the win marker: child 1 blinks, child 3 shows
            Add<Text>(b + "/m_singleTimerimg/Text");
            Add<Button>(b); Add<AudioSource>(b);
            buttons[i] = Go(b);
            buttons[i].tag = "SingleBetButton";
            Add<SingleJPBetButtons>(b);
        }
        string[] chips = { "Toggle00", "Toggle0", "Toggle1", "Toggle2", "Toggle3", "Toggle4", "Toggle5", "Toggle6", "Toggle7" };
        foreach (var c in chips) { Add<Toggle>(g + "/Chips/" + c); Add<AudioSource>(g + "/Chips/" + c); Add<SingleJPChipsScript>(g + "/Chips/" + c); }

        // result list row prefab: time, multiplier, digit
        Kids("Prefabs/SJPResultElement", 3); Add<Image>("Prefabs/SJPResultElement/c2");

        Add<Image>(g + "/Main/CircleCountDown/Back"); Add<Image>(g + "/Main/CircleCountDown/Fill");
        Add<AudioSource>(g + "/Main");
        Add<Text>(g + "/Main/objServerTime"); Add<Text>(g + "/Main/objServerDate"); Add<Button>(g + "/Main/objPlay");
        var main = Add<SingleJPMainScript>(g + "/Main");
        Add<AutoSpinControler>(g + "/AutoSpin");
        main.singleBetButtons = buttons;
        main.objPrefabElement = Prefab("SJPResultElement");
        main.countdownColors = new[] { Color.red, Color.yellow, Color.white };
        main.resultColors = new[] { Color.white };
        main.m_toglesDesktop = main.m_toglesMobile = main.triplePaneToggles = new Toggle[0];
        for (int i = 0; i < 3; i++) main.m_winresetPos[i] = Go(g + "/WinReset" + i);
        On(main.objPlay.GetComponent<Button>(), main.Play);
        On(main.clearButton, main.ClearBets);
        On(main.m_doubleUpButton, main.DoubleBet);
        On(main.homeButton, main.ExitToMenu);
        On(main.m_oddBut, () => main.PlaceBetOddOrEven("Odd"));
        On(main.m_evenButt, () => main.PlaceBetOddOrEven("Even"));
        main.m_removeToggle.onValueChanged.AddListener(_ => main.RemoveBet());

        // wheel: its clip's events show the result and the win, then reset
        Go(g + "/Wheel/Spindle"); Add<AudioSource>(g + "/Wheel/Spindle");
        Add<Animator>(g + "/Wheel");
        var wheel = Add<SingleJPRotateWheelScript>(g + "/Wheel");
        wheel.mainScriptGameobject = main.gameObject;
        wheel.Spindel = Go(g + "/Wheel/Spindle");
        wheel.wheelText = new[] { Add<Text>(g + "/Wheel/N0"), Add<Text>(g + "/Wheel/N1"), Add<Text>(g + "/Wheel/N2") };
        wheel.sphereMaterial = new Material[10];
        for (int i = 0; i < 10; i++) wheel.sphereMaterial[i] = new Material((Shader)null);
        wheel.m_wheelSPrites = Sprites(10);
        wheel.GetComponent<Animator>().onTrigger = t =>
        {
            if (t == "Play") Clip(wheel, (2f, wheel.showResult), (1f, wheel.showWin), (2f, wheel.ResetAnim));
        };
        Add<SingleJPResultanimScript>(g + "/ResultAnim");
        Add<SingleJPRotateInnerWheelScript>(g + "/Wheel/Inner");
        // the winning digit's glow blinks while the main script's flag is 3
        var blink = Add<SingleJPBlinkScript>(g + "/Blink");
        for (int i = 0; i < 10; i++) blink.blinkingGUITexture[i] = Add<Image>(g + "/Bets/" + i + "/Glow");

        // history window (History picks the game's loader by lt_type)
        var hist = Go(g + "/HistoryWindow", false);
        Go(g + "/HistoryWindow/Back/HeadingPanel"); Go(g + "/HistoryWindow/Back/HeadingPanelRC");
        // the rows' bet detail popup opens under "CanvasHistory"
        Action<SingleJPHistoryDetailScript, bool> detail = (d, win) => (d.m_totalWinOpen, (d.m_historyDetail, d.m_historyDetailElement)) = (win, DetailPopup("SJPHistoryDetail"));
        HistoryRow(g + "/HistoryWindow/Back/Panel/PanelHistoryList/HistoryElement", detail).SetActive(false);
        HistoryRow(g + "/HistoryWindow/Back/Panel/PanelHistoryList/HistoryElementRC", detail).SetActive(false);
        Go("CanvasHistory");
        Add<Text>(g + "/HistoryWindow/TotalTotalBet"); Add<Text>(g + "/HistoryWindow/TotalTotalWin");
        Add<Text>(g + "/History/M_timerHisBack/Title"); Add<Text>(g + "/History/m_spinHisBack/Title");
        var history = Add<History>(g + "/History");
        history.objHistory = hist; history.recordesOn1Page = 10;
        On(main.history, history.OpenHistory);
        var info = WheelInfo<SingleJPInfoScript>(g + "/InfoWindow", hist);
        info.objPayout = Add<SingleJPPayoutScript>(g + "/InfoWindow/Payout").gameObject;
        main.InfoWindowPrefab = info.gameObject;
        // its close button hides the window and shows the sphere again, as InfoWindowShow hid it
        var close = Add<InfoWindowScript>(g + "/InfoWindow");
        close.m_navigateButtons = new Button[0];
        On(Add<Button>(g + "/InfoWindow/Close"), close.CloseInfoWindow);

        (main.m_ResultCanvas, main.m_ReportCanvas, main.m_gamewiseReportCanvas, main.ReprintPanel) = SharedScreens(); // Scenes.Screens.cs
        On(main.Resultbtn, main.OpenResultCanvas);
        On(main.Reportbtn, main.OpenReportPopup);
        // the report popup's buttons: the day-wise and game-wise reports, close
        On(Add<Button>(g + "/Main/m_reportPopup/Daywise"), main.OpenReportCanvas);
        On(Add<Button>(g + "/Main/m_reportPopup/Gamewise"), main.OpenGamewiseCanvas);
        On(Add<Button>(g + "/Main/m_reportPopup/Close"), main.CloseReportPopup);
        AdvanceDrawScreen(); // Scenes.Pick3.cs
        On(Add<Button>(g + "/Main/Advance"), main.OpenAdvanceDrawCanvas);
        Levels<SingleJpLevelSelector>("LevelSelector", game);
    }

    // ---- Single Target ("SingleTarget", lt_type B), from the MenuScript lobby

    static void SingleTarget()
    {
        const string g = "CanvasGame";
        var game = Go(g, false);
        WheelCommon(g);

        var buttons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            string b = g + "/Bets/" + i;
            Add<Text>(b + "/ButtonImage/BetValue");
            Go(b + "/ButtonImage/DelOverlay"); Go(b + "/ButtonImage/Overlay");
            Go(b + "/Remove"); Go(b + "/Glow");
            Add<Image>(b + "/Bet"); Add<Text>(b + "/Bet/BetValue");
            for (int k = 0; k < 4; k++) Add<Image>(b + "/m_win/c" + k); // the win marker: child 1 blinks, child 3 shows
            Add<Text>(b + "/m_singleTimerimg/Text");
            Add<Button>(b); Add<AudioSource>(b);
            buttons[i] = Go(b);
            buttons[i].tag = "SingleBetButton";
            Add<STBetButtons>(b);
        }
        foreach (var c in new[] { "Toggle00", "Toggle0", "Toggle1", "Toggle2", "Toggle3", "Toggle4", "Toggle5", "Toggle6", "Toggle7" })
        { Add<Toggle>(g + "/Chips/" + c); Add<AudioSource>(g + "/Chips/" + c); Add<STChipsScript>(g + "/Chips/" + c); }

        Kids("Prefabs/STResultElement", 3); Add<Image>("Prefabs/STResultElement/c2");

        Add<AudioSource>(g + "/Main");
        Add<Text>(g + "/Main/objServerTime"); Add<Text>(g + "/Main/objServerDate"); Add<Button>(g + "/Main/objPlay");
        var main = Add<STMainScript>(g + "/Main");
        Add<AutoSpinControler>(g + "/AutoSpin");
        main.singleBetButtons = buttons;
        main.objPrefabElement = Prefab("STResultElement");
        main.resultColors = new[] { Color.white };
        main.m_toglesDesktop = main.m_toglesMobile = main.triplePaneToggles = new Toggle[0];
        for (int i = 0; i < 3; i++) main.m_winresetPos[i] = Go(g + "/WinReset" + i);
        On(main.objPlay.GetComponent<Button>(), main.Play);
        On(main.clearButton, main.ClearBets);
        On(main.m_doubleUpButton, main.DoubleBet);
        On(main.homeButton, main.ExitToMenu);
        main.m_removeToggle.onValueChanged.AddListener(_ => main.RemoveBet());

        Add<Animator>(g + "/Wheel");
        var wheel = Add<STRotateWheelScript>(g + "/Wheel");
        wheel.mainScriptGameobject = main.gameObject;
        wheel.wheelText = new[] { Add<Text>(g + "/Wheel/N0"), Add<Text>(g + "/Wheel/N1"), Add<Text>(g + "/Wheel/N2") };
        wheel.GetComponent<Animator>().onTrigger = t =>
        {
            if (t == "Play") Clip(wheel, (3f, wheel.showWin), (2f, wheel.ResetAnim));
        };
        Add<STResultanimScript>(g + "/ResultAnim");
        Add<STRotateInnerWheelScript>(g + "/Wheel/Inner");
        Add<AudioSource>(g + "/Wheel/Inner/Marker"); Add<STWheelAudioScript>(g + "/Wheel/Inner/Marker");  // clicks as each marker passes
        var blink = Add<STBlinkScript>(g + "/Blink");
        for (int i = 0; i < 10; i++) blink.blinkingGUITexture[i] = Add<Image>(g + "/Bets/" + i + "/Glow");

        var hist = Go(g + "/HistoryWindow", false);
        Go(g + "/HistoryWindow/Back/HeadingPanel"); Go(g + "/HistoryWindow/Back/HeadingPanelRC");
        Action<STHistoryDetailScript, bool> detail = (d, win) => (d.m_totalWinOpen, (d.m_historyDetail, d.m_historyDetailElement)) = (win, DetailPopup("STHistoryDetail"));
        HistoryRow(g + "/HistoryWindow/Back/Panel/PanelHistoryList/HistoryElement", detail).SetActive(false);
        HistoryRow(g + "/HistoryWindow/Back/Panel/PanelHistoryList/HistoryElementRC", detail).SetActive(false);
        Go("CanvasHistory"); // the bet detail popup opens under it
        Add<Text>(g + "/HistoryWindow/TotalTotalBet"); Add<Text>(g + "/HistoryWindow/TotalTotalWin");
        Add<Text>(g + "/History/M_timerHisBack/Title"); Add<Text>(g + "/History/m_spinHisBack/Title");
        var history = Add<History>(g + "/History");
        history.objHistory = hist; history.recordesOn1Page = 10;
        On(main.history, history.OpenHistory);
        main.InfoWindowPrefab = WheelInfo<STInfoScript>(g + "/InfoWindow", hist).gameObject;

        Levels<STLevelselector>("LevelSelector", game);
    }

    /// <summary>A triple-panel bet button named by its number: ButtonImage (BetValue, ButtonLabel, overlays, ClearButton),
    /// remove mark, glow, the bet label (Image, ButtonLabel, BetValue), Win (4 children), Text and its input field.</summary>
    static GameObject PanelButton(string b, string tag, string input)
    {
        Add<Text>(b + "/ButtonImage/BetValue"); Add<Text>(b + "/ButtonImage/ButtonLabel");
        Go(b + "/ButtonImage/DelOverlay"); Go(b + "/ButtonImage/Overlay"); Add<Button>(b + "/ButtonImage/ClearButton");
        Go(b + "/Remove"); Go(b + "/Glow");
        Add<Image>(b + "/Bet"); Add<Text>(b + "/Bet/ButtonLabel"); Add<Text>(b + "/Bet/BetValue");
        Kids(b + "/Win", 4);
        Add<Text>(b + "/Text");
        Add<InputField>(b + "/" + input, false);
        Add<Button>(b); Add<AudioSource>(b);
        var go = Go(b);
        go.tag = tag;
        return go;
    }

    /// <summary>The result list row of the triple wheels: three groups of digit cells, then the time and multiplier.</summary>
    static GameObject TripleResultElement(string name)
    {
        string e = "Prefabs/" + name;
        for (int i = 0; i < 3; i++) Kids(e + "/G" + i + "/Row", 3 - i);
        Add<Text>(e + "/T/Row/Time"); Add<Text>(e + "/X");
        return Prefab(name);
    }

    /// <summary>The info window (InfoScript): history, payout and rules panes; the History object (outside it, so it starts
    /// with the scene) runs the game's loader.</summary>
    static void InfoWindow(string path, string historyPath)
    {
        Go(path, false);
        Add<Text>(path + "/HistoryWindow/Back/Text"); Go(path + "/HistoryWindow/Back/HeadingPanel"); Go(path + "/HistoryWindow/Back/HeadingPanelRC");
        Go(path + "/HistoryWindow/Panel/PanelHistoryList"); Go(path + "/HistoryWindow/Panel/PanelHistoryListMob");
        Go(path + "/HistoryWindow/Scrollbar");
        foreach (var bg in new[] { "HistoryElementBG", "HistoryElementRCBG", "HistoryElementMobBG", "HistoryElementRCMobBG" }) Go(path + "/HistoryWindow/" + bg);
        var infoScript = Add<InfoScript>(path);
        infoScript.ObjHistory = Host.Find(path + "/HistoryWindow");
        infoScript.m_navigateButtons = new Button[0];
        Add<Text>(historyPath + "/M_timerHisBack/Title"); Add<Text>(historyPath + "/m_spinHisBack/Title");
        var history = Add<History>(historyPath);
        history.objHistory = Host.Find(path + "/HistoryWindow"); history.recordesOn1Page = 10;
    }

    static void TripleDetail(TripleHistoryDetailScript d, bool win) => (d.boolWinTrans, (d.objHistoryPopUp, d.objHistoryPopUpElement)) = (win, DetailPopup("TripleHistoryDetail", "Close", "List", "Scrollbar", "Header"));

    // ---- TrippleJP ("TripleJackpot", lt_type P), a tab

    static void TripleJackpot()
    {
        const string g = "CanvasGame";
        var game = Go(g, false);
        WheelCommon(g);

        // the buttons' scripts come after the main script, whose Start makes the array they register in
        Go(g + "/Main");
        var singles = new GameObject[10];
        for (int i = 0; i < 10; i++) singles[i] = PanelButton(g + "/Single/" + i, "SingleBetButton", "InputFieldSingle");
        for (int i = 0; i < 100; i++) PanelButton(g + "/Double/" + i, "DoubleBetButton", "InputFieldDouble");
        for (int i = 0; i < 100; i++) PanelButton(g + "/Triple/" + i, "TrippleBetButton", "InputFieldTriple");
        foreach (var c in new[] { "Toggle00", "Toggle0", "Toggle1", "Toggle2", "Toggle3", "Toggle4", "Toggle5", "Toggle6", "Toggle7" })
        { Add<Toggle>(g + "/Chips/" + c); Add<AudioSource>(g + "/Chips/" + c); Add<TrippleJPChipsToggleScript>(g + "/Chips/" + c); }
        var panes = new Toggle[10];
        for (int i = 0; i < 10; i++) { panes[i] = Add<Toggle>(g + "/Panes/Toggle" + i); Add<TrippleJPPaneSelectedScript>(g + "/Panes/Toggle" + i); }

        Add<AudioSource>(g + "/Main"); Add<Canvas>(g + "/Main");
        Add<Text>(g + "/Main/objServerTime"); Add<Button>(g + "/Main/objPlay");
        var main = Add<TrippleJPMainScript>(g + "/Main");
        Add<AutoSpinControler>(g + "/AutoSpin");
        for (int i = 0; i < 10; i++) Add<TrippleJPSingleBetButtonScript>(g + "/Single/" + i);
        for (int i = 0; i < 100; i++) { Add<TrippleJPDoubleBetButtonsScript>(g + "/Double/" + i); Add<TrippleJPBetButtonScript>(g + "/Triple/" + i); }
        main.singleBetButtons = singles;
        main.objPrefabElement = TripleResultElement("TJPResultElement");
        main.resultColors = new[] { Color.red, Color.green, Color.blue };
        main.m_toglesDesktop = main.m_toglesMobile = main.triplePaneToggles = panes;
        On(main.objPlay.GetComponent<Button>(), main.Play);
        On(main.clearButton, main.ClearBets);
        On(main.m_doubleUpButton, main.DoubleBet);
        On(main.m_exitButton, main.ExitToMenu);
        main.m_removeToggle.onValueChanged.AddListener(_ => main.RemoveBet());
        Add<Canvas>(g + "/Main/historyCanvas");
        // lucky pick of n triples: "Buton" + n
        foreach (var n in new[] { 5, 10 }) { Add<AudioSource>(g + "/LuckyPick/Buton" + n); Add<TrippleJPBetLuckyPickScript>(g + "/LuckyPick/Buton" + n); }
        // lucky pick of n doubles: named n
        foreach (var n in new[] { 5, 10 }) { Add<AudioSource>(g + "/DoubleLuckyPick/" + n); Add<TrippleJPDoubleBetLuckyPickScript>(g + "/DoubleLuckyPick/" + n); }
        Lines<TrippleJPDoubleHorizontalBetScript, TrippleJPDoubleVerticalBetScript>(g + "/DoubleLines");
        Lines<TrippleJPHorizontalBetScript, TrippleJPVerticalBetScript>(g + "/TripleLines");
        LeftPanel<TrippleJPLeftPanelScript, TrippleJPOnToggleClickScript>(g + "/LeftPanel");
        // the settings panel (music toggle and volume) and the chip selector that folds against it
        Add<Toggle>(g + "/Settings/AudioToggle"); Add<AudioSource>(g + "/Settings");
        var sound = Add<SoundController>(g + "/Settings");
        sound.settingsMask = (RectTransform)Add<RectMask2D>(g + "/Settings/Mask").transform;
        Add<chipsSelectScript>(g + "/Chips").selectChipMask = (RectTransform)Go(g + "/Chips/Mask").transform;
        InfoWindow("InfoWindowNew", g + "/History");
        foreach (var k in new[] { "Single", "Double", "Triple" }) Add<Text>("InfoWindowNew/objPayout/" + k);
        Add<TrippleJPPayoutSchemeScript>("InfoWindowNew/objPayout");
        Add<Text>("InfoWindowNew/TotalTotalBet"); Add<Text>("InfoWindowNew/TotalTotalWin");
        main.InfoWindowPrefab = Host.Find("InfoWindowNew");
        // named as the rows History.DestoyAllRows takes away before a page is loaded again ("HistoryElement(Clone)"); its
        // bet detail popup opens under "Canvas History"
        main.objElement = HistoryRow<TripleHistoryDetailScript>("Prefabs/HistoryElement", TripleDetail);
        Go("Canvas History");

        var wheel = Add<TrippleJPWheelRotationScript>(g + "/Wheel");
        Set(main, "wheelRotationScript", wheel);
        wheel.wheel1Text = new Text[10]; wheel.wheel2Text = new Text[10]; wheel.wheel3Text = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            wheel.wheel1Text[i] = Add<Text>(g + "/Wheel/wheel1/" + i); wheel.wheel2Text[i] = Add<Text>(g + "/Wheel/wheel2/" + i); wheel.wheel3Text[i] = Add<Text>(g + "/Wheel/wheel3/" + i);
        }
        wheel.resultText = new[] { Add<Text>(g + "/Wheel/Result/R0"), Add<Text>(g + "/Wheel/Result/R1"), Add<Text>(g + "/Wheel/Result/R2") };
        wheel.sphreMaterial = new Material[100];
        for (int i = 0; i < wheel.sphreMaterial.Length; i++) wheel.sphreMaterial[i] = new Material((Shader)null);
        Add<TripleJPResultAnimScript>(g + "/Wheel/ResultAnimator");
        wheel.ResultAnimator = Add<Animator>(g + "/Wheel/ResultAnimator");
        wheel.WheelAnimator.onTrigger = t =>
        {
            if (t == "Play") Clip(wheel, (3f, () => wheel.StartCoroutine(wheel.ShowResult())));
        };

        WinBanner(g + "/Main/Winwindow");

        (main.m_ResultCanvas, main.m_ReportCanvas, main.m_gamewisereportcanvas, main.ReprintPanel) = SharedScreens();
        AdvanceDrawScreen();
        On(Add<Button>(g + "/Main/Advance"), main.OpenAdvanceDrawCanvas);
        Levels<TrippleLevelSelector>("LevelSelector", game);
    }

    // ---- Triple ("Triple", lt_type C), from the MenuScript lobby; as TrippleJP (a real outlet has no play button on the
    // timer: Countdown submits at the lock)

    static void Triple()
    {
        const string g = "CanvasGame";
        var game = Go(g, false);
        WheelCommon(g);

        // the buttons' scripts come after the main script, whose Start makes the array they register in
        Go(g + "/Main");
        var singles = new GameObject[10];
        for (int i = 0; i < 10; i++) singles[i] = PanelButton(g + "/Single/" + i, "SingleBetButton", "InputFieldSingle");
        for (int i = 0; i < 100; i++) PanelButton(g + "/Double/" + i, "DoubleBetButton", "InputFieldDouble");
        for (int i = 0; i < 100; i++) PanelButton(g + "/Triple/" + i, "TrippleBetButton", "InputFieldTriple");
        foreach (var c in new[] { "Toggle00", "Toggle0", "Toggle1", "Toggle2", "Toggle3", "Toggle4", "Toggle5", "Toggle6", "Toggle7" })
        { Add<Toggle>(g + "/Chips/" + c); Add<AudioSource>(g + "/Chips/" + c); Add<ChipsToggleScript>(g + "/Chips/" + c); }
        var panes = new Toggle[10];
        for (int i = 0; i < 10; i++) { panes[i] = Add<Toggle>(g + "/Panes/Toggle" + i); Add<TripplePaneSelectedScript>(g + "/Panes/Toggle" + i); }

        Add<AudioSource>(g + "/Main"); Add<Canvas>(g + "/Main");
        Add<Text>(g + "/Main/objServerTime"); Add<Button>(g + "/Main/objPlay");
        var main = Add<TripleMainScript>(g + "/Main");
        Add<AutoSpinControler>(g + "/AutoSpin");
        for (int i = 0; i < 10; i++) Add<SingleBetButtonScript>(g + "/Single/" + i);
        for (int i = 0; i < 100; i++) { Add<DoubleBetButtonsScript>(g + "/Double/" + i); Add<TrippleBetButtonScript>(g + "/Triple/" + i); }
        main.singleBetButtons = singles;
        main.objPrefabElement = TripleResultElement("TResultElement");
        main.resultColors = new[] { Color.red, Color.green, Color.blue };
        main.m_toglesDesktop = main.m_toglesMobile = main.triplePaneToggles = panes;
        On(main.objPlay.GetComponent<Button>(), main.Play);
        On(main.clearButton, main.ClearBets);
        On(main.m_doubleUpButton, main.DoubleBet);
        On(main.m_exitButton, main.ExitToMenu);
        main.m_removeToggle.onValueChanged.AddListener(_ => main.RemoveBet());
        Add<Canvas>(g + "/Main/historyCanvas");
        // lucky pick of n triples: "Buton" + n
        foreach (var n in new[] { 5, 10 }) { Add<AudioSource>(g + "/LuckyPick/Buton" + n); Add<TrippleBetLuckyPickScript>(g + "/LuckyPick/Buton" + n); }
        // lucky pick of n doubles: named n
        foreach (var n in new[] { 5, 10 }) { Add<AudioSource>(g + "/DoubleLuckyPick/" + n); Add<DoubleBetLuckyPickScript>(g + "/DoubleLuckyPick/" + n); }
        Lines<DoubleHorizontalBetScript, DoubleVerticalBetScript>(g + "/DoubleLines");
        Lines<TrippleHorizontalBetScript, TrippleVerticalBetScript>(g + "/TripleLines");
        LeftPanel<LeftPanelScript, OnToggleClickScript>(g + "/LeftPanel");
        InfoWindow("InfoWindowNew", g + "/History");
        // the payout page: base payouts and their multiples, filled as it opens
        foreach (var k in new[] { "Single", "Double", "Triple", "s1x", "s2x", "s3x", "s4x", "d1x", "d2x", "d3x", "d4x", "t1x", "t2x", "t3x", "t4x" }) Add<Text>("InfoWindowNew/objPayout/" + k);
        var payout = Add<PayoutSchemeScript>("InfoWindowNew/objPayout");
        Host.Find("InfoWindowNew").GetComponent<InfoScript>().objPayout = payout.gameObject;
        Add<Text>("InfoWindowNew/TotalTotalBet"); Add<Text>("InfoWindowNew/TotalTotalWin");
        main.InfoWindowPrefab = Host.Find("InfoWindowNew");
        // named as the rows History.DestoyAllRows takes away before a page is loaded again ("HistoryElement(Clone)"); its
        // bet detail popup opens under "Canvas History"
        main.objElement = HistoryRow<TripleHistoryDetailScript>("Prefabs/HistoryElement", TripleDetail);
        Go("Canvas History");

        var wheel = Add<WheelRotationScript>(g + "/Wheel");
        Set(main, "wheelRotationScript", wheel);
        wheel.wheel1Text = new Text[10]; wheel.wheel2Text = new Text[10]; wheel.wheel3Text = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            wheel.wheel1Text[i] = Add<Text>(g + "/Wheel/wheel1/" + i); wheel.wheel2Text[i] = Add<Text>(g + "/Wheel/wheel2/" + i); wheel.wheel3Text[i] = Add<Text>(g + "/Wheel/wheel3/" + i);
        }
        wheel.resultText = new[] { Add<Text>(g + "/Wheel/Result/R0"), Add<Text>(g + "/Wheel/Result/R1"), Add<Text>(g + "/Wheel/Result/R2") };
        var anim = Add<TripleResultAnimScript>(g + "/Wheel/ResultAnimator");
        wheel.ResultAnimator = Add<Animator>(g + "/Wheel/ResultAnimator");
        wheel.WheelAnimator.onTrigger = t =>
        {
            if (t == "Play") Clip(wheel, (3f, () => wheel.StartCoroutine(wheel.ShowResult())));
        };
        var end = typeof(TripleResultAnimScript).GetMethod("TripleResultAnimEnd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        wheel.ResultAnimator.onTrigger = t =>
        {
            if (t == "Play") Clip(anim, (1f, () => end.Invoke(anim, null)));
        };

        Levels<TrippleLevelSelector>("LevelSelector", game);
    }

    // ---- DoubleJP ("DOUBLEJP", lt_type E), a tab; its main script carries the level choice (PlayLevel1)

    static void DOUBLEJP()
    {
        const string g = "CanvasGame";
        WheelCommon(g);
        foreach (var n in new[] { "+", "-", "ZoomOn", "ZoomOff" }) Add<Button>(g + "/Zoom/" + n);
        Add<AudioSource>(g + "/Sound"); Add<DoubleChanceSound>(g + "/Sound"); // before Main: its Start sets the sound the countdown plays
        Go(g + "/Main");
        // bet buttons: the number text, BetInsterImage (BetValue, BetNumber), WinImage; the main script's Awake names them
        void Buttons(string container, int n, string tag)
        {
            for (int i = 0; i < n; i++)
            {
                string b = g + "/" + container + "/b" + i;
                Add<Text>(b + "/Number"); Add<Image>(b + "/BetInsterImage"); Add<Text>(b + "/BetInsterImage/BetValue"); Add<Text>(b + "/BetInsterImage/BetNumber");
                Add<Image>(b + "/WinImage"); Kids(b + "/WinImage", 4);
                Add<Button>(b); Add<AudioSource>(b);
                Go(b).tag = tag;
            }
        }
        Buttons("Double", 100, "DoubleIn"); Buttons("Fsingle", 10, "FsingleIn"); Buttons("Ssingle", 10, "SsingleIn");
        foreach (var c in new[] { "Chip1", "Chip5", "Chip10", "Chip20", "Chip50", "Chip100", "Chip500", "Chip1k", "Chip5k" })
        { Add<Toggle>(g + "/Chips/" + c); Add<AudioSource>(g + "/Chips/" + c); Add<DoubleJPChipsToggleScript>(g + "/Chips/" + c); }
        Add<Animator>(g + "/Table"); Add<NumberTableZoom>(g + "/Table");

        Kids("Prefabs/DJPResultElement", 5);
        Add<Text>(g + "/Main/WheelWinimg/Icon"); Add<Text>(g + "/Main/WheelWinimg/N0"); Add<Text>(g + "/Main/WheelWinimg/N1");
        foreach (var b in new[] { "objPlay", "doubleUpButton", "lastBetButton", "hisotryButton", "Exitbutton", "undobutton", "clearButton" }) Add<Button>(g + "/Main/" + b);
        Add<Canvas>(g + "/Main"); Add<AudioSource>(g + "/Main"); Add<Text>(g + "/Main/objCountdownTimer/Text");
        var main = Add<DoubleMainSCript>(g + "/Main");
        main.DoubleNumberContainer = Go(g + "/Double"); main.FsingleNumberContainer = Go(g + "/Fsingle"); main.SsingleNumberContainer = Go(g + "/Ssingle");
        main.objresultlistParent = Go(g + "/ResultList");
        main.ObjResult = Prefab("DJPResultElement");
        Kids("Prefabs/DJPHistoryElement", 9);
        foreach (var (c, win) in new[] { ("c4", false), ("c5", true) })
        {
            var d = DetailCell<DoubleHistoryDetailScript>(Go("Prefabs/DJPHistoryElement/" + c), x => x.OpenHistoryDetails(win));
            (d.objHistoryPopUp, d.objHistoryPopUpElement) = DetailPopup("DJPHistoryDetail", "Close", "List", "Scrollbar", "Header");
        }
        Go("Canvas History"); // the bet detail popup opens under it
        main.Prefab = Prefab("DJPHistoryElement");
        Add<AutoSpinControler>(g + "/AutoSpin");
        for (int i = 0; i < 100; i++) Add<DoubleJPBetbuttonScript>(g + "/Double/b" + i);
        for (int i = 0; i < 10; i++) { Add<DoubleJPFsingleBetbuttonScript>(g + "/Fsingle/b" + i); Add<DoubleJPSsingleBetbuttonScript>(g + "/Ssingle/b" + i); }
        // column (i, i+10, ..) and row (10i..10i+9) bets, named by their number
        for (int i = 0; i < 10; i++) { Add<DoubleJPHorizontalBetbutton>(g + "/Horizontal/" + i); Add<DoubleJPVerticalBetbutton>(g + "/Vertical/" + i); }
        On(main.objPlay.GetComponent<Button>(), main.Play);
        On(main.clearButton.GetComponent<Button>(), main.ClearBets);
        On(main.undobutton.GetComponent<Button>(), main.Undone);
        On(main.doubleUpButton.GetComponent<Button>(), main.DoubleBet);
        On(main.lastBetButton.GetComponent<Button>(), main.OnClickLastBet);
        On(main.hisotryButton.GetComponent<Button>(), main.hisotry);
        On(main.Exitbutton.GetComponent<Button>(), main.ExitToMenu);
        On(Host.Find(g + "/Zoom/+").GetComponent<Button>(), main.plus);
        On(Host.Find(g + "/Zoom/-").GetComponent<Button>(), main.minus);
        On(Add<Button>(g + "/Main/Level1"), main.PlayLevel1);
        // the family toggles F1 (a double button's family) and F2 (the fixed 20 numbers, bet at once), each turning the other off
        var f1 = Add<OnPointerClickScript>(g + "/Main/F1Button"); f1.F2Button = main.F2Button;
        var f2 = Add<OnPointerClickScriptt>(g + "/Main/F2Button"); f2.F1Button = main.F1Button;
        WinBanner(g + "/Main/WinPopup");

        Add<AudioSource>(g + "/Wheel");
        var wheel = Add<DoubleJPWheelRotationScript>(g + "/Wheel");
        main.wheelRotationScript = wheel;
        wheel.wheel1Text = new Text[10]; wheel.wheel2Text = new Text[10];
        for (int i = 0; i < 10; i++) { wheel.wheel1Text[i] = Add<Text>(g + "/Wheel/wheel1/" + i); wheel.wheel2Text[i] = Add<Text>(g + "/Wheel/wheel2/" + i); }
        wheel.resultText = new[] { Add<Text>(g + "/Wheel/Result/R0"), Add<Text>(g + "/Wheel/Result/R1") };
        wheel.sphreMaterial = new Material[100];
        for (int i = 0; i < wheel.sphreMaterial.Length; i++) wheel.sphreMaterial[i] = new Material((Shader)null);
        wheel.WheelAnimator.onTrigger = t =>
        {
            if (t == "Play") Clip(wheel, (3f, wheel.WheelStop));
        };

        var click = Add<DoubleHistoryClick>(g + "/HistoryClick");
        click.recordesOn1Page = 10;
        click.HistoryParent = main.Parent;
        // the info window (the main script's InfoWindowPrefab, which nothing in the game opens)
        var info = Add<DoubleJPinfoScript>(g + "/InfoWindow", false);
        info.m_navigateButtons = new GameObject[0];
        main.InfoWindowPrefab = info.gameObject;

        (main.m_ResultCanvas, main.m_ReportCanvas, main.m_gamewisecanvas, main.ReprintPanel) = SharedScreens();
        AdvanceDrawScreen();
        On(Add<Button>(g + "/Main/Advance"), main.OpenAdvanceDrawCanvas);
    }
}
