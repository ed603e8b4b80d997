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
}
