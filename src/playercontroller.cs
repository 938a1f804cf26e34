/*
 * On Fire1, raycasts from the mouse through the main camera and spawns bullet at posicion on any
 * hit.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{
    public Vector3 posicion;
    public GameObject bullet;

    public void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hitinfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitinfo))
            {
                if (hitinfo.collider.CompareTag("Player"))
                {

                    // Only Player hits move posicion, 2 units along z past the hit point; other
                    // hits reuse the last stored position.
                    posicion = hitinfo.point += new Vector3(0, 0, 2);
                }
                Instantiate(bullet, posicion, Quaternion.identity);
            }
        }

    }
}
