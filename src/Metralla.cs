/*
 * Launches a shrapnel fragment in a random direction; it damages the first character it hits and
 * then disappears. Awake picks one of five force ranges, pushes the rigidbody once and schedules
 * destruction after timeDestroy seconds. Players always take damage on contact. Objects tagged
 * "Enemy" are treated as Enemigo in single player and as DisparoPlayer in multiplayer.
 */
using UnityEngine;

public class Metralla : MonoBehaviour
{
    public float timeDestroy = 4;
    public float damage = 3;
    /// <summary>
    /// When true, Awake applies no force, so napalm fragments stay where they spawn.
    /// </summary>
    public bool napal;//control napalm
    public CamaraSeguimiento scriptCam;
    public SistemaTurnos scriptTurn;
    int caso;
    void Awake()
    {

        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();

        //Control como en el napal va seguido no queremos fragmentos volando a todos lados
        if (napal)
        {
            // Case 0 matches no switch label, so fuerza stays the zero vector and AddForce does
            // nothing.
            caso = 0;
        }
        else
        {
            // Integer Random.Range excludes its upper bound, so this yields 1 to 5, one value per
            // case below.
            caso = Random.Range(1, 6);
        }

        Vector2 fuerza = new Vector2();
        switch (caso)
        {
            case 1:
                fuerza = new Vector2(Random.Range(-250, -300), Random.Range(250, 300));
                break;
            case 2:
                fuerza = new Vector2(Random.Range(300, 350), Random.Range(300, 350));
                break;
            case 3:
                fuerza = new Vector2(Random.Range(250, 300), (Random.Range(250, 300)));
                break;
            case 4:
                fuerza = new Vector2(Random.Range(-350, -300), (Random.Range(300, 350)));
                break;
            case 5:
                fuerza = new Vector2(Random.Range(-200, -350), (Random.Range(200, 350)));
                break;
        }


        GetComponent<Rigidbody2D>().AddForce(fuerza);

        Destroy(gameObject, timeDestroy);
    }
    /// <summary>
    /// Only Player or Enemy collisions destroy the fragment early; anything else leaves it to the
    /// timed Destroy from Awake.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida - damage;
            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
            // The camera follows a hit target only while the turn coroutine runs and the target
            // survives; for example vida 5 minus damage 3 leaves 2, so the camera moves there.
            if (scriptTurn.corrutinaOn && coll.gameObject.GetComponent<DisparoPlayer>().vida > 0)
            {
                scriptCam.movimiento = true;
                scriptCam.target = coll.gameObject.GetComponent<Transform>();
            }
            Destroy(gameObject);
        }
        if (scriptTurn.Multijugador == false)
        {
            if (coll.gameObject.tag == "Enemy")
            {
                // A camouflaged enemy takes no damage; the hit only strips its camouflage, and the
                // fragment is spent either way.
                if (coll.gameObject.GetComponent<Enemigo>().Camuflaje == false)
                {
                    coll.gameObject.GetComponent<Enemigo>().vida = coll.gameObject.GetComponent<Enemigo>().vida - damage;
                    coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                    if (scriptTurn.corrutinaOn && coll.gameObject.GetComponent<Enemigo>().vida > 0)
                    {
                        scriptCam.movimiento = true;
                        scriptCam.target = coll.gameObject.GetComponent<Transform>();
                    }
                    Destroy(gameObject);
                }
                else
                {
                    coll.gameObject.GetComponent<Enemigo>().QuitarCamuflaje();
                    Destroy(gameObject);
                }


            }
        }
        else
        {
            // In multiplayer the opposing side is tagged Enemy but carries DisparoPlayer, so it is
            // damaged exactly like a player.
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida - damage;
                coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
                if (scriptTurn.corrutinaOn && coll.gameObject.GetComponent<DisparoPlayer>().vida > 0)
                {
                    scriptCam.movimiento = true;
                    scriptCam.target = coll.gameObject.GetComponent<Transform>();
                }
                Destroy(gameObject);
            }
        }
    }

}
