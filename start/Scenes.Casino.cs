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

    // ---- Keno (lt_type K): 80 bet buttons, 20 result balls, cart table, scheme table, history, result list

    static void Keno()
    {
        Add<EventSystem>("EventSystem");
        Add<AutoSpinControler>("AutoSpin"); // its Start sets AutoSpinControler.thisObj, which KenoMainScript.Start reads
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
            Host.Add<KenoHistoryDetailScript>(e.transform.Find("TotalBet").gameObject);
            Host.Add<KenoHistoryDetailScript>(e.transform.Find("TotalWin").gameObject);
        }
        Add<Text>("KenoHistory/Back/Panel/TotalTotalBet/Text"); Add<Text>("KenoHistory/Back/Panel/TotalTotalWin/Text");
        Add<Button>("KenoHistory/Back/Close");
        Host.Find("KenoHistory").SetActive(false);
        var history = Add<History>("Keno/History");
        history.objHistory = Host.Find("KenoHistory"); history.recordesOn1Page = 10;
        On(main.historyButton, history.OpenHistory);
        On(Host.Find("KenoHistory/Back/Close").GetComponent<Button>(), history.CloseButtonClick);
    }
}
