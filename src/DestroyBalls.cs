/*
 * Handles a projectile's lifetime and hits. The shot ends after timeMax seconds, on reaching
 * numChoques collisions, or on hitting a Player- or Enemy-tagged body, which takes damage. Every
 * ending calls scriptTurn.FuncionCorrutina before destroying the projectile.
 */
using UnityEngine;

public class DestroyBalls : MonoBehaviour
{
    
    public bool esBellota;
    public GameObject particulas;
    /// <summary>
    /// Collision count at which the projectile expires; every collision counts, including hits that
    /// already destroy it.
    /// </summary>
    public int numChoques = 4;
    public float damage = 5f;
    public bool esBala;
    public GameObject sonidoBala;
    public SistemaTurnos scriptTurn;
    private float crono;
    public float timeMax = 15f;
    public int OnGround;

    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // crono grows by real seconds, so with timeMax 15 the shot is removed about 15 seconds
        // after spawning, even if it never lands.
        if(crono < timeMax)
        {
            crono += 1 * Time.deltaTime;
        }
        else
        {
            scriptTurn.FuncionCorrutina();
            Destroy(gameObject);
        }

        // Checked here rather than in the collision handler, so with numChoques 4 the fourth
        // bounce ends the shot on the next Update. That Update spawns the particle prefab for
        // esBellota and the sound prefab for esBala.
        if (OnGround >= numChoques)
        {
            if (esBellota) {
                Vector3 posicioninstanciada = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                Instantiate(particulas, posicioninstanciada, Quaternion.identity);
            }
            if (esBala) {
                Vector3 posicioninstanciada = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                Instantiate(sonidoBala, posicioninstanciada, Quaternion.identity);
            }

            
            scriptTurn.FuncionCorrutina();
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        OnGround += 1;

        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;
            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
            scriptTurn.FuncionCorrutina();
            Destroy(gameObject);
        }

        if (coll.gameObject.tag == "Enemy")
        {
            // In single player, an Enemy carries an Enemigo, and camouflaged targets lose their
            // camouflage and take half damage (2.5 with the default 5). In multiplayer, the
            // opposing side is tagged Enemy but uses DisparoPlayer, so it is damaged like a
            // player.
            if (!scriptTurn.Multijugador)
            {
                if (!coll.gameObject.GetComponent<Enemigo>().Camuflaje)
                {
                    coll.gameObject.GetComponent<Enemigo>().vida -= damage;
                    coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                    scriptTurn.FuncionCorrutina();
                    Destroy(gameObject);
                }
                else
                {
                    coll.gameObject.GetComponent<Enemigo>().QuitarCamuflaje();
                    coll.gameObject.GetComponent<Enemigo>().vida -= damage / 2;
                    coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                    scriptTurn.FuncionCorrutina();
                    Destroy(gameObject);
                }
            }
            else
            {
                coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;
                coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
                scriptTurn.FuncionCorrutina();
                Destroy(gameObject);
            }


        }

    }


}
