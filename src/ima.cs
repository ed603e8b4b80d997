using UnityEngine;

/// <summary>
/// This component has no behavior; attaching it changes nothing.
/// </summary>
public class ima : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
