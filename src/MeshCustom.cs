/*
 * Scales this object's mesh uniformly by a fixed factor every frame. The vertices captured on the
 * first frame are used as the base, so the scale never builds up from frame to frame.
 */
using UnityEngine;

public class MeshCustom : MonoBehaviour
{
    /// <summary>
    /// Applied to x, y and z alike, so a vertex at (1, 2, 0) becomes (1.35, 2.7, 0).
    /// </summary>
    private float scale = 1.35f;
    private bool recalculateNormals = false;
    private Vector3[] baseVertices;

    void Update ()
    {
        // MeshFilter.mesh gives this renderer its own mesh instance, so other objects sharing the
        // asset are not scaled.
        Mesh theMesh = GetComponent<MeshFilter>().mesh;

        // Captured only once. Later frames scale these originals rather than the already-scaled
        // vertices.
        if (baseVertices == null)
            baseVertices = theMesh.vertices;

        Vector3[] vertices = new Vector3[baseVertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            Vector3 vertex = baseVertices[i];
            vertex.x = vertex.x * (scale);
            vertex.y = vertex.y * (scale);
            vertex.z = vertex.z * (scale);
            vertices[i] = vertex;
        }

        theMesh.vertices = vertices;
        if (recalculateNormals)
            theMesh.RecalculateNormals();
        // The bounds are recomputed so that culling matches the enlarged vertices.
        theMesh.RecalculateBounds();
    }
}
