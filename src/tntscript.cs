/*
 * Turns a crate into an explosion: spawns three effect prefabs at its position and then destroys
 * the crate, either when a bullet hits it or when destruir is called.
 */
using UnityEngine;

public class tntscript : MonoBehaviour
{
     public GameObject chispas;
    public GameObject metralla;
    public GameObject explomov;

    void OnCollisionEnter2D(Collision2D coll)
     {
         // Only colliders tagged "Bala" set it off, and any other hit leaves the crate intact.
         if(coll.collider.tag == "Bala")
         {
        Instantiate(chispas, transform.position, Quaternion.identity);
         Instantiate(metralla, transform.position, Quaternion.identity);
         Instantiate(explomov, transform.position, Quaternion.identity);
         Destroy(gameObject);
         }
     }

     /// <summary>
     /// Performs the same burst as a bullet hit, for code that blows the crate up without a
     /// collision.
     /// </summary>
     public void destruir() {
         Instantiate(chispas, transform.position, Quaternion.identity);
         Instantiate(metralla, transform.position, Quaternion.identity);
         Instantiate(explomov, transform.position, Quaternion.identity);
         Destroy(gameObject);
     }

       
}
