/*
 * When the object tagged MainCamera enters this trigger, CamMove is stopped through Parar and
 * boton is hidden; when the camera leaves, boton is shown again.
 */
using UnityEngine;

public class LimitScript : MonoBehaviour {
    public GameObject boton;
   public  CamMove cammove;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            cammove.Parar();
            boton.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            boton.SetActive(true);
        }
    }
}
