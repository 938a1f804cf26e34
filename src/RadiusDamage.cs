/*
 * Applies an explosion once, in Start, to every non-trigger collider on "EnemyLayer" within
 * expRadius. For each hit rigidbody it advances tutorial targets, breaks destructibles, damages
 * characters with distance falloff and pushes bodies away. Unless this is a mine, it then triggers
 * the turn coroutine, and it removes itself after five seconds.
 */
using UnityEngine;

public class RadiusDamage : MonoBehaviour
{
    public float expRadius;
    public float damage = 15;
    public bool mina;
    public float expForce;
    public SistemaTurnos scriptTurn;

    private void Start()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();

        // The mask is built from the layer index, so only colliders on that layer are found,
        // whatever their tag.
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, expRadius, 1 << LayerMask.NameToLayer("EnemyLayer"));
        foreach (Collider2D c in colliders)
        {

            if (!c.isTrigger) {
                // A collider without a Rigidbody2D gives null here, and each tag branch below
                // checks for that before use.
                Rigidbody2D rb = c.GetComponent<Rigidbody2D>();


                if (scriptTurn.Tutorial == true)
                {
                    if (rb != null && rb.tag == "diana")
                    {
                        Diana dianaScript = rb.GetComponent<Diana>();
                        dianaScript.PasarEtapa();
                    }
                }
                // Destructibles and TNT are triggered whenever they are in range, with no distance
                // falloff.
                if (rb != null && rb.tag == "destr")
                {
                    float dist = (transform.position - rb.transform.position).magnitude;

                    if (rb.GetComponent<Destruible>() != null)
                    {
                        rb.GetComponent<Destruible>().RecibidoGolpe();
                    }
                    if (rb.GetComponent<tntscript>() != null)
                    {
                        rb.GetComponent<tntscript>().destruir();
                    }
                }

                if (scriptTurn.Multijugador == false)
                {

                    if (rb != null && rb.tag == "Enemy")
                    {

                        Enemigo enemigoScript = rb.GetComponent<Enemigo>();
                        if (enemigoScript.Camuflaje == false)
                        {
                            float dist = (transform.position - rb.transform.position).magnitude;


                            // Damage falls off linearly: with expRadius 4 and dist 1, fromHPercent
                            // is 0.75, so damage 15 removes 11.25 life; at or beyond the radius it
                            // is 0.
                            float fromHPercent = Mathf.Clamp01(1 - (dist / expRadius));
                            enemigoScript.vida -= damage * fromHPercent;
                            enemigoScript.CerdoAnim.SetBool("damage", true);
                        }
                        else
                        {
                            float dist = (transform.position - rb.transform.position).magnitude;

                            // Camouflage breaks only if the scaled damage exceeds 3, and then half
                            // is dealt; dist 3 of radius 4 with damage 15 gives 3.75, so
                            // camouflage drops and 1.875 life is lost.
                            float fromHPercent = 1 - (dist / expRadius);

                            if (damage * fromHPercent > 3)
                            {
                                enemigoScript.QuitarCamuflaje();
                                enemigoScript.vida -= damage * fromHPercent / 2;
                                enemigoScript.CerdoAnim.SetBool("damage", true);
                            }


                        }
                    }
                }
                else
                {
                    // In multiplayer, Enemy-tagged targets are player characters, so they use
                    // DisparoPlayer with the same falloff.
                    if (rb != null && rb.tag == "Enemy")
                    {
                        DisparoPlayer entrenadorScript = rb.GetComponent<DisparoPlayer>();
                        float dist = (transform.position - rb.transform.position).magnitude;

                        float fromHPercent = Mathf.Clamp01(1 - (dist / expRadius));

                        entrenadorScript.vida -= damage * fromHPercent;
                        entrenadorScript.scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                        entrenadorScript.RecoverDamage();
                    }
                }

                // Players are hurt in every mode, with the same clamped falloff.
                if (rb != null && rb.tag == "Player")
                {
                    DisparoPlayer entrenadorScript = rb.GetComponent<DisparoPlayer>();
                    float dist = (transform.position - rb.transform.position).magnitude;

                    float fromHPercent = Mathf.Clamp01(1 - (dist / expRadius));

                    entrenadorScript.vida -= damage * fromHPercent;
                    entrenadorScript.scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                    entrenadorScript.RecoverDamage();
                }

                // No knockback in the tutorial; elsewhere each body is pushed away from the
                // centre, destructibles with a fifth of expForce.
                if (scriptTurn.Tutorial == false && rb != null)
                {
                    Vector3 dir = rb.transform.position - transform.position;
                    if (rb.tag == "destr")
                    {
                        Vector3 force = dir.normalized * expForce / 5;
                        rb.AddForce(force);
                    }
                    else
                    {
                        Vector3 force = dir.normalized * expForce;
                        rb.AddForce(force);
                    }


                }

            }
        }


        // Mines skip the turn coroutine call; any other explosion starts it once here.
        if (mina == false)
        {
            scriptTurn.FuncionCorrutina();
        }
        // Damage is applied only once, in Start, even though the object lingers for five seconds.
        Destroy(gameObject, 5);
    }
}
