/*
 * Drives one character's Animator and voice lines. Each frame, Update checks the action,
 * weapon-selection and turn flags: if any is set, it raises IdeStop and switches all ten idle
 * variants off. Otherwise it picks idles and blinks from random values that the Aleatorios
 * coroutine redraws every 0.2 s. The public methods reset states, toggle the parachute, show or
 * hide hand-held weapon models, and spawn the prefabPedo and prefabEructo effects. DiFrase speaks
 * a random clip in the language saved in SAveManager. Selections clear 0.2 s after a shot, or at
 * once when the turn is lost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScriptCerdo : MonoBehaviour {
    public Animator animator;
    public DisparoPlayer playersc;
    public AudioSource source;
    /// <summary>
    /// Set in Awake from the object tagged GameController; its vocesactivas and idioma decide
    /// whether lines play and in which language.
    /// </summary>
    private SAveManager savemanager;

    /// <summary>
    /// Used when idioma is 0; frases2 is used when idioma is 1.
    /// </summary>
    [Header("Frases Ingles")]
    public List<AudioClip> frases;

    [Header("Frases Espanish")]
    public List<AudioClip> frases2;
    /// <summary>
    /// bool del IdeStop para proibir que haga las idles durante otra accion del preso
    /// </summary>
    public bool IdeStop;
    /// <summary>
    /// Action flags: any one that is set blocks idles in Update, and RestartAll clears all of them
    /// except Hablar.
    /// </summary>
    public bool Hablar;
    public bool Caminar;
    public bool Salto;
    public bool Caida;
    public bool Baile;
    public bool Dormido;
    public bool Daño;
    public bool Muerte;

    public bool Turno;
    /// <summary>
    /// HablarAhora speaks only while this is true and then clears it, so only one line is spoken
    /// until something sets it back.
    /// </summary>
    public bool getAudio = true;

    //bool usados para el control de animaciones de los disparos ya sea con arma alzada o cuerpo a cuerpo
    public bool BellotaSeleccion;
    public bool GranadaSeleccion;
    public bool GranadaCurativaSeleccion;
    public bool BazokaSeleccion;
    public bool ControlSeleccion;
    /// <summary>
    /// While this is true, Update starts an ApagarBool coroutine every frame; the first one to
    /// finish clears the flag after 0.2 s.
    /// </summary>
    public bool Disparo;
    public bool GranadaPrecisionSeleccion;
    public bool SedanteSeleccion;
    public bool VenenoSeleccion;

    /// <summary>
    /// AleatorioParpadeo ranges from 0 to 5 and AleatorioIdes from 0 to 299; both keep their last
    /// values once Aleatorios stops.
    /// </summary>
    private int AleatorioParpadeo, AleatorioIdes;
    // Number of the newest Aleatorios chain; an older chain ends at its next pass.
    private int cadenaAleatorios;

    //arreglos de las armas en manos
    public GameObject Paracaidas;
    public GameObject Granada;
    public GameObject GranadaCurativa;
    public GameObject GranadaPrecision;
    public GameObject Sedante;
    public GameObject Veneno;
    public GameObject Bellota;
    public GameObject Control;
    
    /// <summary>
    /// Starts true to match Awake showing the parachute.
    /// </summary>
    private bool ParacaidasBol = true;

    [Header("Detalles")]
    public GameObject prefabPedo;
    public GameObject prefabEructo;
    public Transform posPedo;
    public Transform posEructo;
    public int erupt = 0;
	public int pedete = 0;

	// Use this for initialization
	void Awake () {
        source = GetComponent<AudioSource>();
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        this.source.Stop();
        transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        Paracaidas.SetActive(true);       
        animator = GetComponent<Animator>();
        animator.SetBool("Arma Manual", false);
        // Starts the idle-randomising chain, which ends by itself once IdeStop is true; RestartAll
        // starts a new one in its place.
        StartCoroutine(Aleatorios(cadenaAleatorios));
        animator.SetBool("Hablar", false);
    }
	
	// Update is called once per frame
	void Update () {
        // Any set flag stops idles from this frame on; playersc.turno is read from DisparoPlayer
        // every frame.
        if (Hablar||Caminar||Salto||Caida||Baile||Dormido||Daño||Muerte||BellotaSeleccion||BazokaSeleccion||GranadaSeleccion||GranadaCurativaSeleccion||ControlSeleccion||GranadaPrecisionSeleccion||SedanteSeleccion||VenenoSeleccion||Turno||playersc.turno)
        {
            IdeStop = true;
            animator.SetBool("Ide1", false);
            animator.SetBool("Ide2", false);
            animator.SetBool("Ide3", false);
            animator.SetBool("Ide4", false);
            animator.SetBool("Ide5", false);
            animator.SetBool("Ide6", false);
            animator.SetBool("Ide7", false);
            animator.SetBool("Ide8", false);
            animator.SetBool("Ide9", false);
            animator.SetBool("Ide10", false);
        }
        else
        {
            IdeStop = false;
        }
        animator.SetBool("IdeStop", IdeStop);
        // Runs even while IdeStop is set, so during actions the blink still follows the last drawn
        // AleatorioParpadeo.
        AleatoriedadFun();
        if (Disparo)
        {
            StartCoroutine(ApagarBool());
        }
    }
    public void DiFrase()
    {
        // Speech starts 0.6 s later through Invoke.
        Invoke("HablarAhora", 0.6f);
    }
    public void HablarAhora()
    {
        if (getAudio)
        {
            if (savemanager.vocesactivas)
            {
                if (savemanager.idioma == 0)
                {
                    int frase = Random.Range(0, frases.Count);
                    source.clip = frases[frase];
                    source.Play();
                    // PararAudio is timed to the clip length, so the talk animation ends when the
                    // clip does.
                    Invoke("PararAudio", frases[frase].length);
                }


                if (savemanager.idioma == 1)
                {
                    // Spanish lines play at 0.4 volume, and nothing here resets it for later
                    // English lines.
                    this.source.volume = 0.4f;
                    int frase = Random.Range(0, frases2.Count);
                    source.clip = frases2[frase];
                    source.Play();
                    Invoke("PararAudio", frases2[frase].length);
                }

                animator.SetBool("Hablar", true);
                getAudio = false;
            }
            else
            {
                // With voices off nothing plays, but PararAudio still clears the talk state and
                // getAudio is still consumed.
                Invoke("PararAudio", 0.1f);
                getAudio = false;
            }


        }
    }
    /// <summary>
    /// funcion que apaga el hablar del player
    /// </summary>
    public void PararAudio()
    {
        animator.SetBool("Hablar", false);
        source.Stop();
    }
    /// <summary>
    /// funcion que se llama en en el ultimo fotograma  de todas las animaciones para que vuelva al idle
    /// </summary>
    public void RestartAll()
    {
        // Hablar and the weapon flags are left alone; only the movement and state flags are
        // cleared.
        Caminar = false;
        animator.SetBool("Caminar", false);
        Salto = false;
        animator.SetBool("Salto", false);
        Caida = false;
        animator.SetBool("Caida", false);
        Baile = false;
        animator.SetBool("Baile", false);
        Dormido = false;
        animator.SetBool("Dormido", false);
        Daño = false;
        animator.SetBool("Daño", false);
        Muerte = false;
        animator.SetBool("Muerte", false);
        // IdeStop is cleared so the new Aleatorios draws at least once; Update recomputes it from
        // the flags on the next frame.
        IdeStop = false;
        StartCoroutine(Aleatorios(++cadenaAleatorios));
    }
    public void RestartMovement()
    {
        Caminar = false;
        animator.SetBool("Caminar", false);
        Salto = false;
        animator.SetBool("Salto", false);
    }

    public void RestartIdleconArma()
    {
        Invoke("RestarIdleConArmatoInvoke", 0.2f);
    }
    public void RestarIdleConArmatoInvoke()
    {
        animator.SetBool("Arma Manual", false);
    }
    /// <summary>
    /// funcion que se llama en el evento de las animaciones de money time para que rote para el lado contrario ysea visible la animacion
    /// </summary>
    public void changeRotation()
    {
        transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
    }
    /// <summary>
    /// funcion que se llama para la activacion y desactivacion del paracaidas
    /// </summary>
    public void ParacaidaEvent()
    {
        // Each call flips visibility, so the parachute is hidden on odd-numbered calls and shown
        // again on even ones.
        ParacaidasBol = !ParacaidasBol;
        Paracaidas.SetActive(ParacaidasBol);
    }
    /// <summary>
    /// funcioon que se encarga de randomizar las idles
    /// </summary>
    /// <returns></returns>
    IEnumerator Aleatorios(int cadena)
    {
        // Checked only at the start of each pass; once IdeStop is true, or RestartAll has started
        // a newer chain, the chain ends and draws no fresh values.
        if (!IdeStop && cadena == cadenaAleatorios)
        {
            // Range excludes the upper bound, so 5 comes up one draw in six and triggers a blink.
            AleatorioParpadeo = Random.Range(0, 6);
            // Values 1 to 10 each map to one idle variant, so some idle starts on about one draw
            // in 30, roughly every 6 s at one draw per 0.2 s.
            AleatorioIdes = Random.Range(0, 300);
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(Aleatorios(cadena));
        }
    }
    private void AleatoriedadFun()
    {
        if (AleatorioParpadeo == 5)
        {
            animator.SetBool("Parpadeo", true);
        }
        else
        {
            animator.SetBool("Parpadeo", false);
        }

        // Each Ide bool is true only for its own number, so at most one idle variant is on at a
        // time.
        if (!IdeStop)
        {
            if (AleatorioIdes == 1)
            {
                animator.SetBool("Ide1", true);
            }
            else
            {
                animator.SetBool("Ide1", false);
            }

            if (AleatorioIdes == 2)
            {
                animator.SetBool("Ide2", true);
            }
            else
            {
                animator.SetBool("Ide2", false);
            }
            if (AleatorioIdes == 3)
            {
                animator.SetBool("Ide3", true);
            }
            else
            {
                animator.SetBool("Ide3", false);
            }
            if (AleatorioIdes == 4)
            {
                animator.SetBool("Ide4", true);
            }
            else
            {
                animator.SetBool("Ide4", false);
            }
            if (AleatorioIdes == 5)
            {
                animator.SetBool("Ide5", true);
            }
            else
            {
                animator.SetBool("Ide5", false);
            }
            if (AleatorioIdes == 6)
            {
                animator.SetBool("Ide6", true);
            }
            else
            {
                animator.SetBool("Ide6", false);
            }
            if (AleatorioIdes == 7)
            {
                animator.SetBool("Ide7", true);
            }
            else
            {
                animator.SetBool("Ide7", false);
            }
            if (AleatorioIdes == 8)
            {
                animator.SetBool("Ide8", true);
            }
            else
            {
                animator.SetBool("Ide8", false);
            }
            if (AleatorioIdes == 9)
            {
                animator.SetBool("Ide9", true);
            }
            else
            {
                animator.SetBool("Ide9", false);
            }
            if (AleatorioIdes == 10)
            {
                animator.SetBool("Ide10", true);
            }
            else
            {
                animator.SetBool("Ide10", false);
            }

        }
    }
    IEnumerator CambiarAnimacionManual()
    {
        animator.SetBool("Arma Manual", false);
        yield return new WaitForSeconds(0.2f);
        animator.SetBool("Arma Manual", true);
    }

    /// <summary>
    /// After 0.2 s, clears the shot and every selection except BazokaSeleccion, which only
    /// PierdeTurnoGuardaArma clears here.
    /// </summary>
    IEnumerator ApagarBool()
    {
        yield return new WaitForSeconds(0.2f);
        Disparo = false;
        animator.SetBool("Disparar", false);
        BellotaSeleccion = false;
        GranadaSeleccion = false;
        GranadaCurativaSeleccion = false;
        GranadaPrecisionSeleccion = false;
        VenenoSeleccion = false;
        SedanteSeleccion = false;
        ControlSeleccion = false;

    }

    /// <summary>
    /// Cancels a held weapon when the turn is lost. It raises cancelartiro, sets the weight of
    /// layer 3 to zero, clears every selection including BazokaSeleccion, and stops playersc's
    /// audio.
    /// </summary>
    public void PierdeTurnoGuardaArma()
    {
        Disparo = false;
        animator.SetBool("cancelartiro", true);
        animator.SetLayerWeight(3, 0.0f);
        animator.SetBool("Disparar", false);
        animator.SetBool("PreparadaManual", false);
        BellotaSeleccion = false;
        GranadaSeleccion = false;
        GranadaCurativaSeleccion = false;
        GranadaPrecisionSeleccion = false;
        VenenoSeleccion = false;
        SedanteSeleccion = false;
        BazokaSeleccion = false;
        ControlSeleccion = false;
        this.playersc.source.Stop();
        // Both run 0.15 s later, after the flags are cleared, so ArmaManualEvent hides every hand
        // model and lowers cancelartiro, and ArmaBazokaEvent hides playersc.arma.
        Invoke("ArmaManualEvent", 0.15f);
        Invoke("ArmaBazokaEvent", 0.15f);
    }
    public void ArmaBazokaEvent()
    {
        animator.SetBool("Arma Bazoka", false);
        playersc.arma.SetActive(false);
    }
    public void asegurarSeleccion()
    {
        // Re-applies weapon visibility one second later, using the selection flags current at that
        // time.
        Invoke("ArmaManualEvent", 1f);
    }
    /// <summary>
    /// Shows each hand model whose selection flag is set and hides the rest, and lowers the
    /// cancelartiro raised by PierdeTurnoGuardaArma.
    /// </summary>
    public void ArmaManualEvent()
    {
        animator.SetBool("cancelartiro", false);
        if (BellotaSeleccion)
        {
            Bellota.SetActive(true);
        }
        else
        {
            Bellota.SetActive(false);
        }
        if (GranadaSeleccion)
        {
            Granada.SetActive(true);
        }
        else
        {
            Granada.SetActive(false);
        }
        if (GranadaCurativaSeleccion)
        {
            GranadaCurativa.SetActive(true);
        }
        else
        {
            GranadaCurativa.SetActive(false);
        }
        if (GranadaPrecisionSeleccion)
        {
            GranadaPrecision.SetActive(true);
        }
        else
        {
            GranadaPrecision.SetActive(false);
        }
        if (VenenoSeleccion)
        {
            Veneno.SetActive(true);
        }
        else
        {
            Veneno.SetActive(false);
        }
        if (SedanteSeleccion)
        {
            Sedante.SetActive(true);
        }
        else
        {
            Sedante.SetActive(false);
        }
        if (ControlSeleccion)
        {
            Control.SetActive(true);
        }
        else
        {
            Control.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the throwable models; Control is not hidden here.
    /// </summary>
    public void ArmaManualTirarEvent()
    {
        Bellota.SetActive(false);
        Granada.SetActive(false);
        GranadaCurativa.SetActive(false);
        GranadaPrecision.SetActive(false);
        Sedante.SetActive(false);
        Veneno.SetActive(false);
    }
    public void FrenteActivoEvent()
    {
    }
    public void FrenteFalsoEvent()
    {
    }
    public void ControlEvent()
    {
    }
    public void BazokaEvent()
    {
    }
    public void PreparadoEvent()
    {
    }

    public void NoPreparadoEvent()
    {
    }

    /// <summary>
    /// Only an argument of 1 spawns prefabPedo at posPedo and resets pedete to 0; any other value
    /// is simply stored.
    /// </summary>
    public void Peerse(int now)
    {
        pedete = now;
        if(pedete == 1)
        {
            GameObject pedo = Instantiate(prefabPedo, posPedo.position, Quaternion.identity);
            pedete = 0;
        }

    }
    /// <summary>
    /// Same rule with prefabEructo at posEructo.
    /// </summary>
    public void Eruptar(int nowe)
    {
        erupt = nowe;
        if (erupt == 1)
        {
            GameObject ereuct = Instantiate(prefabEructo, posEructo.position, Quaternion.identity);
            erupt = 0;
        }
    }




}
