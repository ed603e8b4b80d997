using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Unity auto-adds an AudioSource here and blocks its removal.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PlayVideo : MonoBehaviour
{
    public AudioSource m_audio;
    private int vsyncprevious;

    private void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
