// The roulette scenes ("Roulette", European, which MenuScript loads for RouletteTable/Timer/Spin; "ARoulette", American with
// 00 = 37, for AmericanRouletteTimer/Spin): the level selector, then the table (RouletteMainScript on CanvasTableUI with its
// bet spots), the controls (CanvasMain), the result and history panels (TopLeftCamera, TopRightCamera, History) and the
// wheel. European wheel: CameraScript, BallAnimScript, start triggers, pockets with StopBall; WheelPhysics stands in for the
// physics engine that lets the wheel and ball touch the triggers. American wheel: CameraScript, BallAnimationScript,
// StartBallAnimationPosition, StopBallPostion; BallAnimationEvents stands in for the ball clip's animation events. Bet
// spots are named by the numbers they cover joined by '-' and tagged with their kind, as ButtonMouseEvent parses them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The table's bet spots: (name, tag), 157 European, 164 American with the 00 (37) spots (Globals.NumberOfButtons =
    /// the game's combination).</summary>
    public static List<(string Name, string Tag)> RouletteSpots(bool american = false)
    {
        var s = new List<(string, string)>();
        void Add(string tag, IEnumerable<int> nums) => s.Add((string.Join("-", nums), tag));
        var one = Enumerable.Range(1, 36).ToList();
        for (int n = 0; n <= (american ? 37 : 36); n++) Add("Straight-up", new[] { n });
        foreach (var n in one.Where(n => n % 3 != 0)) Add("Split", new[] { n, n + 1 });
        foreach (var n in one.Where(n => n <= 33)) Add("Split", new[] { n, n + 3 });
        foreach (var n in new[] { 1, 2, 3 }) Add("Split", new[] { 0, n });
        if (american) { Add("Split", new[] { 0, 37 }); Add("Split", new[] { 37, 2 }); Add("Split", new[] { 37, 3 }); }
        foreach (var n in one.Where(n => n % 3 == 1)) Add("Street", new[] { n, n + 1, n + 2 });
        Add("Street", new[] { 0, 1, 2 }); Add("Street", new[] { 0, 2, 3 });
        if (american) { Add("Street", new[] { 0, 37, 2 }); Add("Street", new[] { 37, 2, 3 }); }
        foreach (var n in one.Where(n => n <= 32 && n % 3 != 0)) Add("Corner", new[] { n, n + 1, n + 3, n + 4 });
        Add("Corner", new[] { 0, 1, 2, 3 });
        if (american) Add("Five line", new[] { 0, 37, 1, 2, 3 });
        foreach (var n in one.Where(n => n <= 31 && n % 3 == 1)) Add("Six line", Enumerable.Range(n, 6));
        int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        foreach (var f in new Func<int, bool>[] { n => n <= 12, n => n > 12 && n <= 24, n => n > 24, n => n % 3 == 0, n => n % 3 == 2, n => n % 3 == 1 })
            Add("Dozen", one.Where(f));
        foreach (var f in new Func<int, bool>[] { n => n <= 18, n => n > 18, n => red.Contains(n), n => !red.Contains(n), n => n % 2 == 1, n => n % 2 == 0 })
            Add("Outer", one.Where(f));
        return s;
    }

    /// <summary>Tier groups: a number with its two neighbours each side on the wheel, then the four fixed groups
    /// (last four children, as ButtonMouseEvent expects).</summary>
    static IEnumerable<string> RouletteTiers()
    {
        int[] wheel = { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };
        for (int i = 0; i < 37; i++) yield return string.Join("-", Enumerable.Range(i - 2, 5).Select(k => wheel[(k + 37) % 37]));
        yield return "5-8-10-11-13-16-23-24-27-30-33-36";
        yield return "6-9-14-17-17-20-31-34-1";
        yield return "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35";
        yield return "0-3-12-15-32-35-26";
    }

    static void Roulette() => RouletteScene(false);
    static void ARoulette() => RouletteScene(true);

    static void RouletteScene(bool american)
    {
        int pockets = american ? 38 : 37;
        Add<UnityEngine.EventSystems.EventSystem>("EventSystem");
        var canvases = new List<GameObject>();

        // ---- the table: bet spots, tiers, chip containers, hover images, trophies
        var table = Go("CanvasTableUI", false); canvases.Add(table);
        Add<Text>("CanvasTableUI/TestingText");
        Add<Text>("CanvasTableUI/ToolTip");
        bool prefabs = Host.Find("Prefabs/Coin1") == null; // the Prefabs root outlives the scene: made at the first roulette load
        var coinPrefabs = new[] { "1", "2", "5", "10", "50", "100", "500", "1000", "2000", "5000" }.Select(v =>
        {
            var c = Prefab("Coin" + v);
            if (!prefabs) return c;
            Host.Add<RectTransform>(c);
            Add<Image>("Prefabs/Coin" + v + "/ChipImage");
            Add<Text>("Prefabs/Coin" + v + "/Amount");
            Go("Prefabs/Coin" + v + "/Overlay", false);
            return c;
        }).ToArray();
        // each spot's LineRendering (drag-select bets; play, the last seconds and the tier zoom switch it off) sees the
        // table through one camera
        var tableCamera = Add<Camera>("TableCamera");
        foreach (var (name, tag) in RouletteSpots(american))
        {
            var b = Go("CanvasTableUI/BetButtons/" + name); b.tag = tag;
            Host.Add<Image>(b); Host.Add<AudioSource>(b); Host.Add<ButtonMouseEvent>(b);
            var line = Host.Add<LineRendering>(b);
            UnityEngine.Object.Destroy(line.m_cam.gameObject);
            line.m_cam = tableCamera;
        }
        foreach (var name in american ? Enumerable.Empty<string>() : RouletteTiers())
        {
            var b = Go("CanvasTableUI/TiersButtons/" + name); b.tag = "TiersGroup";
            Host.Add<Button>(b); Host.Add<AudioSource>(b); Host.Add<ButtonMouseEvent>(b);
        }
        Go("CanvasTableUI/CoinInstancesContainer");
        Go("CanvasTableUI/WinCoinInstancesContainer");
        Go("CanvasTableUI/SwapObject");
        Add<Button>("CanvasTableUI/TierImage");
        foreach (var k in new[] { "a", "b", "c" }) Go("CanvasTableUI/TierImage/" + k);
        Go("CanvasTableUI/TierImageDesktop/Image");
        Go("CanvasTableUI/TiersButtons");
        for (int n = 0; n < pockets; n++)
        {
            Add<Image>("CanvasTableUI/MouseOver/ButtonMouseOver" + n);
            Add<Image>("CanvasTableUI/MouseOver/" + n + "T");
            Go("CanvasTableUI/Trophies/Trophy" + n);
        }

        // ---- controls, chips and the level / history windows
        var main = Go("CanvasMain", false); canvases.Add(main);
        Host.Add<Canvas>(main);
        var rm = Add<RouletteMainScript>("CanvasTableUI");
        rm.BetButtons = Host.Find("CanvasTableUI/BetButtons");
        rm.m_betsTierschild = Host.Find("CanvasTableUI/TiersButtons");
        rm.CoinInstancesContainer = Host.Find("CanvasTableUI/CoinInstancesContainer");
        rm.WinCoinInstancesContainer = Host.Find("CanvasTableUI/WinCoinInstancesContainer");
        rm.m_swapObject = Host.Find("CanvasTableUI/SwapObject");
        rm.m_TierImage = Host.Find("CanvasTableUI/TierImage");
        rm.m_ShowToolTipText = Host.Find("CanvasTableUI/ToolTip").GetComponent<Text>();
        rm.chipPrefabs = coinPrefabs;
        rm.m_imageMasks = new[] { Go("CanvasMain/ImageMask", false) };
        rm.objPlay = Add<Button>("CanvasMain/Play").gameObject;
        rm.m_reset = Add<Button>("CanvasMain/Reset");
        rm.m_undo = Add<Button>("CanvasMain/Undo");
        rm.m_doubleUp = Add<Button>("CanvasMain/DoubleUp");
        rm.m_lastbeButtont = Add<Button>("CanvasMain/LastBet");
        rm.m_autoButton = Add<Button>("CanvasMain/Auto");
        rm.deleteBetToggle = Add<Toggle>("CanvasMain/DeleteBet");
        rm.autoInputField = Add<InputField>("CanvasMain/AutoCount");
        rm.balanceText = Add<Text>("CanvasMain/Balance");
        rm.totalBettext = Add<Text>("CanvasMain/TotalBet");
        rm.winamouttext = Add<Text>("CanvasMain/Win");
        rm.m_Chippanel = Go("CanvasMain/ChipPanel");
        On(rm.objPlay.GetComponent<Button>(), rm.Play);
        On(rm.m_reset, rm.Reset);
        On(rm.m_undo, rm.Undone);
        On(rm.m_doubleUp, rm.DoubleUp);
        On(rm.m_lastbeButtont, rm.LastBet);
        if (!american)
        {
            // the tier view: the tier image zooms in (its groups take bets), the zoom-out button (shown then) back
            On(rm.m_TierImage.GetComponent<Button>(), rm.zoomInTier);
            On(rm.m_zoomoutbutt, rm.zoomOutTier);
            rm.m_zoomoutbutt.gameObject.SetActive(false);
        }

        var chipPanel = Add<ChipScript>("CanvasMain/ChipPanel");
        chipPanel.chipContainer = Go("CanvasMain/ChipPanel/ChipContainer").transform;
        Add<AudioSource>("CanvasMain/ChipPanel/ChipContainer");
        chipPanel.chips = new[] { "1", "5", "10", "25", "50", "100", "500", "1000", "5000", "10000" }.Select(v =>
        {
            var c = Prefab(v);
            if (!prefabs) return c.GetComponent<Button>();
            Add<Text>("Prefabs/" + v + "/Label");
            Host.Add<ChipClickScript>(c);
            return Host.Add<Button>(c);
        }).ToArray();

        var auto = Add<AutoSpinControler>("CanvasMain/AutoSpin");
        auto.window = Go("CanvasMain/AutoSpin/Window", false); auto.count = rm.autoInputField;
        On(rm.m_autoButton, () => auto.window.SetActive(true));
        Add<Button>("CanvasMain/Info");
        var history = Add<History>("CanvasMain/HistoryButton");
        Host.Add<Button>(history.gameObject);
        On(history.GetComponent<Button>(), history.OpenHistory);
        history.recordesOn1Page = 10;
        var box = history.objHistory = Go("HistoryBox", false);
        history.M_timerHisBack = Go("HistoryBox/Back/TimerHeading"); history.m_spinHisBack = Go("HistoryBox/Back/SpinHeading");
        Add<Text>("HistoryBox/Back/HeadingPanel/Text"); Add<Text>("HistoryBox/Back/HeadingPanelRC/Text");
        On(Add<Button>("HistoryBox/Close"), history.CloseButtonClick);
        foreach (var row in new[] { "HistoryElement", "HistoryElementRC" })
        {
            var p = "HistoryBox/Back/Panel/PanelHistoryList/" + row;
            Go(p, false);
            foreach (var f in new[] { "OpeningBalance", "ClosingBalance", "BalanceChange", "PlayDraw", "TransactionID", "Date", "Rollingommision" })
                if (f != "Rollingommision" || row.EndsWith("RC")) Add<Text>(p + "/" + f + "/Text");
            foreach (var f in new[] { "TotalBet", "TotalWin" }) // each a button (its label the amount) that opens the bet detail popup
            {
                var b = Add<Button>(p + "/" + f);
                var d = Add<HistoryDetailScript>(p + "/" + f);
                d.boolWinTrans = f == "TotalWin"; d.objHistoryPopUp = Prefab("HistoryDetail"); d.objHistoryPopUpElement = Prefab("HistoryDetailRow");
                On(b, d.OpenHistoryDetails);
            }
            Add<Image>(p + "/Result/Image");
        }

        // the bet detail popup: child 0 holds the row list at 1/0 and the heading texts at 3
        if (prefabs)
        {
            foreach (var k in new[] { "Back/Close", "Back/List/Content", "Back/Title" }) Go("Prefabs/HistoryDetail/" + k);
            for (int i = 0; i < 3; i++) Add<Text>("Prefabs/HistoryDetail/Back/Heading/Text" + i);
            Add<Text>("Prefabs/HistoryDetailRow/Numbers/Text"); Add<Text>("Prefabs/HistoryDetailRow/Amounts/Text");
            Host.Add<Image>(Host.Find("Prefabs/HistoryDetailRow"));
        }

        var selector = Go("RouletteLevelSelector");
        Go("RouletteLevelSelector/Back");
        Add<Image>("RouletteLevelSelector/Header");
        Add<Text>("RouletteLevelSelector/RLSBalance");
        for (int i = 1; i <= 5; i++)
            foreach (var k in new[] { "InnerMin", "InnerMax", "OuterMin", "OuterMax" }) Add<Text>("RouletteLevelSelector/Limits/" + k + i + "/Text");
        var rls = Host.Add<RouletteLevelSelector>(selector);
        rls.arrSprite = new Sprite[3];
        rls.m_mobilerouleteObj = null;
        var levels = new Action[] { rls.PlayLevel1, rls.PlayLevel2, rls.PlayLevel3, rls.PlayLevel4, rls.PlayLevel5 };
        for (int i = 0; i < 5; i++) On(Add<Button>("RouletteLevelSelector/Level" + (i + 1)), levels[i]);

        // ---- result panels: top left (countdown, result, statistics, history rows), top right (result list)
        var tl = Go("TopLeftCamera", false); canvases.Add(tl);
        Host.Add<AudioSource>(tl);
        Go("TopLeftCamera/RemainingTimeClock"); Add<Image>("TopLeftCamera/BetStatusImage"); Add<Image>("TopLeftCamera/Clocker");
        Add<Image>("TopLeftCamera/ResultBG/ResultColor"); Add<Text>("TopLeftCamera/ResultBG/ResultTextValue");
        foreach (var k in new[] { "In12", "In18", "InEO", "InRB", "OccurRed", "OccurBlack", "OccurOdd", "OccurEven" }) Add<Text>("TopLeftCamera/" + k);
        for (int i = 1; i <= 5; i++) { Add<Text>("TopLeftCamera/Hot" + i + "/Text"); Add<Image>("TopLeftCamera/Hot" + i); Add<Text>("TopLeftCamera/Cold" + i + "/Text"); Add<Image>("TopLeftCamera/Cold" + i); }
        // the info window (TopLeftCamera.infoWindow, opened by Info): SupportScript shows each bet kind's pay on a stake of 10
        var info = Go("TopLeftCamera/infoWindow", false);
        foreach (var k in new[] { "Single", "Double", "Triple", "Quadruple1", "Quadruple2", "Hextuple", "DuoDecouple", "OctoDecouple" })
            Add<Text>("TopLeftCamera/infoWindow/" + k);
        Host.Add<SupportScript>(info);
        var top = Host.Add<TopLeftCamera>(tl);
        On(Host.Find("CanvasMain/Info").GetComponent<Button>(), top.OpenSupport);
        On(Add<Button>("TopLeftCamera/infoWindow/Close"), top.CloseSupport);
        top.clip = new AudioClip[pockets];
        top.objServerTime = Add<Text>("TopLeftCamera/ServerTime").gameObject;
        top.objRemainingTime = Add<Text>("TopLeftCamera/RemainingTime").gameObject;
        top.objRouletteMainScript = rm;
        top.m_historyBox = box;
        top.m_headingBg = Add<Text>("HistoryBox/Back/Heading/Text").transform.parent.gameObject;
        top.m_canvasTableObjects = new GameObject[0]; top.m_rouletteScreenObects = new GameObject[0];
        On(Add<Button>("TopLeftCamera/Exit"), top.BackToMenu);
        top.exitGameButton = Host.Find("TopLeftCamera/Exit").GetComponent<Button>();

        var tr = Go("TopRightCamera", false); canvases.Add(tr);
        Go("TopRightCamera/ResultList/Heading"); Go("TopRightCamera/Scrollbar");
        var trc = Host.Add<TopRightCamera>(tr);
        // a result row: European, the number's colour image with its text, then four label texts; American, the number text
        var rowName = american ? "ResultRowAmerican" : "ResultRowEuropean";
        bool rowPrefab = Host.Find("Prefabs/" + rowName) == null;
        trc.objPrefabElement = Prefab(rowName);
        if (rowPrefab && american) { Host.Add<Image>(trc.objPrefabElement); Add<Text>("Prefabs/" + rowName + "/Number"); }
        else if (rowPrefab)
        {
            Host.Add<Image>(trc.objPrefabElement);
            Add<Image>("Prefabs/" + rowName + "/Number"); Add<Text>("Prefabs/" + rowName + "/Number/Text");
            foreach (var k in new[] { "EO", "Half", "Dozen", "Column" }) Add<Text>("Prefabs/" + rowName + "/" + k);
        }

        // ---- the wheel. European: cameras, start triggers, pockets (number trigger + StopBall), the ball. American: the ball
        // and inner wheel animations, their start (StartBallAnimationPosition) and stop (StopBallPostion) scripts.
        var wheel = Go("Wheel", false); canvases.Add(wheel);
        Host.Add<Animator>(Go("Wheel/TopMiddleCamera")); Host.Add<Camera>(Host.Find("Wheel/TopMiddleCamera"));
        // the wheel camera's letterbox to 16:9 (CameraTest) and field of view by aspect ratio (AspectRatioHandler)
        Add<CameraTest>("Wheel/TopMiddleCamera"); Add<AspectRatioHandler>("Wheel/TopMiddleCamera");
        var ball = Go("Wheel/ball_animation");
        Host.Add<Animator>(ball);
        Host.Add<MeshCollider>(Go("Wheel/ball_animation/Ball", false));
        Host.Add<AudioSource>(ball);
        if (american)
        {
            Host.Add<BallAnimationScript>(ball).animSoundClip = new AudioClip[20];
            Host.Add<Animator>(Go("Wheel/inner wheel(421fr)"));
            Add<StartBallAnimationPosition>("Wheel/BallStart");
            Add<StopBallPostion>("Wheel/BallStop").objCanvasMain = main;
            Add<CameraScript>("Wheel/Cameras");
            Add<BallAnimationEvents>("Wheel/Events");
            rls.m_canvas = canvases.ToArray();
            return;
        }
        var zoom = Add<RouletteZoomScript>("Wheel/Zoom");
        foreach (var g in new[] { zoom.UiImageMask, zoom.AutoFrame, zoom.Auto, zoom.History, zoom.Point, zoom.WinPoints, zoom.BetsPoints, zoom.MinMaxTable })
            Host.Add<Image>(g);
        foreach (var g in new[] { zoom.Point, zoom.WinPoints, zoom.BetsPoints, zoom.MinMaxTable })
            for (int i = 0; i < (g == zoom.MinMaxTable ? 4 : 2); i++) Host.Add<Text>(Go(RoulettePath(g) + "/Text" + i));
        Host.Add<Text>(zoom.TranId);
        var anim = Host.Add<BallAnimScript>(ball);
        anim.animSoundClip = new AudioClip[20];
        anim.NumberTriggers = new BoxCollider[37];
        for (int n = 0; n <= 36; n++)
        {
            var pocket = Go("Wheel/inner_wheel2/Pocket" + n);
            Go("Wheel/inner_wheel2/Pocket" + n + "/Number" + n);
            anim.NumberTriggers[n] = Host.Add<BoxCollider>(pocket);
            anim.NumberTriggers[n].enabled = false;
            Host.Add<StopBall>(pocket).objCanvasMain = main;
        }
        for (int i = 1; i <= 8; i++)
        {
            Host.Add<BoxCollider>(Go("Wheel/StartTriggers" + i));
            Add<StartTriggerScript>("Wheel/StartTriggers" + i + "/" + i);
        }
        Add<CameraScript>("Wheel/Cameras");
        Add<WheelPhysics>("Wheel/Physics");

        rls.m_canvas = canvases.ToArray();
    }

    static string RoulettePath(GameObject g)
    {
        var p = g.name;
        for (var t = g.transform.parent; t != null; t = t.parent) p = t.gameObject.name + "/" + p;
        return p;
    }
}

