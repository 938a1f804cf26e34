/*
 * Works as a mine trigger that launches a living player or enemy with a random impulse and spawns
 * the minas prefab at its position. Start picks one of five force patterns. Each qualifying hit
 * applies the impulse, then rerolls it by calling Start again. In multiplayer, objects tagged
 * Enemy are handled like players, and their vida is read from DisparoPlayer instead of Enemigo.
 */
using UnityEngine;

public class CampoMinas : MonoBehaviour
{
    public GameObject minas;
    public SistemaTurnos scriptTurnos;

    private Vector2 force;
    /// <summary>
    /// Multiplier applied to the chosen force vector in both impulses.
    /// </summary>
    public float fuerza = 20;

    private int caso;

    void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }

    void Start()
    {
        // The integer Range leaves out its maximum, so caso runs from 1 to 5, one value per case.
        caso = Random.Range(1, 6);
        switch (caso)
        {
            case 1:
                force = new Vector2(Random.Range(-150, -200), Random.Range(150, 200));
                break;

            case 2:
                force = new Vector2(Random.Range(200, 250), Random.Range(200, 250));
                break;

            case 3:
                force = new Vector2(Random.Range(150, 200), Random.Range(150, 200));
                break;

            case 4:
                force = new Vector2(Random.Range(-250, -200), Random.Range(200, 150));
                break;

            case 5:
                force = new Vector2(Random.Range(-100, -150), Random.Range(100, 250));
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // An object whose vida is 0 or less passes through without spawning or being pushed.
            if (col.gameObject.GetComponent<DisparoPlayer>().vida > 0)
            {
                Instantiate(minas, col.gameObject.transform.position, Quaternion.identity);
                // Together with the second impulse below, the vertical push is doubled. Force
                // (180, 170) with fuerza 20 gives (3600, 3400), then (0, 3400), for a total of
                // (3600, 6800).
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(force * fuerza, ForceMode2D.Impulse);

                Vector2 noImportancia = new Vector2(force.x * 0, force.y);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(noImportancia * fuerza, ForceMode2D.Impulse);
                // Rerolls force so the next hit launches in a different direction.
                Start();
            }
        }

        if (col.gameObject.tag == "Enemy")
        {
            // In multiplayer, opponents carry DisparoPlayer, so their health is read from it.
            if (scriptTurnos.Multijugador == false)
            {
                if (col.gameObject.GetComponent<Enemigo>().vida > 0)
                {
                    Instantiate(minas, col.gameObject.transform.position, Quaternion.identity);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(force * fuerza, ForceMode2D.Impulse);

                    Vector2 noImportancia = new Vector2(force.x * 0, force.y);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(noImportancia * fuerza, ForceMode2D.Impulse);
                    Start();
                }
            }
            else
            {
                if (col.gameObject.GetComponent<DisparoPlayer>().vida > 0)
                {
                    Instantiate(minas, col.gameObject.transform.position, Quaternion.identity);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(force * fuerza, ForceMode2D.Impulse);

                    Vector2 noImportancia = new Vector2(force.x * 0, force.y);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(noImportancia * fuerza, ForceMode2D.Impulse);
                    Start();
                }

            }
        }
    }
}
