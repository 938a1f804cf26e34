/*
 * Runs one playable character in a turn-based shooting game. Awake and Start drop it in on a
 * slow-falling parachute, look up scene objects by tag, and apply its saved rank, specialty, skin
 * and name. Each frame, Update first syncs health, turn and sleep state with ScriptCerdo and
 * SistemaTurnos, then reads a mouse or touch drag in Disparo, then checks whether it is airborne.
 * A drag that starts near the weapon aims it, and its release fires the selected ammo. Some shots
 * spawn at once; others go through a 0.2 s Invoke of a Tiro method that reads the shared
 * currentSwipe and dist fields. Rayo and Pintura are not fired on release; their turn ends through
 * ParaScope.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DisparoPlayer : MonoBehaviour
{
    /// <summary>
    /// When false, Awake skips the turn-system and button lookups and Disparo does nothing. The
    /// gear, parachute, turn marker, death handling and health clamp also depend on this flag.
    /// </summary>
    public bool CerdoInteractivo = true;
    [Header("Seleccion")]
    public bool CerdoInvocado;
    /// <summary>
    /// Either flag, like CerdoInvocado, skips the skin repository lookup in Awake and the skin
    /// assignment in Start.
    /// </summary>
    public bool cerdoMultiplayer, cerdoTutorial;
    /// <summary>
    /// This field hides the inherited Object.name string, so inside this class name refers to this
    /// Text label.
    /// </summary>
    public Text name;
    public ScriptCerdo scriptcerdo;
    public GameObject particulasDisparo;
    public GameObject Imagensalud;
    public GameObject prefPlayer;
    public GameObject Paracaidas;
    /// <summary>
    /// Filled every frame in ComprobarSalud with the ratio vida / vidaMax.
    /// </summary>
    public Image health;
    public Renderer paraSkin;
    public GameObject arma; // Arma
    public Transform posInstancia; // Posicion arma


    /// <summary>
    /// The impulse for thrown shots is currentSwipe * dist * fuerza. Misil ignores dist and uses
    /// fuerzaMisil as the whole magnitude.
    /// </summary>
    public float fuerza = 0.1f;
    public float fuerzaMisil = 0.5f;
    public float maxDistanceToForce = 10f;
    /// <summary>
    /// Base health. Iniciamos adds the rank bonus before vidaMax is copied from it. Damage lowers
    /// it, and it is clamped back to vidaMax each frame.
    /// </summary>
    public float vida = 20f;

    /// <summary>
    /// Used as both the health cap and the denominator of the health bar. It is set in Iniciamos,
    /// or in the tutorial branch of Start.
    /// </summary>
    private float vidaMax;

    // Piedras y granadas
    public bool Piedra = true;
    /// <summary>
    /// Ammo selection flags, set outside this class. On release, each firing branch clears its own
    /// flag and sets Piedra back to true.
    /// </summary>
    public bool Granada;
    public bool Misil;
    public bool RadioMisil;
    public bool Pintura;
    public bool Napal;
    public bool Sanacion;
    public bool Sedante;
    public bool GranadaFuerte;
    public bool Veneno;
    public bool Precision;
    public bool Rayo;
    public bool Multiple;
    /// <summary>
    /// Gates Disparo. It is cleared after a shot, by ParaScope, and on every frame that is not this
    /// character's turn, so whoever grants the turn must set it again.
    /// </summary>
    public bool oneTime = true;
    /// <summary>
    /// Set false once when health reaches zero, which blocks any further input in Disparo.
    /// </summary>
    public bool vivo = true;

    /// <summary>
    /// Stays true until the first ground trigger contact. While true, SeteoAire's delayed forced
    /// landing does nothing.
    /// </summary>
    private bool aireinicial = true; // Caminando en el aire al iniciar
    /// <summary>
    /// Lets the looping aim sound start only once per drag. It is reset on press and on release.
    /// </summary>
    private bool sound1time = true; // Sonido 
    /// <summary>
    /// Makes the death branch of ComprobarSalud run only once.
    /// </summary>
    private bool unavez = true;
    /// <summary>
    /// Default ammo counts. Iniciamos overrides some of them per specialty and rank, and a firing
    /// branch runs only while its count is above 0.
    /// </summary>
    public int grenadeamount = 3;
    public int missilamount = 2;
    public int radiomissilamount = 2;
    public int napalmamount = 2;
    public int curacionamount = 3;
    public int paintamount = 1;
    public int sedanteamount = 3;
    public int granadafuerteamount = 2;
    public int venenoamount = 3;
    public int precisionamount = 2;
    public int rayoamount = 1;
    public int multipleamount = 2;

    /// <summary>
    /// While true, each completed shot in Disparo or ParaScope costs 5 health.
    /// </summary>
    public bool envenenado;
    public GameObject envPart;
    public GameObject marcadorTurno;
    /// <summary>
    /// Rank badges. Iniciamos turns on badges 1 through rango cumulatively.
    /// </summary>
    public GameObject rango1, rango2, rango3, rango4;

    [Header("Cascos")]
    public GameObject cascoArt;
    public GameObject mochila;
    public GameObject cascoMed;
    public GameObject cascoGra;

    [Header("Municiones")]
    public GameObject piedra;
    public GameObject granada;
    public GameObject misil;
    public GameObject radiomisil;
    public GameObject pintura;
    public GameObject napal;
    public GameObject sanacion;
    public GameObject sedante;
    public GameObject granadaFuerte;
    public GameObject veneno;
    public GameObject precision;
    public GameObject rayo;
    public GameObject multiple;

    [Header("Sonidos")]
    public AudioClip damage;
    public AudioClip saltosound;
    public AudioClip lanzamientoManual;
    public AudioClip disparoManual;
    public AudioClip shootSound;

    [Header("Automaticas")]
    public AudioSource source;
    /// <summary>
    /// Must be true, together with turno, vivo and oneTime, for Disparo to read input. Each release
    /// and each ParaScope clears it.
    /// </summary>
    public bool armaEnMano;
    /// <summary>
    /// Copied into ScriptCerdo and its Dormido animator bool every frame.
    /// </summary>
    public bool dormido;
    /// <summary>
    /// Set by the trigger callbacks, by SeteoAire and by ReproduccionSonido. It is read by
    /// ComprobarAire and EffDeath.
    /// </summary>
    public bool OnGround;
    public CapsuleCollider2D capsula;
    public SistemaTurnos scriptTurnos;
    public GameObject botonGranada;
    public GameObject botonUp, botonDown;
    public bool turno; // Si es el turno o no del jugador
    public Camera mainCamera; // Camara principal
    /// <summary>
    /// Set on press only if the press lands within 1.5 world units of the weapon. Hold and release
    /// handling both require it.
    /// </summary>
    public bool touchNear;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    /// <summary>
    /// Normalized drag direction in screen pixels. The delayed Tiro methods read it 0.2 s after
    /// release, so it must keep the release value until then.
    /// </summary>
    private Vector2 currentSwipe;
    private Vector3 looking;
    /// <summary>
    /// Holds the most recently spawned projectile so the code can set its force or rotation right
    /// after Instantiate.
    /// </summary>
    private GameObject pruebaobs;
    /// <summary>
    /// Drag length divided by half the screen width. On a 1080-pixel-wide screen, a 270-pixel drag
    /// gives 0.5 and a 1080-pixel drag gives 2.0, since no clamp is applied.
    /// </summary>
    private float dist;
    [Header("Para Armas Recogidas")]
    public bool GranadaRecogidas;
    public bool GranadaPrecisionRecogida;
    public bool VenenoRecogido;
    public bool GranadaFuerteRecogida;
    public bool NapalRecogido;
    public bool GranadaCurativaRecogida;
    public bool RefuerzosRecogidos;
    public bool MisilRecogido;
    public bool RadioMisilRecogido;
    public bool MultipleRecogida;
    public bool RayoReocida;
    public bool SedanteRecogida;

    [Header("Rango")]

    public int rango;

    [Header("Especialidad d 1 a 4")]
    public int especialidad;

    [Header("numero de player")]
    public int playernum;

    private SAveManager savemanager;
    private SkinRepo skinrepo;
    /// <summary>
    /// Gravity is reduced to 0.3 so the character drifts down, then restored after 2 s. The
    /// parachute is hidden after 3 s. Invoke finds these methods by name string, so renaming them
    /// silently breaks the calls.
    /// </summary>
    void Awake()
    {
        source = GetComponent<AudioSource>();
        prefPlayer.GetComponent<Rigidbody2D>().gravityScale = 0.3f; // En el aire
        Invoke("RestoreGravity", 2f); // RestaurarGravedad
        Invoke("CerrarParaca", 3f); // Cerrar paracidas visual
        // Needs an object tagged MainCamera with a Camera component, or this line throws.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        if (CerdoInteractivo)
        {
            scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
            botonGranada = GameObject.FindGameObjectWithTag("botongranada");
            botonUp = GameObject.FindWithTag("rotarup");
            botonDown = GameObject.FindWithTag("rotardown");
        }
        capsula = GetComponent<CapsuleCollider2D>();
        // Only ordinary local characters need the skin repository. Start reads it under the same
        // condition.
        if (!CerdoInvocado && !cerdoMultiplayer && !cerdoTutorial)
        {
            skinrepo = GameObject.FindGameObjectWithTag("skinRepository").GetComponent<SkinRepo>();
        }
    }

    /// <summary>
    /// Runs after every Awake, so scriptTurnos is already assigned when it is read here.
    /// </summary>
    void Start()
    {
        if (CerdoInteractivo)
        {
            if (!scriptTurnos.Tutorial)
            {
                Iniciamos();
            }
            else
            {
                // The tutorial skips saved data: rank and specialty 0 mean no badges, no gear,
                // default ammo, and vidaMax equal to the base vida.
                rango = 0;
                especialidad = 0;
                vidaMax = vida;
            }
        }
        if (!CerdoInvocado && !cerdoMultiplayer && !cerdoTutorial)
        {

            savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
            switch (playernum)
            {
                case 1:
                    // Assigns a material from the list, indexed by this player's saved skin
                    // number, directly as the renderer's shared material.
                    paraSkin.sharedMaterial = skinrepo.listamateriales[savemanager.skin1];
                    break;
                case 2:
                    paraSkin.sharedMaterial = skinrepo.listamateriales[savemanager.skin2];

                    break;
                case 3:
                    paraSkin.sharedMaterial = skinrepo.listamateriales[savemanager.skin3];

                    break;
                case 4:
                    paraSkin.sharedMaterial = skinrepo.listamateriales[savemanager.skin4];

                    break;
            }


        }
    }

    /// <summary>
    /// Order matters: ComprobarSalud runs first, so a turn loss or death this frame clears input
    /// flags before Disparo reads them.
    /// </summary>
    void Update()
    {
        // CORROBORA SIEMPRE SI SIGUEN TENIENDO VIDA
        ComprobarSalud();

        Disparo();
        ComprobarAire();
    }

    /// <summary>
    /// Every frame spent airborne queues another SeteoAire call 2 s later. Once aireinicial is
    /// false, those calls mark the character grounded even without a ground contact.
    /// </summary>
    public void ComprobarAire()
    {
        if (!OnGround)
        {
            Invoke("SeteoAire", 2f);
        }
    }
    /// <summary>
    /// Loads the save, sets rank and specialty, then applies badges, the health bonus, specialty
    /// gear and ammo overrides, the health cap and the displayed name, in that order.
    /// </summary>
    public void Iniciamos()
    {
        if (!CerdoInvocado)
        {
            savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
            // Cargar runs before any saved field is read, so the values below come from the save
            // data.
            savemanager.Cargar();
            if (CerdoInteractivo)
            {
                switch (playernum)
                {
                    case 1:
                        // In multiplayer, an interactive character keeps the rango and
                        // especialidad values set in the inspector.
                        if (!scriptTurnos.Multijugador)
                        {
                            rango = savemanager.player1;
                            especialidad = savemanager.player1Esp;
                        }
                        break;
                    case 2:
                        if (!scriptTurnos.Multijugador)
                        {
                            rango = savemanager.player2;
                            especialidad = savemanager.player2Esp;
                        }

                        break;
                    case 3:
                        if (!scriptTurnos.Multijugador)
                        {
                            rango = savemanager.player3;
                            especialidad = savemanager.player3Esp;
                        }

                        break;
                    case 4:
                        if (!scriptTurnos.Multijugador)
                        {
                            rango = savemanager.player4;
                            especialidad = savemanager.player4Esp;
                        }

                        break;
                }
            }
            else
            {
                switch (playernum)
                {
                    case 1:
                        rango = savemanager.player1;
                        especialidad = savemanager.player1Esp;
                        break;
                    case 2:
                        rango = savemanager.player2;
                        especialidad = savemanager.player2Esp;
                        break;
                    case 3:
                        rango = savemanager.player3;
                        especialidad = savemanager.player3Esp;
                        break;
                    case 4:
                        rango = savemanager.player4;
                        especialidad = savemanager.player4Esp;
                        break;
                }
            }

            // All badges are hidden first, so calling this method again cannot leave stale badges
            // visible.
            rango1.SetActive(false);
            rango2.SetActive(false);
            rango3.SetActive(false);
            rango4.SetActive(false);
            // Example: rank 3 shows badges 1 to 3 and raises the default health of 20 to 27. The
            // bonus adds to the current vida, so each call raises it again.
            switch (rango)
            {
                case 1:
                    rango1.SetActive(true);
                    vida = vida + 2f;
                    break;
                case 2:
                    rango1.SetActive(true);
                    rango2.SetActive(true);
                    vida = vida + 5f;
                    break;
                case 3:
                    rango1.SetActive(true);
                    rango2.SetActive(true);
                    rango3.SetActive(true);
                    vida = vida + 7f;
                    break;
                case 4:
                    rango1.SetActive(true);
                    rango2.SetActive(true);
                    rango3.SetActive(true);
                    rango4.SetActive(true);

                    vida = vida + 10f;
                    break;
            }
        }
        else
        {
            rango = 0;
            especialidad = 1;
        }
        // Shows the specialty's headgear or backpack, then overrides some ammo counts. Example:
        // specialty 2 at rank 1 gives 2 grenades and 1 precision shot, instead of the defaults 3
        // and 2.
        switch (especialidad)
        {
            case 1:
                // Interactive characters show the gear only outside multiplayer and when not
                // summoned. Non-interactive characters always show it.
                if (CerdoInteractivo)
                {
                    if (!CerdoInvocado && !scriptTurnos.Multijugador)
                        cascoArt.SetActive(true);
                }
                else
                {
                    cascoArt.SetActive(true);
                }
                // Rank 0 and rank 4 match no condition here, so this specialty keeps its defaults.
                if (rango == 1)
                {
                    missilamount = 1;
                }
                if (rango == 2)
                {
                    radiomissilamount = 1;
                }
                if (rango == 3)
                {
                    napalmamount = 1;
                }
                break;
            case 2:
                if (CerdoInteractivo)
                {
                    if (!CerdoInvocado && !scriptTurnos.Multijugador)
                        mochila.SetActive(true);
                }
                else
                {
                    mochila.SetActive(true);
                }
                if (rango == 1)
                {
                    grenadeamount = 2;
                    precisionamount = 1;
                }
                if (rango == 2)
                {
                    grenadeamount = 2;
                }
                break;
            case 3:
                if (CerdoInteractivo)
                {
                    if (!CerdoInvocado && !scriptTurnos.Multijugador)
                        cascoMed.SetActive(true);
                }
                else
                {
                    cascoMed.SetActive(true);
                }
                if (rango == 1)
                {
                    grenadeamount = 1;
                    curacionamount = 1;
                    sedanteamount = 2;
                }
                if (rango == 2)
                {
                    grenadeamount = 1;
                    curacionamount = 2;
                }
                if (rango == 3)
                {
                    grenadeamount = 1;
                    venenoamount = 4;
                    paintamount = 1;
                }
                break;
            case 4:
                if (CerdoInteractivo)
                {
                    if (!CerdoInvocado && !scriptTurnos.Multijugador)
                        cascoGra.SetActive(true);

                }
                else
                {
                    cascoGra.SetActive(true);
                }

                if (rango == 1)
                {
                    napalmamount = 1;
                }
                if (rango == 3)
                {
                    napalmamount = 3;
                }
                break;
        }
        // These action buttons start hidden. Disparo shows them again after firing certain
        // weapons.
        if (CerdoInteractivo)
        {
            botonGranada.SetActive(false);
            botonUp.SetActive(false);
            botonDown.SetActive(false);
        }
        // Copied after the rank bonus, so a rank-4 character with base health 20 has a cap of 30.
        vidaMax = vida;

        if (CerdoInteractivo && !scriptTurnos.Multijugador && !CerdoInvocado)
        {
            // Name slots are mapped out of order: player 2 reads name4, player 3 reads name2 and
            // player 4 reads name3.
            switch (playernum)
            {
                case 1:
                    name.text = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>().name1;
                    break;
                case 2:
                    name.text = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>().name4;
                    break;
                case 3:
                    name.text = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>().name2;
                    break;
                case 4:
                    name.text = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>().name3;
                    break;
            }
        }

    }


    #region FUN

    /// <summary>
    /// Invoked from Awake to end the slow parachute fall.
    /// </summary>
    public void RestoreGravity()
    {
        prefPlayer.GetComponent<Rigidbody2D>().gravityScale = 1;
    }

    /// <summary>
    /// Only hides the parachute object. The Paracaidas animator bool is cleared separately, on
    /// first ground contact in OnTriggerStay2D.
    /// </summary>
    public void CerrarParaca()
    {
        if (CerdoInteractivo)
        {
            Paracaidas.SetActive(false); 
        }
    }

    /// <summary>
    /// Reads one drag across frames. The press checks the distance to the weapon and sets up UI,
    /// the hold updates the power indicator and aim, and the release fires and ends the shot.
    /// </summary>
    public void Disparo()
    {
        if (CerdoInteractivo)
        {

            // Input is ignored while the turn system's coroutine runs, and unless this character
            // is alive, on turn, holding a weapon and not yet fired.
            if (!scriptTurnos.corrutinaOn && armaEnMano && turno && vivo && oneTime)
            {
                // Capturar pantalla y distancia  
                if (Input.GetMouseButtonDown(0))
                {
                    firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                    

                    // Compares the press, converted to world space, with the weapon's world
                    // position. A press farther than 1.5 units starts no drag.
                    if (Vector2.Distance(mainCamera.ScreenToWorldPoint(firstPressPos), arma.transform.position) <= 1.5f)
                    {
                        touchNear = true;

                        sound1time = true;
                        // Turn buttons are disabled once a valid drag begins, so the selection
                        // cannot change mid-aim.
                        scriptTurnos.scriptBotones.DesactivacionporTurno();
                        if (!scriptTurnos.Tutorial)
                        {
                            scriptcerdo.DiFrase();
                        }

                        // Only thrown weapons play the manual-prepare animation. Multiple is left
                        // out here but still shows the power indicator below.
                        if (Piedra || Granada || Sanacion || Napal || GranadaFuerte || Veneno || Precision || Sedante)
                        {
                            scriptcerdo.GetComponent<Animator>().SetBool("PreparadaManual", true);
                        }
                        if (Piedra || Granada || Sanacion || Napal || GranadaFuerte || Veneno || Precision || Sedante || Multiple)
                        {
                            scriptTurnos.Indicador.SetActive(true);
                        }
                        // Rayo and Pintura switch to a scope placed at the weapon's x, keeping the
                        // scope's current y, at z = -10. Their shot is finished through the scope
                        // buttons and ParaScope, not by releasing the drag.
                        if (Rayo)
                        {

                            scriptTurnos.Scope.SetActive(true);
                            scriptTurnos.Scope.GetComponent<croosScript>().ParticulasNube.SetActive(true);
                            scriptTurnos.Scope.GetComponent<Transform>().position = new Vector3(arma.transform.position.x, scriptTurnos.Scope.GetComponent<Transform>().position.y, -10f);
                            // rayoOplayer is false for Rayo and true for Pintura. Only Rayo turns
                            // on the cloud particles and hides the timer renderer.
                            scriptTurnos.Scope.GetComponent<croosScript>().rayoOplayer = false;
                            scriptTurnos.botonRayo1.SetActive(true);
                            scriptTurnos.botonRayo2.SetActive(true);
                            scriptTurnos.cronoRender.enabled = false;
                        }
                        if (Pintura)
                        {
                            scriptTurnos.Scope.SetActive(true);
                            scriptTurnos.Scope.GetComponent<croosScript>().ParticulasNube.SetActive(false);
                            scriptTurnos.botonRayo1.SetActive(true);
                            scriptTurnos.botonRayo2.SetActive(true);
                            scriptTurnos.Scope.GetComponent<Transform>().position = new Vector3(arma.transform.position.x,scriptTurnos.Scope.GetComponent<Transform>().position.y,-10f);
                            scriptTurnos.Scope.GetComponent<croosScript>().rayoOplayer = true;
                        }
                    
                    }
                    else
                    {
                        touchNear = false;
                    }
                }

                if (Input.GetMouseButton(0) && touchNear)
                {
                    
                    // Example: with a 1080-pixel-wide screen, maxdistPx is 540, so a 270-pixel
                    // drag sets power to 0.5. With fuerza 0.1, dotVel becomes the unit direction
                    // times 0.05.
                    if (Piedra || Granada || Sanacion || Napal || GranadaFuerte || Veneno || Precision || Sedante || Multiple)
                    {
                        secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                        currentSwipe.Normalize();

                        //INDICADOR
                        dist = Vector2.Distance(firstPressPos, secondPressPos);
                        float maxdistPx = Screen.width / 2f;
                        dist = dist / maxdistPx;
                        scriptTurnos.Indicador.GetComponent<IndicadorPoer>().power = dist;
                        scriptTurnos.isPressed = true;
                        scriptTurnos.dotVel = currentSwipe * dist * fuerza;

                    }
                    //mira hacia punto pulsado;
                    if (Piedra || Granada || Sanacion || Napal || GranadaFuerte || Veneno || Precision || Sedante)
                    {
                        // Check the X direction
                        Vector3 mouseScreen = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, 0));
                        // The weapon's world x is passed in as if it were a screen x, and 16.5 is
                        // added. The sign of the difference turns the character: zero or positive
                        // faces 0 degrees around y, negative faces 180.
                        Vector3 armaScreen = mainCamera.ScreenToWorldPoint(new Vector3(arma.transform.position.x, 0, 0));
                        float percentdirX = mouseScreen.x - (armaScreen.x + 16.5f);
                        if (percentdirX >= 0)
                        {
                            prefPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
                        }
                        else
                        {
                            prefPlayer.transform.rotation = Quaternion.Euler(0, 180, 0);
                        }

                        // The aim sound starts looping at pitch 1.5 only on the first hold frame
                        // of the drag. The release resets the pitch to 1.
                        if (sound1time)
                        {
                            source.clip = lanzamientoManual;
                            source.loop = true;
                            source.pitch = 1.5f;
                            source.Play();
                            sound1time = false;
                        }

                    }
                    else if (!Rayo && !Pintura)
                    {
                        // Check the X direction
                        Vector3 mouseScreen = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, 0));
                        Vector3 armaScreen = mainCamera.ScreenToWorldPoint(new Vector3(arma.transform.position.x, 0, 0));
                        float percentdirX = mouseScreen.x - (armaScreen.x + 16.5f);
                        if (percentdirX >= 0)
                        {
                            prefPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
                        }
                        else
                        {
                            prefPlayer.transform.rotation = Quaternion.Euler(0, 180, 0);
                        }
                        // Check the Y direction
                        Vector3 mouseScreenY = mainCamera.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y, 0));
                        Vector3 armaScreenY = mainCamera.ScreenToWorldPoint(new Vector3(0, arma.transform.position.y, 0));
                        // Derives a vertical reference from the weapon's converted y with fixed
                        // constants, and compares the pointer's world y against it.
                        float armaScreen2 = (armaScreenY.y + 6.37f) / 0.058f;
                        float percentdirY = mouseScreenY.y - (armaScreen2 - 4f);
                        // A zero difference is nudged to 0.1, which keeps hip above zero, so sin
                        // below is never 0/0.
                        if (percentdirY == 0)
                        {
                            percentdirY = 0.1f;
                        }
                        float hip = Mathf.Sqrt((percentdirX * percentdirX) + (percentdirY * percentdirY));
                        float sin = percentdirY / hip;
                        // Asin returns an angle between -90 and 90 degrees. Layer 3 weight is 0 at
                        // 10 degrees or less and 1 at 90; in between it scales linearly, so 45
                        // degrees gives 0.5.
                        float angle = Mathf.Asin(sin) * Mathf.Rad2Deg;

                        if (angle <= 10)
                        {
                            scriptcerdo.GetComponent<Animator>().SetLayerWeight(3,0);
                        }
                        else if (angle >= 90)
                        {
                            scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 1);
                        }
                        else
                        {
                            float animweight = angle / 90f;
                            scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, animweight);
                        }

                        // The weapon follows the pointer only while the angle is above -35
                        // degrees. Lower angles leave it at its last aim.
                        if (angle > -35)
                        {
                            Vector3 mouseScreenZ = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, arma.transform.position.z));
                            // LookAt uses a target at the weapon's own z, so the weapon turns only
                            // within the 2D plane.
                            arma.transform.LookAt(new Vector3(mouseScreenZ.x, mouseScreenZ.y, arma.transform.position.z));
                        }
                    }
                }

                // Rayo and Pintura are left out, so lifting the pointer does not end their scope
                // mode.
                if (Input.GetMouseButtonUp(0) && touchNear && !Rayo && !Pintura)
                {
                    scriptTurnos.source.Stop();
                    source.Stop();
                    source.loop = false;
                    sound1time = true;
                    source.pitch = 1f;
                    // Direction and power are recomputed from the release point. The Tiro methods
                    // invoked below read these fields 0.2 s later.
                    secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                    currentSwipe.Normalize();
                    dist = Vector2.Distance(firstPressPos, secondPressPos);
                    float maxdistPx = Screen.width / 2f;
                    dist = dist / maxdistPx;
                    scriptTurnos.Indicador.SetActive(false);
                    // Piedra has no ammo count, so it can always fire. Its force is applied after
                    // 0.2 s, through TiroBellota.
                    if (Piedra)
                    {
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroBellota", 0.2f); //Demora al aplicar la fuerza 
                        oneTime = false;
                    }
                    //Disparo multiple
                    if (Multiple && multipleamount > 0)
                    {
                        // mandir is -1 when the drag points left or straight up or down, which
                        // mirrors every spawn offset to the left of posInstancia.
                        float mandir = 1;
                        if (currentSwipe.x <= 0)
                        {
                            mandir = -1;
                        }
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = shootSound;
                        source.Play();

                        Instantiate(particulasDisparo, posInstancia.position, arma.transform.rotation);

                        // Six projectiles spawn, each with the same impulse. Relative to
                        // posInstancia, with mandir 1, their offsets are (0,0), (1,0), (1.5,0),
                        // (0.5,1), (0.5,-1) and (1.25,1.25).
                        pruebaobs = Instantiate(multiple, posInstancia.position, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
                                        
                        Vector3 multdir1 = new Vector3(posInstancia.position.x + 1f*mandir,posInstancia.position.y,posInstancia.position.z);
                        pruebaobs = Instantiate(multiple, multdir1, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

                        multdir1 = new Vector3(posInstancia.position.x + 1.5f * mandir, posInstancia.position.y, posInstancia.position.z);
                        pruebaobs = Instantiate(multiple, multdir1, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

                        multdir1 = new Vector3(posInstancia.position.x + .5f * mandir, posInstancia.position.y + 1f, posInstancia.position.z);
                        pruebaobs = Instantiate(multiple, multdir1, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

                        multdir1 = new Vector3(posInstancia.position.x + .5f * mandir, posInstancia.position.y - 1f, posInstancia.position.z);
                        pruebaobs = Instantiate(multiple, multdir1, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

                        multdir1 = new Vector3(posInstancia.position.x + 1.25f * mandir, posInstancia.position.y + 1.25f, posInstancia.position.z);
                        pruebaobs = Instantiate(multiple, multdir1, arma.transform.rotation);
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
                        

                        // Clearing BazokaSeleccion before the 1.2 s AdmBazoka call makes that call
                        // hide the weapon.
                        scriptcerdo.BazokaSeleccion = false;
                        Invoke("AdmBazoka", 1.2f);
                        scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", false);
                        Multiple = false;
                        multipleamount--;
                        Piedra = true;
                        oneTime = false;
                    }
                    // Disparo las granadas
                    if (Granada && grenadeamount > 0)
                    {
                        // This branch re-enables botonGranada, which was hidden in Iniciamos, then
                        // applies the force 0.2 s later through TiroGranada.
                        botonGranada.SetActive(true);
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroGranada", 0.2f); //Demora al aplicar la fuerza 
                        grenadeamount--;
                        oneTime = false;
                        Granada = false;
                        Piedra = true;
                    }

                    // Disparo las granada Fuerte
                    if (GranadaFuerte && granadafuerteamount > 0)
                    {
                        botonGranada.SetActive(true);
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroGranadaFuerte", 0.2f); //Demora al aplicar la fuerza 
                        oneTime = false;
                        GranadaFuerte = false;
                        granadafuerteamount--;
                        Piedra = true;
                    }
                    // Disparo los Misiles
                    if (Misil && missilamount > 0)
                    {
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;

                        // Spawned unrotated, then given the weapon's rotation. Its impulse is
                        // currentSwipe * fuerzaMisil, so drag length does not change its speed.
                        pruebaobs = Instantiate(misil, posInstancia.position, Quaternion.identity);
                        pruebaobs.transform.rotation = arma.transform.rotation;
                        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * fuerzaMisil, ForceMode2D.Impulse);
                        missilamount--;
                        oneTime = false;
                        Misil = false;
                        Piedra = true;
                        //Audio
                        source.clip = shootSound;
                        source.Play();
                        Instantiate(particulasDisparo, posInstancia.position, arma.transform.rotation);
                        scriptcerdo.BazokaSeleccion = false;
                        Invoke("AdmBazoka", 1.2f);
                        scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", false);
                    }
                    // Disparo radio Misil
                    if (RadioMisil && radiomissilamount > 0)
                    {
                        // The radio missile gets no impulse here. This branch shows the up and
                        // down buttons and sets dir to 1 when the drag points left or straight up
                        // or down.
                        botonUp.SetActive(true);
                        botonDown.SetActive(true);
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        Instantiate(particulasDisparo, posInstancia.position, arma.transform.rotation);
                        pruebaobs = Instantiate(radiomisil, posInstancia.position, Quaternion.identity);

                        //Audio
                        source.clip = shootSound;
                        source.Play();
                        pruebaobs.transform.rotation = arma.transform.rotation;
                        if (currentSwipe.x <= 0)
                        {
                            pruebaobs.GetComponent<RadioMisil>().dir = 1;
                        }
                        scriptcerdo.BazokaSeleccion = false;
                        Invoke("AdmBazoka", 1.2f);
                        scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", false);
                        oneTime = false;
                        RadioMisil = false;
                        radiomissilamount--;
                        Piedra = true;
                    }

                    // Disparo Napal
                    if (Napal && napalmamount > 0)
                    {
                        // Same delayed pattern as Granada: botonGranada is shown and the force is
                        // applied after 0.2 s through TiroNapal.
                        botonGranada.SetActive(true);
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        //Audio
                        source.clip = disparoManual;
                        source.Play();
                        scriptcerdo.Disparo = true;
                        Invoke("TiroNapal", 0.2f); //Demora al aplicar la fuerza 
                        napalmamount--;
                        oneTime = false;
                        Napal = false;
                        Piedra = true;
                    }

                    // Disparo Granada Curativa de humo rojo
                    if (Sanacion && curacionamount > 0)
                    {
                        botonGranada.SetActive(true);
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroGranadaCurativa", 0.2f); //Demora al aplicar la fuerza 
                        curacionamount--;
                        oneTime = false;
                        Sanacion = false;
                        Piedra = true;
                    }

                    // Disparo Sedante
                    if (Sedante && sedanteamount > 0)
                    {
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroSedante", 0.2f); //Demora al aplicar la fuerza 
                        sedanteamount--;
                        oneTime = false;
                        Sedante = false;
                        Piedra = true;
                    }

                    // Disparo Veneno
                    if (Veneno && venenoamount > 0)
                    {
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroVeneno", 0.2f); //Demora al aplicar la fuerza 
                        oneTime = false;
                        Veneno = false;
                        venenoamount--;
                        Piedra = true;
                    }

                    // Disparo eleccion Granada Precision Aerea
                    if (Precision && precisionamount > 0)
                    {
                        scriptcerdo.GetComponent<Animator>().SetBool("Disparar", true);
                        scriptcerdo.Disparo = true;
                        //Audio
                        source.clip = disparoManual;
                        source.Play();

                        Invoke("TiroPrecision", 0.2f); //Demora al aplicar la fuerza 
                        oneTime = false;
                        Precision = false;
                        precisionamount--;
                        Piedra = true;
                    }
                    

                    // This cleanup runs on every valid release, even if no branch fired because
                    // the selected count was 0. In that case oneTime stays true, but armaEnMano is
                    // cleared, so a new weapon must be taken up before the next shot.
                    scriptTurnos.noDisparo = false;
                    scriptcerdo.getAudio = true;
                    touchNear = false;
                    armaEnMano = false;
                    scriptcerdo.GetComponent<Animator>().SetBool("PreparadaManual", false);
                    scriptcerdo.BellotaSeleccion = false;
                    scriptcerdo.GranadaSeleccion = false;
                    scriptcerdo.GranadaCurativaSeleccion = false;
                    scriptcerdo.GranadaPrecisionSeleccion = false;
                    scriptcerdo.VenenoSeleccion = false;
                    scriptcerdo.BazokaSeleccion = false;
                    scriptcerdo.SedanteSeleccion = false;

                    scriptcerdo.ArmaManualEvent();

                    // Poison costs 5 health per shot and spawns particles at the character. The
                    // death check runs on a later frame in ComprobarSalud.
                    if (envenenado)
                    {
                        vida = vida - 5;
                        Instantiate(envPart, prefPlayer.GetComponent<Transform>().position, Quaternion.identity);
                    }
                }







            }
        } 
    }

    /// <summary>
    /// Runs every frame. It updates the health bar, handles the airborne death drop, and syncs the
    /// turn and sleep flags.
    /// </summary>
    public void ComprobarSalud()
    {
        // Example: vida 13.5 with vidaMax 27 fills the bar halfway.
        health.fillAmount = vida / vidaMax;
        EffDeath();

        if (turno)
        {
            scriptcerdo.GetComponent<Animator>().SetBool("turno", true);
            marcadorTurno.SetActive(true);
            scriptcerdo.IdeStop = true;
        }
        else
        {
            scriptcerdo.GetComponent<Animator>().SetBool("turno", false);  
            scriptcerdo.IdeStop = false;
            if (CerdoInteractivo)
            {
                marcadorTurno.SetActive(false);

            }

            // While it is not this character's turn, the input flags are reset every frame, so a
            // drag cannot carry over into another turn.
            oneTime = false;
            scriptcerdo.getAudio = true;
            touchNear = false;
            armaEnMano = false;
            scriptcerdo.getAudio = true;
        }
        if (dormido)
        {
            scriptcerdo.
                Dormido = true;
            scriptcerdo.GetComponent<Animator>().SetBool("Dormido", true);
        }
        else
        {
            scriptcerdo
                .Dormido = false;
            scriptcerdo.GetComponent<Animator>().SetBool("Dormido", false);
        }

        if (CerdoInteractivo)
        {
            // unavez makes this block run once. It disables physics and the collider, hides the
            // health bar, sends the death position to the turn system, and requests the summary.
            if (vida <= 0 && unavez)
            {
                source.Stop();
                vivo = false;
                scriptTurnos.positionDye = prefPlayer.GetComponent<Transform>();
                scriptTurnos.LlamarAngel();
                prefPlayer.GetComponent<Rigidbody2D>().gravityScale = 0f;
                prefPlayer.GetComponent<Rigidbody2D>().Sleep();
                capsula.enabled = false;


                Imagensalud.SetActive(false); // BORRAR BARRA Vida 

                scriptcerdo.Muerte = true;
                // The Muerte bool is set false here, then set true in ComprobadorVidaPl right
                // after, within the same frame.
                scriptcerdo.GetComponent<Animator>().SetBool("Muerte", false);
                scriptTurnos.Summary();
                ComprobadorVidaPl(); // Periodo para que sea eliminado el objeto

                // If the character dies on its own turn and the turn coroutine is idle, the
                // coroutine is started here and the timer animation is reset to state 0.
                if (turno && !scriptTurnos.corrutinaOn)
                {
                    scriptTurnos.FuncionCorrutina();
                    scriptTurnos.cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
                }
                scriptTurnos.source.Stop();
                unavez = false;
            }

            // The clamp comes after the death check and applies only to interactive characters, so
            // healing above the cap is undone each frame.
            if (vida > vidaMax)
            {
                vida = vidaMax;
            }
        }
    }

    /// <summary>
    /// The character object is destroyed 2 s after death, which leaves time for the death
    /// animation.
    /// </summary>
    public void ComprobadorVidaPl()
    {
        scriptcerdo.Muerte = true;
        scriptcerdo.GetComponent<Animator>().SetBool("Muerte", true);
        Destroy(prefPlayer, 2f);
    }

    /// <summary>
    /// A dead character that is still airborne moves down 7 units per second along its local axes,
    /// one frame step at a time. Only this object moves, not prefPlayer.
    /// </summary>
    public void EffDeath()
    {
        if (vida <= 0 && OnGround == false)
        {
            gameObject.transform.Translate(Vector3.up * -7f * Time.deltaTime);
        }
    }

    public void EliminarPl()
    {
        Destroy(prefPlayer, 0.1f);
    }

    public void Andamos()
    {
        scriptcerdo.Caminar = true;
        scriptcerdo.GetComponent<Animator>().SetBool("Caminar", true);
    }

    public void DejardeAndar()
    {
        scriptcerdo.Caminar = false;
        scriptcerdo.GetComponent<Animator>().SetBool("Caminar", false);
    }

    /// <summary>
    /// Reached through the delayed calls queued by ComprobarAire. It forces the grounded state and
    /// clears the fall and jump animation, but only after the first landing.
    /// </summary>
    public void SeteoAire()
    {
        if (!aireinicial)
        {
            OnGround = true;
            scriptcerdo.GetComponent<Animator>().SetBool("Caida", false);
            scriptcerdo.GetComponent<Animator>().SetBool("Salto", false);
            scriptcerdo.Caida = false;
            scriptcerdo.Salto = false;
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        // Contact with any of these five tags counts as standing, so landing on another character
        // also grounds this one.
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "rocks" || coll.gameObject.tag == "destr")
        {
            OnGround = true;

            scriptcerdo.GetComponent<Animator>().SetBool("Caida", false);
            scriptcerdo.GetComponent<Animator>().SetBool("Salto", false);
            scriptcerdo.Caida = false;
            scriptcerdo.Salto = false;
            // On the first landing, interactive characters also call changeRotation. Both kinds
            // clear the parachute animation and end aireinicial.
            if (aireinicial)
            {
                if (CerdoInteractivo)
                {
                    scriptcerdo.changeRotation();
                    scriptcerdo.GetComponent<Animator>().SetBool("Paracaidas", false);
                    aireinicial = false;
                }
                else
                {
                    scriptcerdo.GetComponent<Animator>().SetBool("Paracaidas", false);
                    aireinicial = false;
                }
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Daño de municion normal
        if (col.gameObject.tag == "metr")
        {
            // Objects tagged metr cost 3 health and are destroyed on contact. Health is not
            // clamped at zero here; the death check runs on a later frame.
            vida = vida - 3;
            Destroy(col.gameObject);
        }

        
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "rocks" || coll.gameObject.tag == "destr")
        {
            // Leaving any ground-type contact marks the character airborne and starts the fall
            // animation.
            OnGround = false;
            scriptcerdo.GetComponent<Animator>().SetBool("Caida", true);
            scriptcerdo.GetComponent<Animator>().SetBool("Salto",false);
            scriptcerdo.Caida = true;
        }
    }

    #endregion FUN

    #region AUDIO Y MOVIMIENTOS

    public void ConexionSalto()
    {
        scriptcerdo
            .GetComponent<Animator>().SetBool("Salto", true);
        scriptcerdo
            .Salto = true;
        // The jump sound plays 0.2 s later. ReproduccionSonido also clears OnGround at that
        // moment, before any trigger exit.
        Invoke("ReproduccionSonido", 0.2f);
    }

    public void ReproduccionSonido()
    {
        OnGround = false;
        source.clip = saltosound;
        source.Play();
    }


    // DAÑo
    public void RecoverDamage()
    {
        // Starts the hurt state and sound. The coroutine below clears the Daño flag and animator
        // bool 0.7 s later.
        scriptcerdo.Daño = true;
        // Clears the turn system's pressed flag, so an aim in progress stops updating its preview.
        scriptTurnos.isPressed = false;
        source.clip = damage;
        source.Play();
        StartCoroutine(RecoverDamageWait());
    }

    IEnumerator RecoverDamageWait()
    {
        // Waits 0.7 s, then stops the damage sound and clears the hurt state. Another call within
        // that window starts a second wait in parallel.
        yield return new WaitForSeconds(0.7f);
        scriptcerdo.GetComponent<Animator>().SetBool("Daño", false);
        scriptcerdo.Daño = false;

        source.Stop();
    }

    #endregion AUDIO Y MOVIMIENTOS

    #region ARMAS

    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroBellota()
    {
        // Invoked 0.2 s after release. Each Tiro method stops the aim sound, spawns its prefab at
        // posInstancia without rotation, and applies currentSwipe * dist * fuerza as an impulse.
        // With dist 0.8 and fuerza 0.1, the impulse has magnitude 0.08.
        source.Stop();
        pruebaobs = Instantiate(piedra, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
    }
    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroGranada()
    {
        // Same spawn and impulse as TiroBellota, using the granada prefab.
        source.Stop();
        pruebaobs = Instantiate(granada, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

    }
    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroGranadaCurativa()
    {
        // Same spawn and impulse, using the sanacion prefab.
        source.Stop();
        pruebaobs = Instantiate(sanacion, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

    }
    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroNapal()
    {
        // Same spawn and impulse, using the napal prefab.
        source.Stop();
        pruebaobs = Instantiate(napal, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);

    }

    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroGranadaFuerte()
    {
        // Same spawn and impulse, using the granadaFuerte prefab.
        source.Stop();
        pruebaobs = Instantiate(granadaFuerte, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
    }

    // TIROS E INSTANCIAS INDIVIDUAL
    public void TiroVeneno()
    {
        // Same spawn and impulse, using the veneno prefab.
        source.Stop();
        pruebaobs = Instantiate(veneno, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
    }

    // TIROS E INSTANCIAS INDIVIDUAL        
    public void TiroSedante()
    {
        // Same spawn and impulse, using the sedante prefab.
        source.Stop();
        pruebaobs = Instantiate(sedante, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
    }

    // TIROS E INSTANCIAS INDIVIDUAL       
    public void TiroPrecision()
    {
        // Same spawn and impulse, using the precision prefab.
        source.Stop();
        pruebaobs = Instantiate(precision, posInstancia.position, Quaternion.identity);
        pruebaobs.GetComponent<Rigidbody2D>().AddForce(currentSwipe * dist * fuerza, ForceMode2D.Impulse);
    }

    // ADM UTILIZACION DE ARMAS
    public void AdmBazoka()
    {
        // Resets aim layer 3 to weight 0. The weapon stays visible only if a bazooka-type weapon
        // was selected again within the 1.2 s delay.
        scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0);
        if (scriptcerdo.BazokaSeleccion)
        {
            arma.SetActive(true);
        }
        else
        {
            arma.SetActive(false);
        }
    }

    public void BailarUpgradeMenu()
    {
        // The dance animation stops 1.5 s later through PararBaileUpgrade, which is invoked by
        // name.
        scriptcerdo.GetComponent<Animator>().SetBool("Baile", true);
        Invoke("PararBaileUpgrade", 1.5f);
    }
      
    public void PararBaileUpgrade()
    {
        scriptcerdo.GetComponent<Animator>().SetBool("Baile", false);
    }

    //Metodo de Apagado de miras
    public void ParaScope()
    {
        // Ends a scope-based turn for Rayo or Pintura. It hides the scope and action buttons,
        // shows the timer again, spends one charge of the active weapon, and clears all
        // selections.
        scriptTurnos.botonRayo1.SetActive(false);
        scriptTurnos.botonRayo2.SetActive(false);
        botonGranada.SetActive(false);
        botonUp.SetActive(false);
        botonDown.SetActive(false);
        scriptTurnos.Scope.SetActive(false);
        scriptTurnos.cronoRender.enabled = true;
        oneTime = false;
        if (Rayo)
        {
            // The charge is spent here rather than in Disparo, because these weapons never pass
            // through the release branch.
            rayoamount--;
            Rayo = false;
        }
        if (Pintura)
        {
            Pintura = false;
            paintamount--;
        }
        Piedra = true;
        scriptTurnos.noDisparo = false;
        touchNear = false;
        armaEnMano = false;
        scriptcerdo.getAudio = true;
        scriptcerdo.GetComponent<Animator>().SetBool("PreparadaManual", false);
        scriptcerdo.BellotaSeleccion = false;
        scriptcerdo.GranadaSeleccion = false;
        scriptcerdo.GranadaCurativaSeleccion = false;
        scriptcerdo.GranadaPrecisionSeleccion = false;
        scriptcerdo.BazokaSeleccion = false;
        scriptcerdo.SedanteSeleccion = false;
        scriptcerdo.VenenoSeleccion = false;
        // ControlSeleccion is also cleared here; the release path in Disparo leaves it unchanged.
        scriptcerdo.ControlSeleccion = false;

        scriptcerdo.ArmaManualEvent();
        // Starts the turn system's coroutine from here, with no check on corrutinaOn.
        scriptTurnos.FuncionCorrutina();

        if (envenenado)
        {
            // Poison costs 5 health here too, but unlike the release path no particles are
            // spawned.
            vida = vida - 5;
        }
    }
    #endregion ARMAS
}
