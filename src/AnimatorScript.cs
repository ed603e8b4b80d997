/*
 * Callagain alternates this object's Animator between two states on each call, starting with
 * "TMAnimator 0".
 */
using UnityEngine;

public class AnimatorScript : MonoBehaviour
{
    /// <summary>
    /// Toggle state: 0 plays "TMAnimator 0" next, 1 plays "TMAnimator".
    /// </summary>
    int count;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Callagain()
    {
        if(count == 0)
        {
            transform.GetComponent<Animator>().Play("TMAnimator 0");
            count = 1;

        }
        else
        {
            transform.GetComponent<Animator>().Play("TMAnimator");
            count = 0;

        }
    }

}
