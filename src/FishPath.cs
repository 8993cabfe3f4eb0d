/*
 * Records the object's track each frame as a polyline and draws it in red as editor gizmos. After
 * the first two points, a new point is appended only when the move bends away from the last
 * segment in the XZ plane; otherwise the last point is replaced, so straight runs stay one
 * segment.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishPath : MonoBehaviour
{
    List<Vector3> path = new List<Vector3>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // fill with two points at start
        if (path.Count < 2)
        {
            path.Add(transform.position);
        }
        else
        {
            var newSegment = transform.position - path[path.Count-1];
            var lastSegment = path[path.Count - 1] - path[path.Count - 2];
            // This is the Y component of the two segments' cross product; zero means they are
            // collinear in XZ or the object did not move.
            if (Mathf.Abs(newSegment.x * lastSegment.z - newSegment.z * lastSegment.x) > 0)
            {
                path.Add(transform.position);
            }
            else
            {
                path.RemoveAt(path.Count - 1);
                path.Add(transform.position);
            }
        }
    }

    private void OnDrawGizmos()
    {
        for (int i = 1; i < path.Count; i++)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(path[i-1], path[i]);
        }
    }
}
