/*
 * Moves the aiming cross horizontally while one of two UI buttons is held. The press handlers
 * oaoao and rigth find the cross by tag and set pointerDown or pointerDown1, and the release
 * handlers asgag and rigth2 clear them. Update moves the cross by velocity units per second while
 * a flag is set.
 */
using UnityEngine;
using UnityEngine.UI;    
using UnityEngine.EventSystems;

public class scopescript : MonoBehaviour
{
    public bool pointerDown = false;
    public bool pointerDown1 = false;
    public float velocity;
    public GameObject cross;
    public CamaraSeguimiento scriptCam;

    private void Awake()
    {
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
    }
    void Update()
    {

        if (pointerDown)
        {
            // Movement stops 4 units inside the camera bounds; with xMin 0 and xMax 40, the cross
            // travels between x = 4 and x = 36.
            if (cross.GetComponent<Transform>().position.x > scriptCam.xMin + 4)
            {
                cross.transform.Translate(Vector3.left * Time.deltaTime * velocity);
            }
            
        }
        if (pointerDown1)
        {
            if (cross.GetComponent<Transform>().position.x < scriptCam.xMax - 4)
            {
                cross.transform.Translate(Vector3.right * Time.deltaTime * velocity);
            }
        }
    }
    public void oaoao()
    {
        cross = GameObject.FindWithTag("cross");
        // The press is accepted while the cross is at or left of xMax, and Update's own bound then
        // limits the travel.
        if (cross.GetComponent<Transform>().position.x <= scriptCam.xMax)
        {
            pointerDown = true;
        }
        else
        {
            pointerDown = false;
        }
        
    }
    public void asgag()
    {
        pointerDown = false;
    }
    public void rigth()
    {
        cross = GameObject.FindWithTag("cross");
        if (cross.GetComponent<Transform>().position.x >= scriptCam.xMin)
        {
            pointerDown1 = true;
        }
        else
        {
            pointerDown1 = false;
        }
    }
    public void rigth2()
    {
        pointerDown1 = false;
    }
}
