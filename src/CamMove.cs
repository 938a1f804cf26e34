/*
 * Moves a transform in four directions while on-screen buttons hold direction flags. It can also
 * play an effect that rotates the transform while zooming the camera out and then back in.
 */
using UnityEngine;

public class CamMove : MonoBehaviour
{
    public Transform tf;
    public GameObject camara;

    public bool Arrib = false;
    public bool Abaj = false;
    public bool Der = false;
    public bool Izq = false;
    public bool animamosCamara;
    public float velocity = 20f;
    public bool efecto = true;
    /// <summary>
    /// Zoom-in rate in units per second; it grows by 0.5 every frame of the shrink phase, so the
    /// zoom accelerates: 9, 9.5, 10 over three frames.
    /// </summary>
    float resta = 9;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The effect zooms out at 3 units per second until orthographicSize reaches 5.5, then
        // efecto flips and the shrink phase takes over.
        if (animamosCamara)
        {
            tf.Rotate(Vector3.forward * Time.deltaTime * -5);
            if (efecto == true)
            {
                camara.GetComponent<Camera>().orthographicSize += 3 * Time.deltaTime;
                if (camara.GetComponent<Camera>().orthographicSize >= 5.5f)
                {
                    efecto = false;
                }
            }
            else //if efecto es falso    
            {
                if (camara.GetComponent<Camera>().orthographicSize > 0)
                {
                    camara.GetComponent<Camera>().orthographicSize -= resta * Time.deltaTime;
                    resta += 0.5f;

                }

            }

        }

        // Flags are independent, so two set at once move diagonally; each stays set until Parar
        // clears all four.
        if (Arrib == true)
        {
            tf.Translate(Vector3.up * velocity * Time.deltaTime);
        }
        if (Abaj == true)
        {
            tf.Translate(Vector3.down * velocity * Time.deltaTime);
        }
        if (Der == true)
        {
            tf.Translate(Vector3.right * velocity * Time.deltaTime);
        }
        if (Izq == true)
        {
            tf.Translate(Vector3.left * velocity * Time.deltaTime);
        }
    }
    public void Arriba()
    {
        Arrib = true;
    }
    public void Abajo()
    {
        Abaj = true;
    }
    public void Derecha()
    {
        Der = true;
    }
    public void Izquierda()
    {
        Debug.Log("entre");
        Izq = true;
    }
    public void Parar()
    {
        Arrib = false;
        Abaj = false;
        Der = false;
        Izq = false;
    }
}
