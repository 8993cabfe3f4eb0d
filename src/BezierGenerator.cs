/*
 * Builds fishCount closed Bezier loops on start, each from pointCount random points in the XY
 * square from -1 to 1. Each point gets handles along the line from its previous to its next
 * neighbour, so the curve passes smoothly through it. One fish is then spawned per loop, with its
 * FollowBezier set to trace that loop.
 */
using UnityEngine;

public class BezierGenerator : MonoBehaviour {

    public GameObject fishPrefab;

    public int pointCount = 6;
    public int fishCount = 10;

    public float speed = 0.05f;

	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < fishCount; i++)
        {
            GameObject go = new GameObject();
            go.transform.position = Vector3.zero;

            BezierCurve curve = go.AddComponent<BezierCurve>();
            curve.close = true;

            //generate points
            for (int j = 0; j < pointCount; j++)
            {
                Vector3 p = new Vector3(Random.value * 2 - 1, Random.value * 2 - 1);
                curve.AddPointAt(p);
            }

            //generate vectors
            for (int j = 0; j < curve.points.Length; j++)
            {
                //get the next and previous nodes
                BezierPoint prev = curve.points[(j - 1 < 0) ? curve.points.Length - 1 : j - 1];
                BezierPoint current = curve.points[j];
                // Indices wrap both ways, so with 6 points, point 0 takes 5 and 1 as neighbours
                // and point 5 takes 4 and 0.
                BezierPoint next = curve.points[(j + 1) % curve.points.Length];

                //calculate direction
                Vector3 dir = next.position - prev.position;

                current.handle1 = -dir.normalized * 0.5f;
                current.handle2 = dir.normalized * 0.5f;
            }

            GameObject fish = Instantiate(fishPrefab);
            fish.GetComponent<FollowBezier>().curve = curve;
            // Speed falls between 0.04 and 0.1.
            fish.GetComponent<FollowBezier>().speed = 0.04f + Random.value * 0.06f;

        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
