/*
 * Moves an icon toward a target and destroys it on arrival. A non-skin icon gets a random speed
 * and flies toward the object tagged "seleccion". That object's position is read as screen pixels
 * and turned into a world point with the main camera. A skin icon rises 5 units at a fixed speed.
 * Either kind destroys itself once within 0.25 units of its destination in x and y.
 */
using UnityEngine;

public class IconosBehave : MonoBehaviour {

    public bool esSkin; //esconder a los no compartidos

    //referenciar destino
    public Transform posDestino;
    private Vector3 destino;

    //main camera
    public Camera mainCamera;

    //velocidad
    public float velocity = 1;

	// Use this for initialization
	void Start () {
        if (esSkin == false)
        {
            // Random float speed between 0.08 and 0.15: the share of the remaining distance
            // covered each frame.
            velocity = Random.Range(0.08f, 0.15f);
            mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
            posDestino = GameObject.FindGameObjectWithTag("seleccion").GetComponent<Transform>();

            // The destination is computed once here, so later movement of the camera or target
            // doesn't redirect the icon.
            destino = mainCamera.ScreenToWorldPoint(new Vector3(posDestino.position.x, posDestino.position.y, 0));
        }
        else
        {
            velocity = 0.04f;
            destino = new Vector3(transform.position.x, transform.position.y + 5f, 0);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Lerp with a fixed fraction closes a set share of the gap each frame: at 0.1, a 10-unit
        // gap becomes 9, then 8.1. The motion slows near the end and depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, destino, velocity);

        // z is dropped from both points, so a depth difference can't keep the icon alive past the
        // 0.25 threshold.
        if (Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(destino.x, destino.y, 0)) <= 0.25f)
        {
            Destroy(this.gameObject);
        }
	}
}
