/*
 * Drives a scripted tutorial as a chain of timed steps. Each frame FuncionSecuencial reads estado,
 * and for values 1 to 7 it schedules one step method with Invoke and drops estado to 0, so each
 * request fires once. Each step shows one text panel and plays a narration clip picked by lengua,
 * and it usually schedules its follow-up after that clip's length, so panels change when the voice
 * ends. Outside code moves estado forward; for instance, Diana sets 3 to 7, and steps 3 to 6 give
 * the player 100 of one ammo type and show the next target. Once the turn system's player list is
 * empty, StoppingAll blocks every pending step.
 */
using UnityEngine;

public class ControlTuto : MonoBehaviour
{
    public Botones scriptBotones;
    public DisparoPlayer player;
    public AudioSource audio;
    public GameObject anteojosbuton;
    public GameObject botonSeleccion;
    public GameObject particulas;
    /// <summary>
    /// Set by SecuenciaSiete, so a CampoMinas call still pending from SecuenciaSeis does nothing
    /// once the fifth target stage has begun.
    /// </summary>
    bool machacar2;
    /// <summary>
    /// Set by CuartaSecuencia, so a SecuenciaTresSegunda call still pending from TerceraSecuencia
    /// does not start its clip after the first target is hit.
    /// </summary>
    bool machacar;
    public SistemaTurnos scriptTurnos;
    public SAveManager savemanager;
    /// <summary>
    /// Language index copied from the save manager in Start. 0 selects the English clips and 1 the
    /// Spanish ones; any other value leaves audio.clip as it was and schedules none of the
    /// follow-ups that depend on clip length.
    /// </summary>
    int lengua;

    /// <summary>
    /// Text panels, one per step. Awake hides all of them, so each must be assigned in the
    /// inspector before the scene starts.
    /// </summary>
    public GameObject texto1;
    public GameObject texto2;
    public GameObject texto3;
    public GameObject texto4;
    public GameObject texto5;
    public GameObject texto6;
    public GameObject texto7;
    public GameObject texto8;
    public GameObject texto9;

    [Header("Ingles")]
    public AudioClip uno;
    public AudioClip dos;
    public AudioClip tres;
    public AudioClip cuatro;
    public AudioClip cinco;
    public AudioClip seis;
    public AudioClip siete;
    public AudioClip ocho;
    public AudioClip nueve;
    public AudioClip diez;

    [Header("Espanish")]
    public AudioClip unoE;
    public AudioClip dosE;
    public AudioClip tresE;
    public AudioClip cuatroE;
    public AudioClip cincoE;
    public AudioClip seisE;
    public AudioClip sieteE;
    public AudioClip ochoE;
    public AudioClip nueveE;
    public AudioClip diezE;

    /// <summary>
    /// Targets are shown one at a time. Start shows only diana1, and each of CuartaSecuencia to
    /// SecuenciaSiete shows the next one after FuncionSecuencial has hidden the previous one.
    /// </summary>
    public GameObject diana1;
    public GameObject diana2;
    public GameObject diana3;
    public GameObject diana4;
    public GameObject diana5;

    public AmmoAdmin ammoadmin;

    /// <summary>
    /// Set only by ComprobarMuerte and never cleared here. Every step method and every case of
    /// FuncionSecuencial checks it, which turns Invoke calls that were already scheduled into
    /// no-ops.
    /// </summary>
    bool StoppingAll;
    /// <summary>
    /// Current stage request: 0 means idle, and 1 starts the intro on the first frame. Values 2 to
    /// 7 are written from outside, and FuncionSecuencial resets the value to 0 after scheduling.
    /// </summary>
    public int estado = 1;

