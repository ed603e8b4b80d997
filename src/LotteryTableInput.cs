/*
 * Runs the base class's Init on Awake, lets a caller install the five bet-state sprites, and
 * forwards each value change as FullKey and value to TableLottery.ACTION_INSERT_BET.
 */
using UnityEngine;

public class LotteryTableInput : INPUTFILED_HANDLER
{
    private void Awake()
    {
        Init();
    }
    public void SpriteAssigne(Sprite _betSelect, Sprite _betPlaced, Sprite _betDeselect, Sprite _familyBetSelect, Sprite _betDesable)
    {

        BetSelect = _betSelect;
        BetPlaced = _betPlaced;
        BetDeselect = _betDeselect;
        FamilyBetSelected = _familyBetSelect;
        BetDesable = _betDesable;
    }
    public override void ChildOnvluechange()
    {
        TableLottery.ACTION_INSERT_BET(FullKey, value);
        
    }
}
