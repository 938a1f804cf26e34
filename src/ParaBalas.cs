/*
 * Destroys this object once its x position leaves the camera's horizontal range.
 */
using UnityEngine;

public class ParaBalas : MonoBehaviour
{
    public CamaraSeguimiento scriptCam;

    public bool esBala = true;
    void Awake()
    {
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
    }
    private void Update()
    {
        if(esBala == false)
        {
            // Non-bullets are removed 1 unit inside the bounds and bullets 1 unit beyond them.
            // With xMin 0 and xMax 50, that is x ≤ 1 or ≥ 49 versus x ≤ -1 or ≥ 51.
            if(transform.position.x <= scriptCam.xMin + 1 || transform.position.x >= scriptCam.xMax - 1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            if (transform.position.x <= scriptCam.xMin - 1 || transform.position.x >= scriptCam.xMax + 1)
            {
                Destroy(gameObject);
            }
        }
        
    }

}
