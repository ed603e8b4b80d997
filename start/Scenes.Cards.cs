// Scenes of the card and dice tables reached from the MenuScript lobby: Baccarat (lt_type T), Andar Bahar (N) and
// Three Dice (I). Each opens on its level selector; choosing a level turns on the table canvas with the game's scripts.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] chipNames = { "1", "10", "50", "100", "500", "1000", "5000", "10000", "25000", "100000" };

    /// <summary>The ten chip toggles of a chip row prefab, named by value (the scripts parse the names).</summary>
    static Toggle[] Chips<T>(string prefab) where T : Component
    {
        var chips = new Toggle[10];
        for (int i = 0; i < 10; i++)
        {
            chips[i] = Add<Toggle>("Prefabs/" + prefab + "/" + chipNames[i]);
            Host.Add<AudioSource>(chips[i].gameObject);
            Host.Add<T>(chips[i].gameObject);
        }
        return chips;
    }

    /// <summary>A chip on the table: ChipImage, Label and Overlay, child 0 blinks on a win.</summary>
    static GameObject[] TableChips(string prefab)
    {
        var chips = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var p = "Prefabs/" + prefab + chipNames[i];
            Add<Image>(p + "/ChipImage");
            Add<Text>(p + "/Label");
            Go(p + "/Overlay", false);
            Host.Add<RectTransform>(chips[i] = Go(p));
        }
        return chips;
    }

    /// <summary>The level selector's five Min/Max labels and level buttons.</summary>
    static void Levels(string root, System.Action[] play)
    {
        for (int i = 1; i <= 5; i++)
        {
            Add<Text>(root + "/Min" + i + "/Text");
            Add<Text>(root + "/Max" + i + "/Text");
            var level = play[i - 1];
            On(Add<Button>(root + "/Level" + i), () => level());
        }
    }

    // ---- Baccarat

    static void Baccarat()
    {
        Add<EventSystem>("EventSystem");
        var layout = Go("Layout", false);
        var holder = Go("Layout/ScriptHolder");
        for (int i = 0; i < 8; i++) Add<Text>("Layout/ScriptHolder/Pay/T" + i); // child 0: the payout labels (InitPatValues)
        Add<Text>("Layout/ScriptHolder/objServerTime");
        foreach (var who in new[] { "player", "banker" })
            for (int c = 1; c <= 3; c++)
                for (int k = 1; k <= 2; k++) Add<Image>("Layout/ScriptHolder/" + who + "Card" + c + "Tranform" + k);
        Add<Image>("Layout/ScriptHolder/animatingCardTranform");
        Host.Add<AudioSource>(holder);
        Host.Add<AudioSource>(holder);
        // spots: the tag gives the kind, the name the pair rank (PlayerDouble1..13, BankerDouble1..13)
        foreach (var (name, tag) in new[] { ("Player", "Player"), ("Banker", "Banker"), ("Tie", "Tie"),
            ("AnyDoublePlayer", "ADoublePlayer"), ("AnyDoubleBanker", "ADoubleBanker") })
            Spot<BaccaratButtonMouseEvent>("Layout/BetButtons/" + name, tag);
        for (int r = 1; r <= 13; r++)
        {
            Spot<BaccaratButtonMouseEvent>("Layout/BetButtons/PlayerDouble" + r, "PDoublePlayer");
            Spot<BaccaratButtonMouseEvent>("Layout/BetButtons/BankerDouble" + r, "PDoubleBanker");
        }
        Go("Layout/CoinInstancesContainer");
        var results = Go("Layout/ResultPanel");
        Go("Layout/ResultPanel/Header");
        var element = Prefab("BaccaratResultElement");
        foreach (var c in new[] { "P", "T", "B" }) Add<Text>("Prefabs/BaccaratResultElement/" + c + "/Text");

        var main = Host.Add<BaccaratMainScript>(holder);
        main.BetButtons = Host.Find("Layout/BetButtons");
        main.objPlay = Add<Button>("Layout/Play").gameObject; // the spin table's play button: inspector-wired to Play
        On(main.objPlay.GetComponent<Button>(), main.Play);
        main.objResultPanel = results;
        main.objResultElement = element;
        main.chipPrefabs = TableChips("BaccaratChip");
        main.cards = new Sprite[0];
        main.winnerSprite = new Sprite[3];
        main.objWinner = Go("Layout/Winner"); Add<Image>("Layout/Winner/Image"); // ShowWinner sets its child image
        // the info page (objInfo, the window the info buttons open and close): its eight payout labels in OpenInfo's order
        main.objInfoWindow = main.objInfo = Go("Layout/InfoWindow", false);
        foreach (var k in new[] { "Player", "Banker", "BankerSix", "Tie", "AnyDoublePlayer", "AnyDoubleBanker", "PlayerDouble", "BankerDouble" })
            Add<Text>("Layout/InfoWindow/" + k);
        On(main.infoButton = Add<Button>("Layout/Info"), main.OpenInfo);
        On(main.closeInfoButton = Add<Button>("Layout/InfoWindow/Close"), main.CloseInfo);
        main.m_toggleChips = new Toggle[10];
        main.m_toggleSelectedChips = new Toggle[10];
        for (int i = 0; i < 10; i++)
        {
            main.m_toggleChips[i] = Add<Toggle>("Layout/Settings/Chip" + i);
            main.m_toggleSelectedChips[i] = Add<Toggle>("Layout/Settings/Selected" + i);
        }
        Host.Add<BaccaratCountDownScript>(holder);
        var chips = Add<BaccaratChipScript>("Layout/ChipRow");
        chips.chips = Chips<BacarratChipClickScript>("BaccaratChips");
        Host.Add<ToggleGroup>(chips.chipContainer.gameObject);
        var auto = Add<AutoSpinControler>("Layout/Auto");
        auto.window.SetActive(false);
        // history: the History window (objHistory) and its row prefab (LoadHistory: fields with Image + Text, child 8 the cards)
        var history = Add<History>("Layout/HistoryButton");
        main.historyButton = Host.Add<Button>(history.gameObject);
        On(main.historyButton, history.OpenHistory);
        history.recordesOn1Page = 10;
        main.objHistory = history.objHistory = Go("HistoryBox", false);
        history.M_timerHisBack = Go("HistoryBox/Back/TimerHeading"); history.m_spinHisBack = Go("HistoryBox/Back/SpinHeading");
        Go("HistoryBox/Back/HeadingPanel"); Go("HistoryBox/Back/HeadingPanelRC");
        Go("HistoryBox/Back/Panel/PanelHistoryList");
        Add<Text>("HistoryBox/Back/Panel/TotalTotalBet/Text"); Add<Text>("HistoryBox/Back/Panel/TotalTotalWin/Text");
        On(Add<Button>("HistoryBox/Close"), history.CloseButtonClick);
        main.objElement = main.m_objElementRc = CardHistoryRow<BaccaratHistoryDetailScript>("BaccaratHistoryElement");
        foreach (var side in new[] { "Player", "Banker" })
        {
            var area = "Prefabs/BaccaratHistoryElement/Result/Cards/" + side;
            for (int k = 1; k <= 3; k++) Add<Image>(area + "/" + side + " " + k);
            Add<Text>(area + "/" + side.ToUpper() + "Text");
        }
        // the bet detail popup TotalBet / TotalWin open under "Canvas History": child 0/0 the title and transaction,
        // 0/2/0 the bet rows (child 0 the bet, child 1 "stake : payout"); BaccaratHistoryScript on it is its close
        Go("Canvas History");
        if (Host.Find("Prefabs/BaccaratHistoryDetail") == null)
        {
            Add<Text>("Prefabs/BaccaratHistoryDetail/Back/Header/Title"); Add<Text>("Prefabs/BaccaratHistoryDetail/Back/Header/TransactionID");
            var close = Add<Button>("Prefabs/BaccaratHistoryDetail/Back/Close"); Go("Prefabs/BaccaratHistoryDetail/Back/List/Content");
            On(close, Add<BaccaratHistoryScript>("Prefabs/BaccaratHistoryDetail").CloseButtonClick);
            Add<Image>("Prefabs/BaccaratHistoryDetailRow"); Add<Text>("Prefabs/BaccaratHistoryDetailRow/Bet/Text"); Add<Text>("Prefabs/BaccaratHistoryDetailRow/Amounts/Text");
        }
        foreach (var f in new[] { "TotalBet", "TotalWin" })
        {
            var d = Host.Find("Prefabs/BaccaratHistoryElement/" + f).GetComponent<BaccaratHistoryDetailScript>();
            (d.boolWinTrans, d.objHistoryPopUp, d.objHistoryPopUpElement) = (f == "TotalWin", Host.Find("Prefabs/BaccaratHistoryDetail"), Host.Find("Prefabs/BaccaratHistoryDetailRow"));
        }

        var selector = Go("LevelSelector");
        Go("LevelSelector/Back");
        Add<Image>("LevelSelector/Image");
        Add<Text>("LevelSelector/objBalance");
        Levels("LevelSelector", new System.Action[] { () => Level<BaccaratLevelSelector>(1), () => Level<BaccaratLevelSelector>(2),
            () => Level<BaccaratLevelSelector>(3), () => Level<BaccaratLevelSelector>(4), () => Level<BaccaratLevelSelector>(5) });
        var scheme = Add<BaccaratPlaySchemeScript>("LevelSelector/PlayScheme");
        scheme.chips = Chips<BacarratPlaySchemeChipClickScript>("BaccaratSchemeChips");
        var level = Host.Add<BaccaratLevelSelector>(selector);
        level.objPlayScheme = scheme.gameObject;
        level.arrSprite = new Sprite[3];
        level.canvasArray = new[] { layout };
        On(Add<Button>("LevelSelector/Back/Home"), level.BackToMenu);
    }

    /// <summary>A history row prefab: eight fields (Image, Text child) in LoadHistory's child order, child 8 the result;
    /// TotalBet and TotalWin open the bet detail.</summary>
    static GameObject CardHistoryRow<T>(string prefab) where T : Component
    {
        var row = Prefab(prefab);
        foreach (var f in new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange" })
        {
            Add<Image>("Prefabs/" + prefab + "/" + f);
            Add<Text>("Prefabs/" + prefab + "/" + f + "/Text");
        }
        Go("Prefabs/" + prefab + "/Result");
        DetailCell<T>(Host.Find("Prefabs/" + prefab + "/TotalBet"));
        DetailCell<T>(Host.Find("Prefabs/" + prefab + "/TotalWin"));
        return row;
    }

    /// <summary>A bet detail popup prefab, its close HistoryDialogScript.CloseButtonClick, and its row prefab (an Image;
    /// child 0 the bet, child 1 "stake : payout"). back: child 0's children in order (by default as Baccarat's: Header,
    /// Close, List); OpenHistoryDetails reads Header (title, transaction) and List (child 0 holds the rows) by index.</summary>
    static (GameObject Popup, GameObject Row) DetailPopup(string name, params string[] back)
    {
        var p = "Prefabs/" + name;
        if (Host.Find(p) == null)
        {
            Prefab(name);
            foreach (var c in back.Length > 0 ? back : new[] { "Header", "Close", "List" }) Go(p + "/Back/" + c);
            Add<Text>(p + "/Back/Header/Title"); Add<Text>(p + "/Back/Header/TransactionID");
            Go(p + "/Back/List/Content");
            On(Add<Button>(p + "/Back/Close"), Add<HistoryDialogScript>(p).CloseButtonClick);
            Add<Image>(p + "Row"); Add<Text>(p + "Row/Bet"); Add<Text>(p + "Row/Amounts");
        }
        return (Host.Find(p), Host.Find(p + "Row"));
    }

    // ---- Three Dice

    /// <summary>Three Dice spots in Submit_Data's order: name, tag, value (the code is kind × 216 + value, see
    /// GameServer.CardGames.ThreeDiceRule; the names are what CheckWin reads).</summary>
    public static System.Collections.Generic.List<(string Name, string Tag, int Value)> DiceSpots()
    {
        var l = new System.Collections.Generic.List<(string, string, int)>();
        for (int f = 1; f <= 6; f++) l.Add((f + "-" + f + "-" + f, "ParTrio", f - 1));
        l.Add(("123456", "AnyTrio", 432));
        foreach (var (n, v) in new[] { ("SMALL", 648), ("BIG", 864), ("ODD", 1080), ("EVEN", 1296) }) l.Add((n, "SMEO", v));
        for (int f = 1; f <= 6; f++) l.Add((f + "-" + f, "ParDouble", f - 1));
        for (int a = 1; a <= 6; a++) for (int b = a + 1; b <= 6; b++) l.Add((a + "-" + b, "AnyDouble", (a - 1) * 6 + b - 1));
        for (int t = 4; t <= 17; t++) l.Add((t.ToString(), "Total", t));
        var faces = new[] { "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX" };
        for (int f = 0; f < 6; f++) l.Add((faces[f], "AnyOne", f));
        return l;
    }

    static void ThreeDice()
    {
        Add<EventSystem>("EventSystem");
        var canvas = Go("Canvas", false);
        Go("Canvas/ChipRow"); // ahead of the script holder: the chip script starts before the main script, which fills it
        var holder = Go("Canvas/ScriptHolder");
        Host.Add<AudioSource>(holder);
        foreach (var (name, tag, value) in DiceSpots())
        {
            var spot = Spot<ThreeDiceButtonMouseEvent>("Canvas/BetButtons/" + name, tag);
            spot.value = value;
        }
        Go("Canvas/CoinInstancesContainer");
        var results = Go("Canvas/ResultPanel");
        Go("Canvas/ResultPanel/Header");
        var element = Prefab("DiceResultElement");
        for (int k = 0; k < 3; k++) Add<Image>("Prefabs/DiceResultElement/Dice" + k);
        Add<Text>("Prefabs/DiceResultElement/Total");
        var info = Add<CloseScript>("Canvas/Information", false); // the info page: the info button opens it, its close button hides it
        // its payout page: TDPayoutInformation.Start writes the pay scheme's odds ("1 : N") into the labels
        var pay = Add<TDPayoutInformation>("Canvas/Information/Payout");
        Text[] Pays(string kind, int n) { var l = new Text[n]; for (int i = 0; i < n; i++) l[i] = Add<Text>("Canvas/Information/Payout/" + kind + "/" + i); return l; }
        (pay.ParTrio, pay.ParDouble, pay.AnyDouble, pay.SMEO) = (Pays("ParTrio", 6), Pays("ParDouble", 6), Pays("AnyDouble", 15), Pays("SMEO", 4));
        (pay.Total_4_17, pay.Total_5_16, pay.Total_6_15, pay.Total_7_14, pay.Total_8_13, pay.Total_9_12, pay.Total_10_11) = (Pays("Total_4_17", 2),
            Pays("Total_5_16", 2), Pays("Total_6_15", 2), Pays("Total_7_14", 2), Pays("Total_8_13", 2), Pays("Total_9_12", 2), Pays("Total_10_11", 2));
        Add<Text>("Canvas/ScriptHolder/objServerTime");
        var chips = Add<ThreeDiceChipScript>("Canvas/ChipRow");
        chips.chips = Chips<ThreeDiceChipClickScript>("DiceChips");
        Host.Add<ToggleGroup>(chips.chipContainer.gameObject);

        var main = Host.Add<ThreeDiceMainScript>(holder);
        main.betButtons = Host.Find("Canvas/BetButtons");
        main.objPlay = Go("Canvas/Play");
        main.spinButton = Host.Add<Button>(main.objPlay);
        main.objResultPanel = results;
        main.objResultElement = element;
        main.m_cnsInformation = info.gameObject;
        On(main.homeButton = Add<Button>("Canvas/Home"), main.BackToMenu);
        main.infoButton = Add<Button>("Canvas/Info");
        On(Add<Button>("Canvas/Information/Close"), info.CloseButtonClick);
        main.chipPrefabs = TableChips("DiceChip");
        main.dice = new[] { Add<MeshRenderer>("Canvas/Dice/Die0"), Add<MeshRenderer>("Canvas/Dice/Die1"), Add<MeshRenderer>("Canvas/Dice/Die2") };
        main.dieMaterials = new Material[18];
        main.resultSprites = new Sprite[18];
        main.m_toggleChips = new Toggle[0];
        main.m_toggleSelectedChips = new Toggle[0];
        // the dice clip's events settle the bets, add the result row and move the chips
        main.diceAnimator = Host.Add<Animator>(holder);
        main.diceAnimator.onTrigger = t =>
        {
            if (t == "Throw") CasinoClip(main, (1f, main.CheckWin), (0.1f, main.ResultBar), (0.1f, () => main.StartCoroutine("Move")));
        };
        Host.Add<TDCountDownScript>(holder);
        Add<AutoSpinControler>("Canvas/Auto").window.SetActive(false);

        var history = TableHistory(out main.historyButton);
        foreach (var row in new[] { "HistoryElement", "HistoryElementRC" })
        {
            var p = "HistoryWindow/Back/Panel/PanelHistoryList/" + row;
            Go(p, false);
            foreach (var f in new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange" })
                Add<Text>(p + "/" + f + "/Text");
            for (int k = 1; k <= 3; k++) Add<Image>(p + "/Result/Result Panel/Dice " + k);
            Add<Text>(p + "/Result/Result Panel/Text");
            foreach (var f in new[] { "TotalBet", "TotalWin" })
            {
                var d = DetailCell<DiceHistoryDetailScript>(Host.Find(p + "/" + f));
                (d.m_totalWinOpen, (d.m_historyDetail, d.m_historyDetailElement)) = (f == "TotalWin", DetailPopup("DiceHistoryDetail"));
            }
        }
        Go("CanvasHistory"); // the bet detail popup opens under it

        Add<AudioSource>("ButtonSound"); Add<ButtonsoundScript>("ButtonSound"); // the level buttons' click sound
        // level selector: child 0/0 the header image, Min1..5 / Max1..5, LSBalance, the play scheme panel
        var selector = Go("LevelSelector");
        Add<Image>("LevelSelector/Back/Header");
        Add<Text>("LevelSelector/LSBalance");
        Levels("LevelSelector", new System.Action[] { () => Level<TDLevelSelector>(1), () => Level<TDLevelSelector>(2),
            () => Level<TDLevelSelector>(3), () => Level<TDLevelSelector>(4), () => Level<TDLevelSelector>(5) });
        var scheme = Add<TDPlaySchemeScript>("PlaySchemePanel"); // found by name after the selector hides itself
        scheme.chips = Chips<TDPlaySchemeChipClickScript>("DiceSchemeChips");
        var level = Host.Add<TDLevelSelector>(selector);
        level.arrSprite = new Sprite[3];
        level.m_canvas = new[] { canvas };
    }

    // ---- Andar Bahar

    /// <summary>Andar Bahar spots in Submit_Data's order: name, tag, value (the codes of GameServer.CardGames.AndarBaharRule;
    /// single cards take their value from the name; the names are what CheckWin reads).</summary>
    public static System.Collections.Generic.List<(string Name, string Tag, int Value)> AndarBaharSpots()
    {
        var l = new System.Collections.Generic.List<(string, string, int)> { ("Andar", "AndarBahar", 0), ("Bahar", "AndarBahar", 52) };
        foreach (var n in new[] { "Ace", "2", "3", "4", "5", "6", "7", "8", "9", "10", "Jack", "Queen", "King" }) l.Add((n, "Single", 0));
        foreach (var (n, v) in new[] { ("club", 117), ("diamond", 118), ("Heart", 119), ("spade", 120) }) l.Add((n, "ThirteenGroup", v));
        l.Add(("Red", "TwentySixGroup", 121)); l.Add(("Black", "TwentySixGroup", 122));
        l.Add(("A to 6", "SixGroup", 123)); l.Add(("8 to k", "SixGroup", 124));
        return l;
    }

    static void AndarBahar()
    {
        Add<EventSystem>("EventSystem");
        var canvas = Go("Canvas", false);
        Host.Add<Canvas>(canvas); Host.Add<RectTransform>(canvas); // CheckWin scales by Canvas's rect
        Go("Canvas/ChipRow"); // ahead of the script holder: the chip script starts before the main script, which fills it
        var holder = Go("Canvas/ScriptHolder");
        Host.Add<AudioSource>(holder); Host.Add<AudioSource>(holder);
        Add<Text>("Canvas/ScriptHolder/objServerTime");
        foreach (var (name, tag, value) in AndarBaharSpots())
            Spot<ABMouseEventScript>("Canvas/BetButtons/" + name, tag).value = value;
        var results = Go("Canvas/ResultPanel");
        Host.Add<RectTransform>(results);
        Go("Canvas/ResultPanel/Header");
        var element = Prefab("ABResultElement"); // child 0 the card (side label below it), child 1 the latest marker
        Add<Image>("Prefabs/ABResultElement/Card"); Add<Image>("Prefabs/ABResultElement/Card/Side"); Add<Text>("Prefabs/ABResultElement/Card/Side/Text");
        Add<Image>("Prefabs/ABResultElement/Stand/Image");
        Add<Image>("Canvas/Winner/Image");
        var chips = Add<ABChipScript>("Canvas/ChipRow");
        chips.chips = Chips<ABChipClickScript>("ABChips");
        Host.Add<ToggleGroup>(chips.chipContainer.gameObject);

        var main = Host.Add<ABMainScript>(holder);
        main.canvasmain = canvas.GetComponent<Canvas>();
        main.betButtons = Host.Find("Canvas/BetButtons");
        main.objPlay = Go("Canvas/Play");
        main.spinButton = Host.Add<Button>(main.objPlay);
        On(main.spinButton, main.OnClickSpinHandler); // inspector-wired
        On(main.undoButton, main.Undone);
        main.objResultPanel = results;
        main.objResultElement = element;
        main.objWinner = Host.Find("Canvas/Winner");
        Host.Add<Image>(main.m_winTextSpriteParent); // the win text's image, which stopMove hides
        // the info page (objInfo, the window the info buttons open and close): its six payout labels in openInformation's order
        main.objInfoWindow = main.objInfo = Go("Canvas/InfoWindow", false);
        foreach (var k in new[] { "FirstCard", "AndarBahar", "SixGroup", "Suit", "Colour", "Card" }) Add<Text>("Canvas/InfoWindow/" + k);
        main.infoButton = Add<Button>("Canvas/Info");
        main.infoCloseButton = Add<Button>("Canvas/InfoWindow/Close");
        main.chips = TableChips("ABChip");
        main.winnerSprite = new Sprite[2];
        main.m_toggleChips = new Toggle[0];
        main.m_toggleSelectedChips = new Toggle[0];
        Host.Add<ABCountDownScript>(holder);
        Add<AutoSpinControler>("Canvas/Auto").window.SetActive(false);

        // the card table: the deck, the moving card and the joker / andar / bahar places (UI rects)
        var cam = Go("Main Camera");
        Host.Add<AudioSource>(cam); Host.Add<AudioSource>(cam);
        var deal = Host.Add<ABCardSwapscript>(cam);
        foreach (var t in new[] { deal.FixCard, deal.swapCard, deal.winCardTemp, deal.andarCardtemp, deal.baharCardTemp })
            Host.Add<RectTransform>(t.gameObject);
        Host.Add<Image>(deal.swapCard.gameObject);

        var history = TableHistory(out main.historyButton);
        foreach (var row in new[] { "HistoryElement", "HistoryElementRC" })
        {
            var p = "HistoryWindow/Back/Panel/PanelHistoryList/" + row;
            Go(p, false);
            foreach (var f in new[] { "OpeningBalance", "ClosingBalance", "PlayDraw", "TransactionID", "Date", "TotalBet", "TotalWin", "BalanceChange" })
            {
                Add<Image>(p + "/" + f); Add<Text>(p + "/" + f + "/Text");
            }
            Add<Image>(p + "/Result/Result panel/Win AB card "); Add<Image>(p + "/Result/Result panel/Win main card");
            foreach (var f in new[] { "TotalBet", "TotalWin" })
            {
                var d = DetailCell<ABHistoryDetailScript>(Host.Find(p + "/" + f));
                (d.boolWinTrans, (d.objHistoryPopUp, d.objHistoryPopUpElement)) = (f == "TotalWin", DetailPopup("ABHistoryDetail"));
            }
        }
        Go("Canvas History"); // the bet detail popup opens under it

        // level selector: child 1 the header image, Min1..5 / Max1..5, RLSBalance; the play scheme panel outside it
        Add<AudioSource>("ButtonSound"); Add<ButtonsoundScript>("ButtonSound");
        var selector = Go("LevelSelector");
        Go("LevelSelector/Back");
        Add<Image>("LevelSelector/Header");
        Add<Text>("LevelSelector/RLSBalance");
        Levels("LevelSelector", new System.Action[] { () => Level<ABLevelSelector>(1), () => Level<ABLevelSelector>(2),
            () => Level<ABLevelSelector>(3), () => Level<ABLevelSelector>(4), () => Level<ABLevelSelector>(5) });
        var scheme = Add<ABPlaySchemeScript>("PlaySchemePanel");
        scheme.chips = Chips<ABPlaySchemeChipClickScript>("ABSchemeChips");
        var level = Host.Add<ABLevelSelector>(selector);
        level.arrSprite = new Sprite[3];
        if (Host.Find("Prefabs/ABMassageBox") == null) // the popup DispalyMessage makes (it closes itself after 2 s)
            Add<ABMassageBoxScript>("Prefabs/ABMassageBox").massage = Add<Text>("Prefabs/ABMassageBox/Text");
        main.massageBox = level.massageBox = Host.Find("Prefabs/ABMassageBox");
        level.m_canvas = new[] { canvas };
    }

    static void Level<T>(int n) where T : Component
    {
        var s = Object.FindObjectOfType<T>();
        s.GetType().GetMethod("PlayLevel" + n).Invoke(s, null);
    }

    /// <summary>A bet spot: tag, the spot script, its click sound and a button.</summary>
    static T Spot<T>(string path, string tag) where T : Component
    {
        var go = Go(path);
        go.tag = tag;
        Host.Add<Button>(go);
        Host.Add<AudioSource>(go);
        return Host.Add<T>(go);
    }

    /// <summary>The history button and window of Three Dice and Andar Bahar (rows are the game's own).</summary>
    static History TableHistory(out Button button)
    {
        var history = Add<History>("Canvas/HistoryButton");
        button = Host.Add<Button>(history.gameObject);
        On(button, history.OpenHistory);
        history.recordesOn1Page = 10;
        history.objHistory = Go("HistoryWindow", false);
        history.M_timerHisBack = Go("HistoryWindow/Back/TimerHeading"); history.m_spinHisBack = Go("HistoryWindow/Back/SpinHeading");
        Go("HistoryWindow/Back/HeadingPanel"); Go("HistoryWindow/Back/HeadingPanelRC");
        Add<Text>("HistoryWindow/Back/Panel/TotalTotalBet/Text"); Add<Text>("HistoryWindow/Back/Panel/TotalTotalWin/Text");
        On(Add<Button>("HistoryWindow/Close"), history.CloseButtonClick);
        return history;
    }
}
