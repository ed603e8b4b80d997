/*
 * Builds a looping sequence: a bouncing Y move with a rotation, then a Y squash, with an X move
 * spanning everything.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {
    public Transform target;
	// Use this for initialization
	void Start () {
	    target = transform;
        DG.Tweening.Sequence mySequence = DOTween.Sequence();

        // Add a movement tween at the beginning
        mySequence.Append(target.DOMoveY(2, 1).SetLoops(5, LoopType.Yoyo));
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        mySequence.Append(target.DOScaleY(0.2f, 1));
        // Duration() is read before this insert, so the X move spans 5 × 1 s bounce + 1 s squash =
        // 6 s.
        mySequence.Insert(0, target
            .DOMoveX(4, mySequence.Duration())
            .SetRelative());

        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
