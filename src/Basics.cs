/*
 * Starts two endless yoyo tweens at scene start, each moving a cube by (-2, 2, 0) from where it is
 * and back.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {
    public Transform cubeA;
    public Transform cubeB;
    // Use this for initialization
    void Start () {

        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        cubeA.DOMove(new Vector3(-2,2,0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);

        // Same tween, built with the generic getter/setter form.
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
