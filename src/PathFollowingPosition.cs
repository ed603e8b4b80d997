using UnityEngine;

/// <summary>
/// On each racer of the race scene: how far it has run since it left the gate, by which
/// PositionManagerScript ranks the racers.
/// </summary>
public class PathFollowingPosition : MonoBehaviour
{
    public float distanceCovered;

    private Vector3 lastPosition;

    private void Start()
    {
        lastPosition = transform.position;
    }

    private void Update()
    {
        distanceCovered += Vector3.Distance(lastPosition, transform.position);
        lastPosition = transform.position;
    }
}
