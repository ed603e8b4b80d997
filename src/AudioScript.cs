/*
 * Keeps the first instance alive across scene loads and destroys the game object of any later
 * instance, counting instances in a static.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public static int a;
    void Awake()
    {
        if (AudioScript.a > 0)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject.transform);
        AudioScript.a++;
    }
}
