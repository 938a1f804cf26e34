/*
 * A bridge that breaks in three calls: Awake shows only the first of three visual stages, and each
 * changing call advances estado from its starting value of 0.
 */
using UnityEngine;

public class puentes : MonoBehaviour
{
    public GameObject particulas;
    public GameObject particulasSmall;
    public GameObject objeto1, objeto2, objeto3;
    public bool esSmall;
    private int estado;
    private void Awake()
    {
        objeto1.SetActive(true);
        objeto2.SetActive(false);
        objeto3.SetActive(false);
    }
    /// <summary>
    /// The first and second calls swap to the second and third stage. The third call spawns the
    /// large or small particle effect, chosen by esSmall, at the bridge position and destroys the
    /// bridge. Counts past three match no case.
    /// </summary>
    public void changing()
    {
        estado = estado + 1;
        switch (estado)
        {
            case 1:
                objeto1.SetActive(false);
                objeto2.SetActive(true);
                objeto3.SetActive(false);
                break;
            case 2:
                objeto1.SetActive(false);
                objeto2.SetActive(false);
                objeto3.SetActive(true);
                break;
            case 3:
                if (esSmall == false)
                {
                    Instantiate(particulas, transform.position, Quaternion.identity);
                }
                else 
                {
                    Instantiate(particulasSmall, transform.position, Quaternion.identity);
                }
                Destroy(gameObject);
                break;
        }
    }
}
