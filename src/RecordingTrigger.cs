/*
 * Starts a replay recording when the first of ten named horse jockeys enters this object's trigger
 * collider, and a flag lets only that first entry call StartRecord.
 */
using UnityEngine;

public class RecordingTrigger : MonoBehaviour
{
    public ReplayScript ReplayObj;
    public bool flag = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        // Names must match exactly, so any other collider, including a renamed jockey, is ignored.
        if (other.name == "Horse Jockey 1"                   ||
            other.name == "Horse Jockey 2"          ||
            other.name == "Horse Jockey 3"          ||
            other.name == "Horse Jockey 4"       ||
            other.name == "Horse Jockey 5"         ||
            other.name == "Horse Jockey 6"         ||
            other.name == "Horse Jockey 7"        ||
             other.name == "Horse Jockey 8"         ||
            other.name == "Horse Jockey 9"        ||
            other.name == "Horse Jockey 10")
        {
            if (flag)
            {
                // Cleared before the call, so later jockeys entering the trigger do not start
                // recording again.
                flag = false;
                ReplayObj.StartRecord();
            }
        }
    }


}
