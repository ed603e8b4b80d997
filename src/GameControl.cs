/*
 * Keeps one instance across scene loads: the first to wake persists, and any later copy destroys
 * its object.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    private static GameControl m_gameControl;
    void Awake()
    {
        
        if (m_gameControl == null)
        {
            DontDestroyOnLoad(gameObject);
            m_gameControl = this;
        }
        else if (m_gameControl != this)
        {
            Destroy(gameObject);
        }
    }
}
