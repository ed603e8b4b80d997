/*
 * Lets a button open a game scene. The button's tag is an index into
 * GameSwtichOnTab._gameSwtichOnTab._sceneinfo. Start copies that entry into data, and a click
 * passes its scene name, lt_code and menu name to GameOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JokerScreenChange : MonoBehaviour
{
    public Button SceneChange;
    public _sceneData data;
    int _index;
    private void Awake()
    {
        // Awake runs before Start, so _index is set before it is used. The tag must parse as an
        // integer.
        _index = int.Parse(SceneChange.gameObject.tag);
    }
    // Start is called before the first frame update
    void Start()
    {
        data.sceneIndex = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].sceneIndex;
        data.Scene_Name = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].Scene_Name;
        data.lt_code = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].lt_code;
        data.MenuName = GameSwtichOnTab._gameSwtichOnTab._sceneinfo[_index].MenuName;
        SceneChange.onClick.AddListener(() => { ScnenChaneMethod(); });

    }
    void ScnenChaneMethod()
    {
        GameSwtichOnTab._gameSwtichOnTab.GameOpen(data.Scene_Name,data.lt_code,data.MenuName);
    }
}
