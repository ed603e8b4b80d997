using UnityEngine;

/// <summary>
/// Concrete 4D game; it adds no setup of its own to the base Init.
/// </summary>
public class Lottry4dHandler : GAME_LOOTERY_CALLS
{
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    public override void BaseInit()
    {
        
    }
}
