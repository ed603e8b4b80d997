using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Race replay: from StartRecord on, keeps the position and rotation of each target every frame.
/// </summary>
public class ReplayScript : MonoBehaviour
{
    public Transform[] targets;     // Racers and cameras the replay shows again

    private readonly List<Vector3[]> positions = new List<Vector3[]>();
    private readonly List<Quaternion[]> rotations = new List<Quaternion[]>();
    private bool recording;

    // RecordingTrigger calls this when the first racer crosses it.
    public void StartRecord()
    {
        positions.Clear();
        rotations.Clear();
        recording = true;
    }

    private void LateUpdate()
    {
        if (!recording) return;
        Vector3[] p = new Vector3[targets.Length];
        Quaternion[] r = new Quaternion[targets.Length];
        for (int i = 0; i < targets.Length; i++)
        {
            p[i] = targets[i].position;
            r[i] = targets[i].rotation;
        }
        positions.Add(p);
        rotations.Add(r);
    }
}