/// <summary>
/// Stands in for the physics engine of the wheel: while a draw is animated, every enabled pocket (number trigger) passes
/// the start triggers whose collider is on; once the ball is out, it rolls through every pocket for a second and a half.
/// The scripts' own OnTriggerEnter decide which touch counts.
/// </summary>
public class WheelPhysics : MonoBehaviour
{
    float ballOut = -1;

    void Update()
    {
        var wheel = BallAnimScript.thisObj;
        if (wheel == null || !Globals.boolAnimRunnig) { ballOut = -1; return; }
        foreach (var s in transform.parent.GetComponentsInChildren<StartTriggerScript>())
        {
            var c = s.transform.parent.GetComponent<BoxCollider>();
            if (c == null || !c.enabled) continue;
            foreach (var n in wheel.NumberTriggers.Where(n => n.enabled)) if (s.gameObject.activeInHierarchy) Touch(s, n);
        }
        var ball = wheel.transform.GetChild(0);
        if (!ball.gameObject.activeSelf) { ballOut = -1; return; }
        if (ballOut < 0) ballOut = Time.time;
        if (Time.time - ballOut < 1.5f) return;
        foreach (var p in transform.parent.GetComponentsInChildren<StopBall>()) if (ball.gameObject.activeSelf) Touch(p, ball.GetComponent<Collider>());
    }

    static void Touch(MonoBehaviour m, Collider other) =>
        m.GetType().GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(m, new object[] { other });
}

/// <summary>
/// Stands in for the American ball clip's animation events: once StartBallAnimationPosition brings the ball out, the clip's
/// first frame calls BallAnimationScript.BallAnimationStart and StopBallPostion.InnerWheelAnimationStart, and its end
/// (three seconds on) BallAnimationScript.CallStopBallAnimation.
/// </summary>
public class BallAnimationEvents : MonoBehaviour
{
    float started = -1;

    void Update()
    {
        var start = StartBallAnimationPosition.starBallAnimationObj;
        if (start == null || !start.objBallAnimaion.transform.GetChild(0).gameObject.activeSelf || StopBallPostion.boolAnimOver) { started = -1; return; }
        if (started < 0)
        {
            started = Time.time;
            BallAnimationScript.thisObj.BallAnimationStart();
            StopBallPostion.m_stopBall.InnerWheelAnimationStart();
        }
        else if (Time.time - started >= 3) BallAnimationScript.thisObj.CallStopBallAnimation();
    }
}