    private void Awake()
    {
        // Collaborators are found by tag; each tag must exist in the scene, or the chained
        // GetComponent call throws a NullReferenceException.
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();

        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        
        scriptBotones = GameObject.FindGameObjectWithTag("Movimientos").GetComponent<Botones>();

        audio = GetComponent<AudioSource>();

        anteojosbuton = GameObject.FindGameObjectWithTag("Anteojos");
        botonSeleccion = GameObject.FindGameObjectWithTag("seleccion");

        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin>();

        texto1.SetActive(false);
        texto2.SetActive(false);
        texto3.SetActive(false);
        texto4.SetActive(false);
        texto5.SetActive(false);
        texto6.SetActive(false);
        texto7.SetActive(false);
        texto8.SetActive(false);
        texto9.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Read in Start rather than Awake, so any value the save manager sets in its own Awake is
        // already in place.
        lengua = savemanager.idioma;

        anteojosbuton.SetActive(false);
        botonSeleccion.SetActive(false);


        // Only the first target is visible at the start; the rest appear as their stages begin.
        diana1.SetActive(true);
        diana2.SetActive(false);
        diana3.SetActive(false);
        diana4.SetActive(false);
        diana5.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Stepping runs before the death check. A step scheduled on the frame the player list
        // empties still finds StoppingAll set when it fires, because every Invoke delay here is at
        // least 0.5 seconds.
        FuncionSecuencial();



        ComprobarMuerte();
    }

    public void ComprobarMuerte()
    {
        // Runs every frame and repeats the shutdown each time the player list is empty; with
        // StoppingAll set, no step can show a panel or button again.
        if(scriptTurnos.players.Count <= 0)
        {

            StoppingAll = true;
            audio.Stop();
            texto1.SetActive(false);
            texto2.SetActive(false);
            texto3.SetActive(false);
            texto4.SetActive(false);
            texto5.SetActive(false);
            texto6.SetActive(false);
            texto7.SetActive(false);
            texto8.SetActive(false);
            texto9.SetActive(false);
            anteojosbuton.SetActive(false);
            botonSeleccion.SetActive(false);


        }
    }

    public void FuncionSecuencial()
    {
        // Each case acts only while StoppingAll is false and then sets estado to 0, so a value
        // written once schedules a single step; a case blocked by StoppingAll keeps its estado.
        switch(estado)
        {
            case 1:
                if (!StoppingAll)
                {
                    Invoke("PrimeraSecuencia", 1f);
                    estado = 0;
                }
                break;
            case 2:
                if (!StoppingAll)
                {
                    Invoke("TerceraSecuencia", 1f);
                    estado = 0;
                }
                break;
            // Stages 3 and 4 spawn the particle prefab at this controller's position, not at the
            // target; stages 5 and 6 only hide the target.
            case 3:
                if (!StoppingAll)
                {
                    diana1.SetActive(false);
                    Instantiate(particulas, transform.position, Quaternion.identity);
                    Invoke("CuartaSecuencia", 0.5f);
                    estado = 0;
                }
                break;
            case 4:
                if (!StoppingAll)
                {
                    diana2.SetActive(false);
                    Instantiate(particulas, transform.position, Quaternion.identity);
                    Invoke("SecuenciaCinco", 0.5f);
                    estado = 0;
                }
                break;
            case 5:
                if (!StoppingAll)
                {
                    diana3.SetActive(false);
                    Invoke("SecuenciaSeis", 0.5f);
                    estado = 0;
                }
                break;
            case 6:
                if (!StoppingAll)
                {
                    diana4.SetActive(false);
                    Invoke("SecuenciaSiete", 0.5f);
                    estado = 0;
                }
                break;
            // Final stage: hides every earlier text panel and shows texto9 with the last clip.
            // Final is then called after a fixed 4 seconds, whatever that clip's length.
            case 7:
                if (!StoppingAll)
                {
                    diana5.SetActive(false);
                    audio.Stop();
                    ApIm();
                    ApIm2();
                    ApIm3();
                    ApIm4();
                    ApIm5();
                    ApagarImagenes();
                    texto9.SetActive(true);
                    if (lengua == 0)
                    {
                        audio.clip = diez;
                        Invoke("ApIm6", diez.length);
                    }
                    if (lengua == 1)
                    {
                        audio.clip = diezE;
                        Invoke("ApIm6", diezE.length);
                    }
                    audio.Play();
                    Invoke("Final", 4f);
                    estado = 0;

                }
                break;
        }
    }

