/*
 * Spins a projectile every frame until its first collision ends. Awake fixes the per-frame angles:
 * with eleccion false, each axis flagged by X, Y or Z gets a random 10 to 30 degrees and the rest
 * get 0. With eleccion true, rotX, rotY and rotZ are used as given.
 */
using UnityEngine;

public class RotacionProyectiles : MonoBehaviour
{
    [Header("Rotaciones")]
    public bool X = false;
    public bool Y = false;
    public bool Z = false;
    private float rotationx;
    private float rotationy;
    private float rotationz;

    //PARTE DE LA GRANADA
    public bool eleccion = false;
    public float rotX;
    public float rotY;
    public float rotZ;
    public bool activado = true;



    private void Awake()
    {
        if(eleccion ==false)
        {
            if (X == true)
            {
                rotationx = Random.Range(10f, 30f);
            }
            else
            {
                rotationx = 0;
            }
            if (Y == true)
            {
                rotationy = Random.Range(10f, 30f);
            }
            else
            {
                rotationy = 0;
            }
            if (Z == true)
            {
                rotationz = Random.Range(10f, 30f);
            }
            else
            {
                rotationz = 0;
            }
        }
        else
        {
            rotationx = rotX;
            rotationy = rotY;
            rotationz = rotZ;
        }
    }

    private void Update()
    {

        if (activado == true)
        {
            // Angles are applied per frame and are not scaled by time, so the spin rate follows
            // the frame rate; at 60 frames per second, 20 degrees is 1200 degrees per second.
            transform.Rotate(rotationx, rotationy, rotationz);
        }
    }
    private void OnCollisionExit2D(Collision2D coll)
    {
        // Nothing sets activado back to true, so the spin stops for good once contact ends.
        activado = false;
    }
}
