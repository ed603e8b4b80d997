/*
 * Plays UI motion on this object's RectTransform and raises OnComplete when it ends: either a coin
 * that may blink, flies to a target and snaps back, or a slot sliding in from below.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DoTweenAnimation : MonoBehaviour
{

    public UnityEvent OnComplete;

    private float moveDelay;

    public void PlayCoinAnimation(bool blink = false, RectTransform moveTo = null)
    {
        var blickCount = 8;
        var moveDuration = 1f;
        var opacityDuration = 1f;
        var fadeDuration = 0.3f;

        var seq = DOTween.Sequence();

        moveDelay = 0;
        if (blink)
        {
            seq.Append(GetComponent<Image>().DOFade(0, fadeDuration).SetLoops(blickCount, LoopType.Yoyo));
        }
        else
        {
            // Without blinking, the move waits as long as the blink would last (8 × 0.3 s = 2.4
            // s), so it starts at the same time either way.
            moveDelay = blickCount * fadeDuration;
        }

        seq
            .Append(GetComponent<RectTransform>().DOMove(moveTo.position, moveDuration).SetDelay(moveDelay))
            .Append(GetComponent<RectTransform>().DOAnchorPos(Vector2.zero, 0).SetDelay(opacityDuration));

        seq.OnComplete(() =>
        {
            OnComplete.Invoke();
        });
    }

    public void PlaySlotAnimation(float duration)
    {
        GetComponent<RectTransform>().DOMoveY(-10000, duration).From().OnComplete(() =>
        {
            OnComplete.Invoke();
        });
    }
}