    /// <summary>
    /// Intro: plays the first clip and schedules SegundaSecuencia for when it ends. For example,
    /// with a 3.2-second clip, texto2 appears 3.2 seconds after this runs, which is 4.2 seconds
    /// after the first frame.
    /// </summary>
    public void PrimeraSecuencia()
    {
        if (!StoppingAll)
        {
            if (lengua == 0)
            {
                audio.clip = uno;
                Invoke("SegundaSecuencia", uno.length);
            }
            if (lengua == 1)
            {
                audio.clip = unoE;
                Invoke("SegundaSecuencia", unoE.length);
            }

            audio.Play();
            texto1.SetActive(true);
            texto2.SetActive(false);
            texto3.SetActive(false);
            texto4.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the second clip without scheduling anything on its length; instead, the glasses button
    /// appears after a fixed 6 seconds.
    /// </summary>
    public void SegundaSecuencia()
    {
        if (!StoppingAll)
        {
            texto1.SetActive(false);
            texto2.SetActive(true);
            texto3.SetActive(false);
            texto4.SetActive(false);
            if (lengua == 0)
            {
                audio.clip = dos;
            }
            if (lengua == 1)
            {
                audio.clip = dosE;
            }
            audio.Play();
            Invoke("AbrirAnteojos", 6f);
        }
    }

    public void AbrirAnteojos()
    {
        if (!StoppingAll)
        {
            anteojosbuton.SetActive(true);
        }
    }
    /// <summary>
    /// Runs 1 second after estado is set to 2. It shows texto3 and the fourth clip, queues
    /// SecuenciaTresSegunda for when that clip ends, and shows the weapon selection button after 2
    /// seconds.
    /// </summary>
    public void TerceraSecuencia()
    {
        if (!StoppingAll)
        {
            audio.Stop();
            texto1.SetActive(false);
            texto2.SetActive(false);
            texto3.SetActive(true);
            texto4.SetActive(false);
            if (lengua == 0)
            {
                audio.clip = cuatro;
                Invoke("SecuenciaTresSegunda", cuatro.length);
            }
            if (lengua == 1)
            {
                audio.clip = cuatroE;
                Invoke("SecuenciaTresSegunda", cuatroE.length);
            }
            audio.Play();
            Invoke("AbrirArmas", 2f);
        }

    }
    public void AbrirArmas()
    {
        if (!StoppingAll)
        {
            botonSeleccion.SetActive(true);
        }
    }
    /// <summary>
    /// Hides only the first three panels. texto4 to texto9 each have their own ApIm method, which
    /// later steps call to clear whatever an earlier step left open.
    /// </summary>
    public void ApagarImagenes()
    {
        if (!StoppingAll)
        {
            texto1.SetActive(false);
            texto2.SetActive(false);
            texto3.SetActive(false);
        }
    }
    public void ApIm()
    {
        if (!StoppingAll)
        {
            texto4.SetActive(false);
        }
    }
    public void ApIm2()
    {
        if (!StoppingAll)
        {
            texto5.SetActive(false);
        }
    }

    public void ApIm3()
    {
        if (!StoppingAll)
        {
            texto6.SetActive(false);
        }
    }
    public void ApIm4()
    {
        if (!StoppingAll)
        {
            texto7.SetActive(false);
        }
    }

    public void ApIm5()
    {
        if (!StoppingAll)
        {
            texto8.SetActive(false);
        }
    }
    public void ApIm6()
    {
        if (!StoppingAll)
        {
            texto9.SetActive(false);
        }
    }

    /// <summary>
    /// Follow-up narration for stage 2. It is skipped once machacar is set, meaning the first
    /// target was already hit, so it cannot play over the grenade step.
    /// </summary>
    public void SecuenciaTresSegunda()
    {
        if (!StoppingAll)
        {
            if (!machacar) {
                audio.Stop();
                if (lengua == 0)
                {
                    audio.clip = cinco;
                    Invoke("ApagarImagenes", cinco.length);
                }
                if (lengua == 1)
                {
                    audio.clip = cincoE;
                    Invoke("ApagarImagenes", cincoE.length);
                }
                audio.Play();
            }
        }
    }

    /// <summary>
    /// Grenade step: shows texto4 for a fixed 20 seconds, gives 100 grenades, and passes the player
    /// to ammoadmin.updateammo. It then reveals diana2 for the next stage.
    /// </summary>
    public void CuartaSecuencia()
    {
        if (!StoppingAll)
        {
            audio.Stop();
            if (lengua == 0) {
                audio.clip = seis;
            }
            if (lengua == 1) {
                audio.clip = seisE;
            }
            ApagarImagenes();
            texto4.SetActive(true);
            Invoke("ApIm", 20f);
            audio.Play();
            machacar = true;


            player.grenadeamount = 100;
            player.GranadaRecogidas = true;
            ammoadmin.updateammo(player);


            diana2.SetActive(true);
        }
    }

    /// <summary>
    /// Missile step, following the same pattern as CuartaSecuencia, except texto5 is hidden when
    /// its clip ends rather than after a fixed delay. ApIm also clears texto4 in case its 20-second
    /// timer has not run out.
    /// </summary>
    public void SecuenciaCinco()
    {
        if (!StoppingAll)
        {
            audio.Stop();
            if (lengua == 0)
            {
                audio.clip = siete;
                Invoke("ApIm2", siete.length);
            }
            if (lengua == 1)
            {
                audio.clip = sieteE;
                Invoke("ApIm2", sieteE.length);
            }
            ApagarImagenes();
            ApIm();
            texto5.SetActive(true);
            audio.Play();

            player.missilamount = 100;
            player.MisilRecogido = true;
            ammoadmin.updateammo(player);

            diana3.SetActive(true);
        }
        
        
        
    }

    /// <summary>
    /// Radio missile step. When its clip ends, both ApIm3 and CampoMinas fire, so texto6 is swapped
    /// for texto7 and the next clip, unless SecuenciaSiete has already set machacar2.
    /// </summary>
    public void SecuenciaSeis()
    {
        if (!StoppingAll)
        {
            audio.Stop();
            if (lengua == 0)
            {
                audio.clip = ocho;
                Invoke("ApIm3", ocho.length);
                Invoke("CampoMinas", ocho.length);
            }
            if (lengua == 1)
            {
                audio.clip = ochoE;
                Invoke("ApIm3", ochoE.length);
                Invoke("CampoMinas", ochoE.length);
            }
            ApagarImagenes();
            ApIm();
            ApIm2();
            texto6.SetActive(true);
            audio.Play();

            player.radiomissilamount = 100;
            player.RadioMisilRecogido = true;
            ammoadmin.updateammo(player);
            diana4.SetActive(true);
        }
    }

    /// <summary>
    /// Extra narration between the radio missile and ray steps; it clears every earlier panel
    /// before showing texto7.
    /// </summary>
    public void CampoMinas()
    {
        if (!StoppingAll)
        {
            if (!machacar2) {
                ApIm();
                ApIm2();
                ApIm3();
                ApagarImagenes();
                texto7.SetActive(true);
                audio.Stop();
                if (lengua == 0)
                {
                    audio.clip = tres;
                    Invoke("ApIm4", tres.length);
                }
                if (lengua == 1)
                {
                    audio.clip = tresE;
                    Invoke("ApIm4", tresE.length);
                }
                audio.Play();
            }
        }
    }

    /// <summary>
    /// Ray step: sets machacar2 first so a pending CampoMinas cannot replace this clip. It then
    /// hides texto1 to texto7, shows texto8, and reveals the last target.
    /// </summary>
    public void SecuenciaSiete()
    {
        if (!StoppingAll)
        {
            audio.Stop();
            machacar2 = true;
            if (lengua == 0)
            {
                audio.clip = nueve;
                Invoke("ApIm5", nueve.length);
            }
            if (lengua == 1)
            {
                audio.clip = nueveE;
                Invoke("ApIm5", nueveE.length);
            }
            ApIm();
            ApIm2();
            ApIm3();
            ApIm4();
            ApagarImagenes();
            texto8.SetActive(true);
            audio.Play();

            player.rayoamount = 100;
            player.RayoReocida = true;
            ammoadmin.updateammo(player);
            diana5.SetActive(true);
        }


    }
    /// <summary>
    /// Hands control back through scriptTurnos.PasarTutorial and hides both buttons the tutorial
    /// had opened. Like every step, it does nothing once StoppingAll is set.
    /// </summary>
    public void Final()
    {
        if (!StoppingAll)
        {
            scriptTurnos.PasarTutorial();
            anteojosbuton.SetActive(false);
            botonSeleccion.SetActive(false);

        }
    }
}
