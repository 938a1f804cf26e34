/*
 * Schedules at most one supply crate drop when the object wakes. Outside test mode there is a
 * one-in-four chance, since Activar is an integer from 0 to 3 and only 2 fires. The crate is
 * spawned from prefabCaja after 10 to 200 seconds, at a random x kept 2 units inside the camera
 * bounds and 35 units above the crono object.
 */
using UnityEngine;

public class MunicionesRefuerzo : MonoBehaviour
{
    /// <summary>
    /// Test mode forces the drop after 3 seconds.
    /// </summary>
    public bool paratesteo = false;
    public Transform cronoObj;
    public CamaraSeguimiento scriptCam;
    public GameObject prefabCaja;
    private float timeSend;
    private int Activar;
    private float posX;
    private void Awake()
    {
        cronoObj = GameObject.FindGameObjectWithTag("crono").GetComponent<Transform>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
        if (paratesteo == false)
        {
            Activar = Random.Range(0, 4);
            timeSend = Random.Range(10, 200f);
        }
        else 
        {
            Activar = 2;
            Debug.Log(Activar);
            timeSend = 3;
        }
        posX = Random.Range(scriptCam.xMin + 2f, scriptCam.xMax - 2f);
        
        if (Activar == 2)
        {
            
            Invoke("LanzarCaja", timeSend);
        }
    }
    public void LanzarCaja()
    {
        Vector3 pos = new Vector3(posX, cronoObj.position.y + 35, -5.8f);
        Instantiate(prefabCaja, pos, Quaternion.Euler(0,-25,0));
    }

}
