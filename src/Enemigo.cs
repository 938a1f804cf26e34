/*
 * Controls one enemy in a turn-based game: each frame it refreshes its health bar, turn marker and
 * grounded state, lets a dead enemy fall, and while it holds the turn sets the Animator's shooting
 * flag. DisparaEnemigo picks a random player from SistemaTurnos, derives a launch velocity from a
 * random apex height and a random miss, fires the ammo prefab with that velocity and gives up the
 * turn. ComprobarSalud runs a one-time death sequence that reports to SistemaTurnos and destroys
 * the prefab root after 4 seconds. A camouflage mode set in Awake hides the health display and
 * skins until QuitarCamuflaje restores them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class Enemigo : MonoBehaviour
{
    private SAveManager savemanager;
    [Header("Sonidos")]
    public AudioClip damageclip, disparoSound;

    [Header("Automaticas")]
    public AudioSource source;

    //script de los turnos
    public SistemaTurnos scriptTurnos;
    //script de la camara
    public CamaraSeguimiento scriptCam;
    //camara
    public Transform camaraTransform;

    [Header("Precision")]
    GameObject playerTargeted;

    private Vector2 currentSwipe;

    //offset de precision
    public float offPrecision = 5f;

    /// <summary>
    /// Holds the last ammo instance fired, so its Rigidbody2D velocity can be set right after
    /// Instantiate.
    /// </summary>
    public GameObject pruebaobs;

    //altura minima y maxima
    public float heightMin = 1f;
    /// <summary>
    /// Together with heightMin, bounds the random extra height that DisparaEnemigo adds before
    /// deriving the launch speed.
    /// </summary>
    public float heightMax = 30f;

    public bool turno; //marca de turno

    //valor cuando parte el cerdo
    private float vidaMax;
    //vida del cerdo
    public float vida = 20f;
    //esta envenenado?
    public bool envenenado;
    //esta vivo?
    public bool vivo = true;

    //Movimiento aleatorio del cerdo
    private float frecuencyIdleChange;
    /// <summary>
    /// Set to 0 or 1 by ChooseIdle; Update plays a random idle and clears it back to 0 when it
    /// reads 1 outside this enemy's turn.
    /// </summary>
    private int change;

    public bool Baile;

    //Camuflaje
    public bool Camuflaje;

    // cosas para spawnear
    public GameObject partBox, cajaSorpresa;
    public List<GameObject> cerdoSkin;
    public GameObject marcadorTurno;
    public Animator CerdoAnim;
    public GameObject imagenBack, prefEnemigo;
    public Transform CerdoModelTransform;
    public Image health;
    public GameObject municion, arma, bellotaEnMano;
    public Transform posInstancia; //el transform de la instancia de municion
    private CapsuleCollider2D capsula;
    /// <summary>
    /// Kept in step with the Animator's OnGround bool by the trigger callbacks and by SeteoAire.
    /// </summary>
    private bool OnGround;
    public bool dormido;
    public GameObject envPart;
    /// <summary>
    /// Guards the death sequence in ComprobarSalud so it runs only once, even though ComprobarSalud
    /// is called every frame.
    /// </summary>
    private bool unavez = true;

    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        //seteamos el componente capsula
        capsula = GetComponent<CapsuleCollider2D>();

        //seteamos los sounds
        source = GetComponent<AudioSource>();
        source.Stop();

        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();

        camaraTransform = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();

        //starts
        vidaMax = vida; //setear vida maxima

        //idle de movimiento random
        frecuencyIdleChange = UnityEngine.Random.Range(5f, 10f);
        // The interval is drawn once in Awake, between 5 and 10 seconds; the first ChooseIdle call
        // comes after 5 seconds.
        InvokeRepeating("ChooseIdle", 5f, frecuencyIdleChange);

        bellotaEnMano.SetActive(false);

        // A camouflaged enemy starts with no health bar, background image or skin objects and a
        // square collider of about 1.41 by 1.41; QuitarCamuflaje undoes each of these.
        if (Camuflaje == false)
        {
            cajaSorpresa.SetActive(false);
        }
        else
        {
            health.enabled = false;
            imagenBack.SetActive(false);
            capsula.offset = new Vector2(-0.07165334f, -0.3391537f);
            capsula.size = new Vector2(1.410813f, 1.410813f);

            for (int i = 0; i < cerdoSkin.Count; i++)
            {
                cerdoSkin[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the health bar, turn marker, sleeping state and grounded timer
        // follow changes to vida, turno, dormido and OnGround.
        ComprobarSalud();
        ComprobarAire();
        EffDeath();

        // While this enemy holds the turn and the camera has stopped moving, the Animator is set
        // to shoot each frame; DisparaEnemigo clears these flags again.
        if (turno && !scriptCam.movimiento)
        {
            CerdoAnim.SetInteger("idle", 0);
            CerdoAnim.SetBool("Disparo", true);
        }

        if (turno == false && change == 1)
        {
            IdleAleatorio();
            change = 0;
        }
    }

    #region Grounded
    public void ChooseIdle()
    {
        // Random.Range with ints excludes the upper bound, so this yields 0 or 1, giving an idle
        // about half the time.
        change = UnityEngine.Random.Range(0, 2);
    }
    /// <summary>
    /// Scheduled by ComprobarAire; it forces the grounded state on even when no ground trigger has
    /// reported contact.
    /// </summary>
    public void SeteoAire()
    {
        OnGround = true;
        CerdoAnim.SetBool("OnGround", true);
    }

    public void RestaureIdle()
    {
        CerdoAnim.SetInteger("idle", 0);
    }

    //idle de animacion
    public void IdleAleatorio()
    {

        // Draws 1 to 10; each case sets that idle number and RestaureIdle resets it to 0 after 0.2
        // seconds, so the Animator sees a short pulse.
        int QuePintas = UnityEngine.Random.Range(1, 11);

        switch (QuePintas)
        {
            case 1:
                CerdoAnim.SetInteger("idle", 1);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 2:
                CerdoAnim.SetInteger("idle", 2);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 3:
                CerdoAnim.SetInteger("idle", 3);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 4:
                CerdoAnim.SetInteger("idle", 4);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 5:
                CerdoAnim.SetInteger("idle", 5);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 6:
                CerdoAnim.SetInteger("idle", 6);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 7:
                CerdoAnim.SetInteger("idle", 7);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 8:
                CerdoAnim.SetInteger("idle", 8);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 9:
                CerdoAnim.SetInteger("idle", 9);
                Invoke("RestaureIdle", 0.2f);
                break;

            case 10:
                CerdoAnim.SetInteger("idle", 10);
                Invoke("RestaureIdle", 0.2f);
                break;
        }
    }

    public void DisparaEnemigo()
    {
        // Poison costs 5 health at the start of each shot and spawns the poison particles; if the
        // health check then kills the enemy, vivo is false and no ammo is fired below, though the
        // turn is still given up.
        if (envenenado == true)
        {
            vida = vida - 5f;
            Instantiate(envPart, prefEnemigo.GetComponent<Transform>().position, Quaternion.identity);
            ComprobarSalud();
        }


        // Picks the target at random among SistemaTurnos.players, which needs at least one entry;
        // consecutive shots need not share a target.
        LocalizarPlayer();

        // Turns the model 180 degrees about Y when the target is to the left or at the same x, so
        // it faces the target.
        if (playerTargeted.transform.position.x <= this.transform.position.x)
        {
            prefEnemigo.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

        else
        {
            prefEnemigo.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        // Targets within 1 unit of vertical distance use the simpler aim below; the others get a
        // height-dependent correction.
        if (Vector2.Distance(new Vector2(0, this.transform.position.y), new Vector2(0, playerTargeted.transform.position.y)) < 1f)
        {
            int right = 0;
            Vector3 startpos;

            float Yincrease = UnityEngine.Random.Range(heightMin, heightMax);
            float Xincrease;

            // The apex height is measured from the shooter's own y, for example y 0 plus a random
            // 10 gives 10.
            Yincrease = this.transform.position.y + Yincrease;

            float gravity = 9.8f;
            // Launch speed and flight time for a rise to that height under gravity 9.8: height 10
            // gives Yvelocity sqrt(196) = 14 and time 28 / 9.8 ≈ 2.86 seconds, up and back down to
            // launch height.
            float Yvelocity = Mathf.Sqrt(2 * gravity * Yincrease);
            float time = 2 * Yvelocity / gravity;

            // Random horizontal error within plus or minus offPrecision; a larger offPrecision
            // gives looser aim.
            float miss = UnityEngine.Random.Range(-offPrecision, offPrecision);

            float YDif = Vector2.Distance(new Vector2(0, this.transform.position.y), new Vector2(0, playerTargeted.transform.position.y));
            float XincreaseAux = Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(playerTargeted.transform.position.x, 0));

            // Horizontal distance to cover: targets 20 apart with miss 0 and YDif 0.5 give 20 + 0
            // - 0.5 - 1 = 18.5, so Xincrease = 18.5 / 2.86 ≈ 6.5, negated when the target is to
            // the left.
            XincreaseAux = XincreaseAux + miss - YDif - 1;

            if (playerTargeted.transform.position.x <= this.transform.position.x)
            {
                Xincrease = -XincreaseAux / time;
                right = 1;
            }
            else
            {
                Xincrease = XincreaseAux / time;
                right = 0;
            }

            // A negative apex height makes Mathf.Sqrt return NaN, which spreads to time and
            // Xincrease; these fallbacks then fire at 5 units per second toward the target's side
            // and 1 upward.
            if (float.IsNaN(Xincrease))
            {
                if (right == 0)
                {
                    Xincrease = 5;
                }
                else
                {
                    Xincrease = -5;
                }
            }

            if (float.IsNaN(Yvelocity))
            {
                Yvelocity = 1f;
            }

            if (vivo == true)
            {
                // startpos lies the launch velocity away from the enemy and only aims the weapon;
                // keeping the weapon's own z makes LookAt turn it within the 2D plane.
                startpos = new Vector3(this.transform.position.x + Xincrease, this.transform.position.y + Yvelocity, 0);

                arma.transform.LookAt(new Vector3(startpos.x, startpos.y, arma.transform.position.z));

                pruebaobs = Instantiate(municion, posInstancia.position, Quaternion.identity);
                source.clip = disparoSound;
                source.Play();
                // The firing clip is cut off after 1 second by audioStop.
                Invoke("audioStop", 1);

                pruebaobs.GetComponent<Rigidbody2D>().velocity = new Vector2(Xincrease, Yvelocity);
            }
            // The turn ends whether or not a shot was fired.
            turno = false;
        }

        else
        {
            int right = 0;
            Vector3 startpos;

            float Yincrease = UnityEngine.Random.Range(heightMin, heightMax);
            float Xincrease;

            // For a target above the shooter, the apex is measured from the target's y instead, so
            // the shot rises higher.
            if (playerTargeted.transform.position.y < this.transform.position.y)
            {
                Yincrease = this.transform.position.y + Yincrease;
            }
            else
            {
                Yincrease = playerTargeted.transform.position.y + Yincrease;
            }


            float gravity = 9.8f;
            float Yvelocity = Mathf.Sqrt(2 * gravity * Yincrease);
            float time = 2 * Yvelocity / gravity;

            float miss = UnityEngine.Random.Range(-offPrecision, offPrecision);

            float YDif = Vector2.Distance(new Vector2(0, this.transform.position.y), new Vector2(0, playerTargeted.transform.position.y));
            float XincreaseAux = Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(playerTargeted.transform.position.x, 0));
            XincreaseAux = XincreaseAux + miss;
            // momentaux is the ratio of horizontal to vertical launch speed: distance 20 over time
            // 2.86 gives about 7, and 7 / 14 = 0.5.
            float momentaux = XincreaseAux / time;
            momentaux = Mathf.Abs(momentaux / Yvelocity);


            // Corrects the range by the height gap times that ratio, plus 1: a target 4 units
            // lower with ratio 0.5 gives 20 - 2 - 1 = 17, a target 4 units higher gives 20 + 2 + 1
            // = 23.
            if (playerTargeted.transform.position.y < this.transform.position.y)
            {
                XincreaseAux = XincreaseAux - YDif * momentaux - 1;
            }
            else
            {
                XincreaseAux = XincreaseAux + YDif * momentaux + 1;
            }

            if (playerTargeted.transform.position.x <= this.transform.position.x)
            {
                Xincrease = -XincreaseAux / time;
                right = 1;
            }
            else
            {
                Xincrease = XincreaseAux / time;
                right = 0;
            }

            if (float.IsNaN(Xincrease))
            {
                if (right == 0)
                {
                    Xincrease = 5;
                }
                else
                {
                    Xincrease = -5;
                }
            }

            if (float.IsNaN(Yvelocity))
            {
                Yvelocity = 1f;
            }

            if (vivo)
            {
                startpos = new Vector3(this.transform.position.x + Xincrease, this.transform.position.y + Yvelocity, 0);

                arma.transform.LookAt(new Vector3(startpos.x, startpos.y, arma.transform.position.z));
                pruebaobs = Instantiate(municion, posInstancia.position, Quaternion.identity);

                //playSounds
                source.clip = disparoSound;
                source.Play();
                Invoke("audioStop", 1);

                pruebaobs.GetComponent<Rigidbody2D>().velocity = new Vector2(Xincrease, Yvelocity);
            }
            turno = false;
        }

        // Clears the shooting-related Animator parameters after every call, whether or not ammo
        // was fired.
        CerdoAnim.SetInteger("idle", 0);
        CerdoAnim.SetBool("Disparo", false);
        CerdoAnim.SetBool("terminaHablar", false);
    }

    public void LocalizarPlayer()
    {
        int i = UnityEngine.Random.Range(0, scriptTurnos.players.Count);
        playerTargeted = scriptTurnos.players[i];
    }

    # endregion
    #region Camuflaje

    public void QuitarCamuflaje()
    {
            // Spawns the box effect at the prefab root, then restores the health bar, background,
            // skins and a 1 by 2 capsule in place of the camouflage settings from Awake.
            Instantiate(partBox, prefEnemigo.GetComponent<Transform>().position, Quaternion.identity);
            imagenBack.SetActive(true);
            health.enabled = true;
            capsula.offset = new Vector2(0, 0);
            capsula.size = new Vector2(1f, 2f);
            for (int i = 0; i < cerdoSkin.Count; i++)
            {
                cerdoSkin[i].SetActive(true);
            }
            cajaSorpresa.SetActive(false);
            Camuflaje = false;
    }

    #endregion
    #region health
    //comprobar la salud para no superar el maximo
    public void ComprobarSalud()
    {
        // The bar stays hidden while camouflaged, so its fill is left alone; fill is vida over the
        // starting vida, for example 10 of 20 gives 0.5.
        if (!Camuflaje)
        {
            health.fillAmount = vida / vidaMax;
        }

        // Marks the enemy dead, reports its transform to SistemaTurnos, stops the prefab root's
        // body, disables the collider, plays the death animation and schedules removal.
        if (vida <= 0 && unavez == true)
        {
            vivo = false;
            scriptTurnos.positionDye = prefEnemigo.GetComponent<Transform>();
            scriptTurnos.LlamarAngel();
            prefEnemigo.GetComponent<Rigidbody2D>().gravityScale = 0;
            prefEnemigo.GetComponent<Rigidbody2D>().Sleep();
            capsula.enabled = false;
            CerdoAnim.SetBool("muerte", true);
            arma.SetActive(false);
            imagenBack.SetActive(false);
            ComprobadorVida();
            // If the enemy dies during its own turn and no turn coroutine is running, the turn
            // system's coroutine is started here and its audio and timer animation are stopped.
            if (turno && !scriptTurnos.corrutinaOn)
            {
                scriptTurnos.FuncionCorrutina();
                scriptTurnos.source.Stop();
                scriptTurnos.cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
            }
            unavez = false;
        }

        // Keeps vida from staying above its starting value past this call.
        if (vida > vidaMax)
        {
            vida = vidaMax;
        }


        if (dormido == true)
        {
            CerdoAnim.SetBool("Dormido", true);
        }
        else
        {
            CerdoAnim.SetBool("Dormido", false);
        }

        // The turn marker follows turno every frame.
        if (turno)
        {
            marcadorTurno.SetActive(true);
        }
        else
        {
            marcadorTurno.SetActive(false);
        }
    }



    /// <summary>
    /// Any of these tags counts as ground, including players and other enemies, so standing on
    /// another unit keeps this enemy grounded.
    /// </summary>
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "rocks" || coll.gameObject.tag == "destr")
        {
            CerdoAnim.SetBool("OnGround", true);
            OnGround = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Each "metr" trigger costs 3 health and destroys that object, so it hits once.
        if (col.gameObject.tag == "metr")
        {
            vida -= 3;
            Destroy(col.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // Leaving any one of these colliders clears the grounded state even while another is still
        // touched; OnTriggerStay2D sets it again on a later physics step.
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "rocks" || coll.gameObject.tag == "destr")
        {
            CerdoAnim.SetBool("OnGround", false);
            OnGround = false;
        }
    }

    public void ComprobarAire()
    {
        // While airborne this schedules SeteoAire once per frame, so the grounded state is forced
        // back on 2 seconds after the first airborne frame.
        if (OnGround == false)
        {
            Invoke("SeteoAire", 2f);
        }
    }

    public void EffDeath()
    {
        // A dead enemy that is not grounded moves down 7 units per second in its local space until
        // a ground trigger sets OnGround again.
        if (vida <= 0 && OnGround == false)
        {
            transform.Translate(Vector3.up * -7 * Time.deltaTime);
        }
    }

    #endregion
    public void ComprobadorVida()
    {
        // The prefab root is destroyed 4 seconds after death, while SistemaTurnos.Summary is
        // called at once.
        Destroy(prefEnemigo, 4);
        scriptTurnos.Summary();
    }

    public void audioStop()
    {
        source.Stop();
    }
}
