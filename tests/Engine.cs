/*
 * Drives ValidateInput through a TMP_InputField the way a player types, and checks that a bet
 * field drops characters it does not allow and clamps or rewrites the value. Each test builds its
 * own object through Field, and tests in the assembly run one at a time because Host and Globals
 * are static.
 */
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Input rules of the bet fields, typed through the input field's events as a player would.</summary>
public class ValidateInputTests
{
    static TMP_InputField Field(InputTypes type, int limit)
    {
        // Host.Reset clears what an earlier test built. Host.Frame runs after the limits are set,
        // so the added components start with them before any typing.
        Host.Reset();
        var go = Host.NewObject("Field");
        var field = Host.Add<TMP_InputField>(go);
        var v = Host.Add<ValidateInput>(go);
        v.inputType = type;
        v.upperLimit = limit;
        Host.Frame();
        return field;
    }

    [Fact]
    public void LeadingZeroAndLettersAreDroppedAndTheValueIsClamped()
    {
        var f = Field(InputTypes.PositiveIntegersWithoutPreceding0, 500);
        // With '0a7' the leading 0 and the letter are dropped, which leaves 7. With '999' the
        // value is over the limit of 500, so the field shows 500.
        Host.Type(f.gameObject, "0a7");
        Assert.Equal("7", f.text);
        f.text = "";
        Host.Type(f.gameObject, "999");
        Assert.Equal("500", f.text);
    }

    [Fact]
    public void ZeroBecomesTheSingleZMarkerAndNoDigitRepeats()
    {
        // Typing '1z01' leaves '1Z'. Only one Z marker is kept, and a 0 also counts as one. The
        // second 1 is dropped because it repeats.
        var f = Field(InputTypes.PositiveIntegersWithZCharacter, 0);
        Host.Type(f.gameObject, "1z01");
        Assert.Equal("1Z", f.text);
    }
}
