/*
 * Handles the projectile's effect when it touches a combatant. On hitting a player, or an enemy,
 * it puts the target to sleep, subtracts `damage` from its health, plays the `pop` clip, asks the
 * turn system to end the turn and leaves a `Ronquido` object if the target survived. If nothing is
 * hit within six seconds, `End` plays the same sound and ends the turn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class Sedante : MonoBehaviour
{
    public SistemaTurnos scriptTurn;
    public CircleCollider2D collid;
    public GameObject Ronquido;
    public AudioSource source;
    public AudioClip pop;
    public float damage = 2f;
    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        source = GetComponent<AudioSource>();
        collid = GetComponent<CircleCollider2D>();

        // Fallback timer: if no hit happens within 6 s, `End` ends the turn and removes the
        // projectile.
        Invoke("End", 6f);
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // In both modes, a Player-tagged object always carries `DisparoPlayer`.
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().dormido = true;
            coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;

            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
            source.Stop();
            source.clip = pop; 
            source.Play();
            // `FuncionCorrutina` only acts while the turn system's `oneTime` flag is set, so a
            // later call from `End` in the same turn does nothing.
            scriptTurn.FuncionCorrutina();
            if (coll.gameObject.GetComponent<DisparoPlayer>().vida > 0)
            {
                Instantiate(Ronquido, transform.position, Quaternion.identity);
            }
            // The 0.2 s delay lets the `pop` clip start before the object and its `AudioSource`
            // are destroyed.
            Destroy(gameObject, 0.2f);

            // Turning the collider off at once stops further contacts from hitting again during
            // that 0.2 s.
            collid.enabled = false;

        }
        // Enemy-tagged objects carry `Enemigo` in single-player, but in multiplayer they are a
        // second team of `DisparoPlayer` objects.
        if (!scriptTurn.Multijugador)
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<Enemigo>().dormido = true;
                coll.gameObject.GetComponent<Enemigo>().vida -= damage;
                coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                source.Stop();
                source.clip = pop; 
                source.Play();
                scriptTurn.FuncionCorrutina();
                if (coll.gameObject.GetComponent<Enemigo>().vida > 0)
                {
                    Instantiate(Ronquido, transform.position, Quaternion.identity);
                }
                Destroy(gameObject,0.2f);
                
                collid.enabled = false;
            }
        }
        else
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<DisparoPlayer>().dormido = true;
                coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;

                coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
                source.Stop();
                source.clip = pop; 
                source.Play();

                scriptTurn.FuncionCorrutina();

                if (coll.gameObject.GetComponent<DisparoPlayer>().vida > 0)
                {
                    Instantiate(Ronquido, transform.position, Quaternion.identity);
                }
                Destroy(gameObject, 0.2f);

                collid.enabled = false;
            }
        }
    }

    /// <summary>
    /// Same sound, turn end and delayed destroy as a hit, but with no damage.
    /// </summary>
    public void End()
    {
        source.Stop();
        source.clip = pop; 
        source.Play();
        scriptTurn.FuncionCorrutina();
        Destroy(gameObject, 0.2f);

    }
}
