/*
 * Healing shrapnel. On spawn it is pushed in a random direction and set to destroy itself after
 * timeDestroy seconds. On touching a Player, or an Enemy-tagged object, it adds damage to that
 * object's vida. It then points the follow camera at the target and removes itself. In
 * multiplayer, Enemy-tagged objects are read as DisparoPlayer; in single player, as Enemigo.
 * Objects tagged "turnos" and "MainCamera" must exist with those components.
 */
using UnityEngine;

public class MetrallaSanacion : MonoBehaviour {

    public CamaraSeguimiento scriptCam;
    public SistemaTurnos scriptTurn;



    //vidas mas y destroy time
    public float timeDestroy = 4;
    /// <summary>
    /// Added to vida rather than subtracted, so a positive value heals: vida 20 becomes 25.
    /// </summary>
    public float damage = 5;

    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
        //empuje random
        int pushnum = Random.Range(1, 6);
        Vector2 lanza = new Vector2();

        switch (pushnum)
        {
            case 1:
                // Cases 1, 4 and 5 push left; 2 and 3 push right; all push upward. Case 3, for
                // example, might give (270, 290).
                lanza = new Vector2(Random.Range(-250, -300), Random.Range(250, 300));
                break;
            case 2:
                lanza = new Vector2(Random.Range(300, 350), Random.Range(300, 350));
                break;
            case 3:
                lanza = new Vector2(Random.Range(250, 300), Random.Range(250, 300));
                break;
            case 4:
                lanza = new Vector2(Random.Range(-350, -300), Random.Range(300, 350));
                break;
            case 5:
                lanza = new Vector2(Random.Range(-200, -350), Random.Range(200, 350));
                break;
        }

        // The force is applied once, at spawn; after that the Rigidbody2D carries the piece.
        GetComponent<Rigidbody2D>().AddForce(lanza);
        // Destruction is scheduled at spawn, so a piece that hits nothing still disappears after 4
        // seconds by default.
        Destroy(this.gameObject, timeDestroy);

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida + damage;
            // Turning camera movement on and setting target makes the follow camera move to the
            // healed object.
            scriptCam.movimiento = true;
            scriptCam.target = coll.gameObject.GetComponent<Transform>();
            Destroy(this.gameObject);
        }

        // The turn system's Multijugador flag decides which component an Enemy-tagged object
        // carries: Enemigo in single player, DisparoPlayer in multiplayer.
        if (scriptTurn.Multijugador == false)
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<Enemigo>().vida = coll.gameObject.GetComponent<Enemigo>().vida + damage;
                scriptCam.movimiento = true;
                scriptCam.target = coll.gameObject.GetComponent<Transform>();
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida + damage;
                scriptCam.movimiento = true;
                scriptCam.target = coll.gameObject.GetComponent<Transform>();
                Destroy(this.gameObject);
            }
        }

    }
}
