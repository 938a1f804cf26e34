/*
 * Previews a launch arc by moving dot objects along a parabola every frame, using the launch
 * angle, speed and the magnitude of gravity. Start must run first, because it caches gravity and
 * spawns the dots that CalculateArray then moves.
 */
using UnityEngine;

public class trayectoria : MonoBehaviour
{
    public float angle;
    public float velocity;

    public int resolution;
    private float gra;
    private float radianAngle;

    public GameObject dot;
    public GameObject[] dots;

    private Ray ray;
    private RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps only the magnitude, because the arc formula subtracts the drop itself.
        gra = Mathf.Abs(Physics2D.gravity.y);
        dots = new GameObject[resolution + 1];
        for (int i = 0; i < dots.Length; i++) {
            dots[i] = Instantiate(dot, transform.position, Quaternion.identity);
        }
    }

    Vector3[] CalculateArray() {
        Vector3[] arrayPoints = new Vector3[resolution + 1];
        radianAngle = Mathf.Deg2Rad * angle;
        // Gives the flat-ground range v²·sin(2θ)/g; for example, v=10 and θ=45° with g=9.81 give
        // about 10.19 units.
        float maxDistance = (velocity * velocity * Mathf.Sin(2* radianAngle)) / gra;

        for(int i = 0; i <= resolution; i++) {
            // The value t is the fraction of the range, so dot i sits at x = t·maxDistance.
            float t = (float)i / resolution;
            dots[i].transform.position = CalculateArcPoint(t, maxDistance);
        }
        return arrayPoints;
    }

    Vector3 CalculateArcPoint(float t, float maxdistance) {
        float x = t * maxdistance;
        float y = x * Mathf.Tan(radianAngle) - ((gra * x * x) / (2 * velocity * velocity * Mathf.Cos(radianAngle) * Mathf.Cos(radianAngle)));
        return new Vector3(x, y, 0);
    }

    // Update is called once per frame
    void Update()
    {
        CalculateArray();
        // Reads dots[30] and dots[39], so resolution must be at least 39 or this index throws.
        Debug.DrawLine(dots[30].transform.position, dots[39].transform.position, Color.blue);
    }
}
