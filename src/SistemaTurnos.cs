/*
 * Runs the turn cycle, the turn timer and the end-of-match checks for a fight between the
 * `players` and `enemigos` lists. `Awake` finds the HUD objects by tag and fills both lists, and
 * `Start` hides the aim controls and calls `SetTurn` for the first turn. From then on, the turn
 * timer in `Update`, a projectile or a waking sleeper calls `FuncionCorrutina`. It locks the
 * controls and, 2.6 s later, `BotonTurno` switches sides and calls `SetTurn` again. `SetTurn`
 * first calls `Summary`, which drops dead combatants and, through `ComprobarVida`, may end the
 * match. The shared flags `oneTime`, `turnPl`, `noDisparo` and `endMatch` keep this loop in step.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SistemaTurnos : MonoBehaviour
{
    [Header("NumeroDeFase")]
    public int numeroFase;
    [Header("Multiplayer")]
    public bool Multijugador;
    public bool Tutorial;
    /// <summary>
    /// When false, `Start` does not call `SetTurn`, so the first turn must be started some other
    /// way.
    /// </summary>
    public bool procNormal = true;
    public bool PC = true;
    /// <summary>
    /// Turn length in seconds. The warning sound starts 5 s before it runs out, at 20 s with the
    /// default of 25.
    /// </summary>
    public float cronoTime = 25;
    /// <summary>
    /// In the tutorial, the first player turn skips showing the glasses and selection buttons, and
    /// this flag records that it has been used.
    /// </summary>
    bool primeravez = true;

    public bool test = false;
    public Botones scriptBotones;
    public List<GameObject> players;
    public List<GameObject> enemigos;
    public GameObject confetis;
    public GameObject Angel;
    public bool isPressed;
    public Vector3 dotVel;
    public Transform posInstancia;
    [Header("musicas")]
    public AudioClip victoria;
    public AudioClip derrota;
    public AudioClip tambores;
    [Header("Automaticas")]
    public GameObject Indicador;
    public Transform positionDye;
    SAveManager savemanager;
    public MovimientoPlayer moveCode;
    public GameObject btIZ;
    public GameObject btDE;
    public GameObject btJump;
    public GameObject AnteojosBoton;
    public GameObject controlmusica;
    public GameObject Scope;
    public GameObject botonRayo1;
    public GameObject botonRayo2;
    public AudioSource source;
    public GameObject cronoObj;
    public SpriteRenderer cronoRender;
    public GameObject botonSeleccion;
    public CamaraSeguimiento scriptCam;
    public GameObject bala;
    public GameObject botonGranada;
    public GameObject botonUp;
    public GameObject botonDown;
    public scopescript scopeScript;

    public GameObject obs;

    //---CronoTurnos
    public float timeCount;

    /// <summary>
    /// Set by `FuncionCorrutina` while a turn change is pending, and cleared by `BotonTurno`.
    /// </summary>
    public bool corrutinaOn;
    public bool Pausa = false;
    bool endMatch = false;

    //Para prueba unidad
    [Header("Para Prueba")]
    public GameObject canvasPrueba;
    public GameObject[] foos;
    /// <summary>
    /// Gates `FuncionCorrutina`, so only one turn change is queued per turn. `SetTurn` and
    /// `DespertamosCerdo` set it back to true.
    /// </summary>
    public bool oneTime = true;
    /// <summary>
    /// Makes the warning sound play once per turn. It is reset when a new turn is handed out.
    /// </summary>
    public bool OneSound = true;
    /// <summary>
    /// Makes the result screen and music play only once, even though `ComprobarVida` runs every
    /// turn.
    /// </summary>
    public bool oneTimeWin = true;
    // Variables para controlar el turno
    bool unavez = true;
    /// <summary>
    /// Makes the level and medal reward be granted at most once.
    /// </summary>
    bool unaSuma = true;
    /// <summary>
    /// True while the `players` side acts, and false for the `enemigos` side.
    /// </summary>
    public bool turnPl = true;
    /// <summary>
    /// The index of the current actor on each side. It starts at -1 so the first `SetTurn`
    /// increments it to 0.
    /// </summary>
    int turnoPlayer = -1;
    int turnoEnemy = -1;

    /// <summary>
    /// While true, the timer runs. When it is false, `Cronometro` shows the idle clock instead of
    /// counting.
    /// </summary>
    public bool noDisparo = true;
    AmmoAdmin ammoadmin;

    /// <summary>
    /// Every tag looked up here has to exist in the scene, because the results are used without
    /// null checks.
    /// </summary>
    private void Awake()
    {
        // The save manager is only looked up in single-player, which is why `Start` checks it for
        // null and only the single-player reward path uses it.
        if (!Multijugador)
        {
            savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        }

        scopeScript = GameObject.FindGameObjectWithTag("botscopes").GetComponent<scopescript>();
        Indicador = GameObject.FindGameObjectWithTag("Indicator");
        Indicador.SetActive(false);
        moveCode = GameObject.FindGameObjectWithTag("Movimientos").GetComponent<MovimientoPlayer>();
        btIZ = GameObject.FindGameObjectWithTag("botnMovIZ");
        btDE = GameObject.FindGameObjectWithTag("botnMovDE");
        btJump = GameObject.FindGameObjectWithTag("botnJump");
        AnteojosBoton = GameObject.FindGameObjectWithTag("Anteojos");
        controlmusica = GameObject.FindGameObjectWithTag("Musica");
        Scope = GameObject.FindGameObjectWithTag("cross");
        botonRayo1 = GameObject.FindGameObjectWithTag("scopeIZ");
        botonRayo2 = GameObject.FindGameObjectWithTag("scopeDE");
        source = GetComponent<AudioSource>();
        source.Stop();
        turnoEnemy = -1;
        turnoPlayer = -1;
        cronoObj = GameObject.FindGameObjectWithTag("crono");
        cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin>();

        botonGranada = GameObject.FindGameObjectWithTag("botongranada");
        botonSeleccion = GameObject.FindGameObjectWithTag("seleccion");



        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();

        botonUp = GameObject.FindWithTag("rotarup");
        botonDown = GameObject.FindWithTag("rotardown");



        // Runs last, because `FindPlayers` needs `scriptCam`, which is set just above.
        FindPlayers();
    }
    private void Start()
    {
        // On level 56, all Enemy-tagged objects found are set active.
        if (savemanager != null && savemanager.currentlevel == 56)
        {
            Debug.Log("entreloco");
            foos = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject foo in foos)
            {
                foo.SetActive(true);
                
            }
        }
        botonGranada.SetActive(false);
        botonUp.SetActive(false);
        botonDown.SetActive(false);
        Scope.SetActive(false);
        botonRayo1.SetActive(false);
        botonRayo2.SetActive(false);
        // `SetTurn` starts the first turn. Because `turnPl` starts true, the player side moves
        // first.
        if (procNormal)
        {
            SetTurn();
        }
    }

    /// <summary>
    /// Outside the tutorial, the timer advances each frame unless the game is paused. In the
    /// tutorial, the clock animation is held at state 0.
    /// </summary>
    private void Update()
    {
        if (!Tutorial)
        {
            if (!Pausa)
            {
                Cronometro();
            }
        }
        else
        {
            cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
        }
    }
    /// <summary>
    /// Counts up the time used in the current turn and ends the turn when it reaches `cronoTime`.
    /// </summary>
    public void Cronometro()
    {
        if (!Tutorial)
        {
            // In single-player, the clock only counts on the player's turn. In multiplayer it
            // counts for both sides.
            if (!Multijugador)
            {
                if (turnPl)
                {
                    if (noDisparo)
                    {
                        // `timeCount` adds one second per real second. In single-player it is
                        // reset to 0 when the enemy turn starts, so each player turn begins from
                        // 0.
                        timeCount += 1 * Time.deltaTime;

                    }
                    else
                    {
                        cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
                    }
                }
            }
            else
            {
                if (noDisparo)
                {
                    timeCount += 1 * Time.deltaTime;
                }
                else
                {
                    cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
                    source.Stop();
                }
            }

            // For example, with `cronoTime` 25, the warning clip starts once when `timeCount`
            // first reaches 20.
            if (timeCount >= cronoTime - 5f)
            {
                if (OneSound)
                {
                    source.Play();
                    OneSound = false;
                }

            }
            // At timeout, the acting pig puts its weapon away and the normal turn change starts.
            // `unavez` stops this from repeating on each later frame.
            if (timeCount >= cronoTime)
            {
                if (unavez)
                {
                    if (turnPl)
                    {
                        // In single-player only a player turn can time out, because the clock does
                        // not count on enemy turns.
                        players[turnoPlayer].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                    }
                    if (Multijugador && !turnPl)
                    {
                        enemigos[turnoEnemy].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                    }
                    cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
                    FuncionCorrutina();
                    unavez = false;
                }
            }
            else
            {
                // Rearms the timeout once the count drops back below the limit after a reset.
                unavez = true;
            }

        }
    }

    /// <summary>
    /// Appends every object tagged Player or Enemy at load time. At least one Player is needed,
    /// because the camera starts on `players[0]`.
    /// </summary>
    public void FindPlayers()
    {
        GameObject[] goplayer = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject go in goplayer)
        {
            players.Add(go);
        }
        GameObject[] goenemy = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject go in goenemy)
        {
            enemigos.Add(go);
        }
        // The camera starts on the first player found.
        scriptCam.movimiento = true;
        scriptCam.target = players[0].transform;
    }

    /// <summary>
    /// Spawns the `Angel` object at `positionDye` after 1.5 s.
    /// </summary>
    public void LlamarAngel()
    {
        Invoke("InstanciaAngel", 1.5f);
    }
    public void InstanciaAngel()
    {
        Instantiate(Angel, positionDye.position, Quaternion.identity);
    }

    public void EncenderMov()
    {
        btDE.SetActive(true);
        btIZ.SetActive(true);
        btJump.SetActive(true);
    }
    /// <summary>
    /// Used when the actor picked for this turn is asleep. It wakes that actor, turns the camera to
    /// it and at once queues the next turn change, so a sleeping actor loses its turn.
    /// </summary>
    public void DespertamosCerdo()
    {
        if (turnPl)
        {
            scriptCam.movimiento = true;
            scriptCam.target = players[turnoPlayer].transform;
            players[turnoPlayer].GetComponent<DisparoPlayer>().dormido = false;
            oneTime = true;
            FuncionCorrutina();

        }
        else
        {

            if (!Multijugador)
            {
                scriptCam.movimiento = true;
                scriptCam.target = enemigos[turnoEnemy].transform;
                enemigos[turnoEnemy].GetComponent<Enemigo>().dormido = false;
                oneTime = true;
                FuncionCorrutina();
            }
            else
            {
                scriptCam.movimiento = true;
                scriptCam.target = enemigos[turnoEnemy].transform;
                enemigos[turnoEnemy].GetComponent<DisparoPlayer>().dormido = false;
                oneTime = true;
                FuncionCorrutina();

            }
        }

    }
    /// <summary>
    /// Starts the next turn for the side in `turnPl`. It prunes the dead, moves that side's index
    /// to the next actor, gives that actor the turn and takes it from everyone else. If the match
    /// has ended, it does nothing.
    /// </summary>
    public void SetTurn()
    {
        // After `Summary` sets `endMatch`, later turn changes stop here.
        if (!endMatch)
        {
            if (!Tutorial)
            {
                cronoRender.enabled = true;
            }

            scopeScript.pointerDown = false;
            scopeScript.pointerDown1 = false;

            moveCode.moveIZ = false;
            moveCode.moveDE = false;

            // The single-player path drives `Enemigo` AI objects. The multiplayer path handles
            // both teams as `DisparoPlayer`.
            if (!Multijugador)
            {
                // Pruning happens before the index moves, so the wrap check below uses the current
                // list size.
                Summary();
                if (turnPl)
                {
                    // The move buttons come back one second into the turn.
                    Invoke("EncenderMov", 1f);
                    if (!Tutorial)
                    {
                        cronoObj.GetComponent<Animator>().SetInteger("estado", 1);
                    }

                    // In the tutorial the first player turn leaves these buttons hidden, and every
                    // later turn shows them.
                    if (Tutorial && primeravez == true)
                    {
                        primeravez = false;
                    }
                    else
                    {
                        AnteojosBoton.SetActive(true);
                        botonSeleccion.SetActive(true);
                    }


                    if (players.Count > 0)
                    {
                        OneSound = true;
                        // The index wraps around. For example, with 3 players, turn 2 moves to 3
                        // and resets to 0.
                        turnoPlayer++;
                        if (turnoPlayer >= players.Count)
                        {
                            turnoPlayer = 0;
                        }
                        for (int e = 0; e < enemigos.Count; e++)
                        {
                            enemigos[e].GetComponent<Enemigo>().turno = false;
                        }
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (i == turnoPlayer)
                            {
                                // An awake actor gets its ammo, turn flags, camera focus and spawn
                                // point. A sleeping actor instead gets `DespertamosCerdo` 1.5 s
                                // later.
                                if (!players[turnoPlayer].GetComponent<DisparoPlayer>().dormido)
                                {
                                    ammoadmin.updateammo(players[turnoPlayer].GetComponent<DisparoPlayer>());
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().scriptcerdo.Turno = true;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().turno = true;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().armaEnMano = false;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().oneTime = true;
                                    scriptCam.movimiento = true;
                                    scriptCam.target = players[turnoPlayer].transform;
                                    posInstancia = players[turnoPlayer].GetComponent<DisparoPlayer>().posInstancia;
                                }
                                else
                                {
                                    // Wakes this actor after 1.5 s and hands the turn on.
                                    Invoke("DespertamosCerdo", 1.5f);
                                }
                            }
                            else
                            {
                                players[i].GetComponent<DisparoPlayer>().turno = false;
                                players[i].GetComponent<DisparoPlayer>().scriptcerdo.Turno = false;
                            }
                        }
                        // Ammo is refreshed again for the indexed player after the loop, including
                        // when it is asleep.
                        ammoadmin.updateammo(players[turnoPlayer].GetComponent<DisparoPlayer>());

                    }
                    oneTime = true;
                }
                else
                {
                    // The enemy turn hides the player's controls and resets the timer and
                    // `noDisparo`, so the next player turn starts with a full clock.
                    btDE.SetActive(false);
                    btIZ.SetActive(false);
                    btJump.SetActive(false);
                    AnteojosBoton.SetActive(false);
                    timeCount = 0f;
                    noDisparo = true;
                    cronoObj.GetComponent<Animator>().SetInteger("estado", 0);
                    botonSeleccion.SetActive(false);
                    if (enemigos.Count > 0)
                    {
                        turnoEnemy++;
                        if (turnoEnemy >= enemigos.Count)
                        {
                            turnoEnemy = 0;
                        }
                        for (int i = 0; i < players.Count; i++)
                        {
                            players[i].GetComponent<DisparoPlayer>().turno = false;
                        }
                        for (int i = 0; i < enemigos.Count; i++)
                        {
                            if (i == turnoEnemy)
                            {
                                // An awake enemy gets the turn and the camera. If its `Camuflaje`
                                // is on, the camouflage is removed 1.5 s later by
                                // `quitarCamuflEnemigo`.
                                if (!enemigos[turnoEnemy].GetComponent<Enemigo>().dormido)
                                {
                                    enemigos[turnoEnemy].GetComponent<Enemigo>().turno = true;
                                    scriptCam.movimiento = true;
                                    scriptCam.target = enemigos[turnoEnemy].transform;
                                    if(enemigos[turnoEnemy].GetComponent<Enemigo>().Camuflaje == true)
                                    {
                                        StartCoroutine(quitarCamuflEnemigo(enemigos[turnoEnemy].GetComponent<Enemigo>()));
                                    }
                                }
                                else
                                {
                                    Invoke("DespertamosCerdo", 1.5f);
                                }
                            }
                            else
                            {
                                enemigos[i].GetComponent<Enemigo>().turno = false;
                            }
                        }
                    }
                    oneTime = true;
                }
            }
            else
            {
                // In multiplayer, both sides use the full player controls, and the timer resets on
                // every turn.
                Summary();
                Invoke("EncenderMov", 1f);

                timeCount = 0f;
                noDisparo = true;

                if (turnPl)
                {
                    cronoObj.GetComponent<Animator>().SetInteger("estado", 1);
                    AnteojosBoton.SetActive(true);
                    botonSeleccion.SetActive(true);
                    if (players.Count > 0)
                    {
                        OneSound = true;
                        turnoPlayer++;
                        if (turnoPlayer >= players.Count)
                        {
                            turnoPlayer = 0;
                        }
                        for (int e = 0; e < enemigos.Count; e++)
                        {
                            enemigos[e].GetComponent<DisparoPlayer>().turno = false;
                        }
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (i == turnoPlayer)
                            {
                                if (!players[turnoPlayer].GetComponent<DisparoPlayer>().dormido)
                                {
                                    ammoadmin.updateammo(players[turnoPlayer].GetComponent<DisparoPlayer>());
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().scriptcerdo.Turno = true;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().turno = true;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().armaEnMano = false;
                                    players[turnoPlayer].GetComponent<DisparoPlayer>().oneTime = true;
                                    scriptCam.movimiento = true;
                                    scriptCam.target = players[turnoPlayer].transform;
                                    posInstancia = players[turnoPlayer].GetComponent<DisparoPlayer>().posInstancia;
                                }
                                else
                                {
                                    Invoke("DespertamosCerdo", 1.5f);
                                }
                            }
                            else
                            {
                                players[i].GetComponent<DisparoPlayer>().turno = false;
                                players[i].GetComponent<DisparoPlayer>().scriptcerdo.Turno = false;
                            }
                        }
                        ammoadmin.updateammo(players[turnoPlayer].GetComponent<DisparoPlayer>());
                    }
                    oneTime = true;
                }
                else
                {
                    // The second team's turn is set up just like the first team's, using its own
                    // `turnoEnemy` index.
                    AnteojosBoton.SetActive(true);
                    cronoObj.GetComponent<Animator>().SetInteger("estado", 1);
                    botonSeleccion.SetActive(true);
                    if (enemigos.Count > 0)
                    {
                        OneSound = true;
                        turnoEnemy++;
                        if (turnoEnemy >= enemigos.Count)
                        {
                            turnoEnemy = 0;
                        }
                        for (int e = 0; e < players.Count; e++)
                        {
                            players[e].GetComponent<DisparoPlayer>().turno = false;
                        }
                        for (int i = 0; i < enemigos.Count; i++)
                        {
                            if (i == turnoEnemy)
                            {
                                if (!enemigos[turnoEnemy].GetComponent<DisparoPlayer>().dormido)
                                {
                                    ammoadmin.updateammo(enemigos[turnoEnemy].GetComponent<DisparoPlayer>());
                                    enemigos[turnoEnemy].GetComponent<DisparoPlayer>().scriptcerdo.Turno = true;
                                    enemigos[turnoEnemy].GetComponent<DisparoPlayer>().turno = true;
                                    enemigos[turnoEnemy].GetComponent<DisparoPlayer>().armaEnMano = false;
                                    enemigos[turnoEnemy].GetComponent<DisparoPlayer>().oneTime = true;
                                    scriptCam.movimiento = true;
                                    scriptCam.target = enemigos[turnoEnemy].transform;
                                    posInstancia = enemigos[turnoEnemy].GetComponent<DisparoPlayer>().posInstancia;
                                }
                                else
                                {
                                    Invoke("DespertamosCerdo", 1.5f);
                                }
                            }
                            else
                            {
                                enemigos[i].GetComponent<DisparoPlayer>().turno = false;
                                enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.Turno = false;
                            }
                        }
                        ammoadmin.updateammo(enemigos[turnoEnemy].GetComponent<DisparoPlayer>());
                    }
                    oneTime = true;
                }
            }
        }
    }

    /// <summary>
    /// Checks for a side with no members left. It starts the result screen, the camera focus, the
    /// dance animations and the music, and sets `endMatch` to stop further turns.
    /// </summary>
    public void ComprobarVida()
    {
        if (players.Count <= 0)
        {
            if (Tutorial)
            {
                if (oneTimeWin)
                {
                    canvasPrueba.SetActive(true);
                    canvasPrueba.GetComponent<Animator>().SetBool("derrota", true);
                    controlmusica.GetComponent<AudioSource>().Stop();
                    controlmusica.GetComponent<AudioSource>().clip = derrota;
                    controlmusica.GetComponent<AudioSource>().loop = false;
                    controlmusica.GetComponent<AudioSource>().Play();
                    // Once the result clip has finished, `Tambors` switches to the looping drum
                    // track.
                    Invoke("Tambors", derrota.length);
                    oneTimeWin = false;
                }
            }
        }


        // Outside the tutorial, an empty `players` list shows an interstitial ad, turns the camera
        // to `enemigos[0]` and makes the other side dance.
        if (players.Count <= 0)
        {
            if (!Tutorial)
            {
                GoogleMobileAdsDemoScript advManager = GameObject.FindGameObjectWithTag("Finish").GetComponent<GoogleMobileAdsDemoScript>();
                advManager.ShowInterstitial();
                scriptCam.movimiento = true;
                endMatch = true;
                scriptCam.target = enemigos[0].transform;
                for (int e = 0; e < enemigos.Count; e++)
                {
                    if (!Multijugador)
                    {
                        enemigos[e].GetComponent<Enemigo>().CerdoAnim.SetBool("Baile", true);
                        enemigos[e].GetComponent<Enemigo>().CerdoModelTransform.rotation = Quaternion.Euler(0, 180f, 0);

                    }
                    else
                    {
                        enemigos[e].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Baile", true);
                        enemigos[e].GetComponent<DisparoPlayer>().scriptcerdo.Baile = true;
                        enemigos[e].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Transform>().rotation = Quaternion.Euler(0, 180f, 0);
                    }
                }
                if (oneTimeWin)
                {
                    if (!Multijugador)
                    {
                        canvasPrueba.SetActive(true);
                        canvasPrueba.GetComponent<Animator>().SetBool("derrota", true);
                    }
                    else
                    {
                        canvasPrueba.SetActive(true);
                        canvasPrueba.GetComponent<Animator>().SetBool("victoria", true);
                    }
                    controlmusica.GetComponent<AudioSource>().Stop();
                    controlmusica.GetComponent<AudioSource>().clip = derrota;
                    controlmusica.GetComponent<AudioSource>().loop = false;
                    controlmusica.GetComponent<AudioSource>().Play();
                    Invoke("Tambors", derrota.length);
                    oneTimeWin = false;
                }
            }
        }

        // An empty `enemigos` list makes the players dance. In single-player this is a win: it
        // starts the confetti and may advance progress.
        if (enemigos.Count <= 0)
        {
            if (!Tutorial)
            {
                scriptCam.movimiento = true;
                endMatch = true;
                scriptCam.target = players[0].transform;
                for (int p = 0; p < players.Count; p++)
                {
                    players[p].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Baile", true);
                    players[p].GetComponent<DisparoPlayer>().scriptcerdo.Baile = true;
                    players[p].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Transform>().rotation = Quaternion.Euler(0, 180f, 0);
                    canvasPrueba.GetComponent<Animator>().SetBool("victoria", true);
                }
                if (oneTimeWin)
                {
                    if (!Multijugador)
                    {
                        canvasPrueba.SetActive(true);
                        Invoke("LanzarConfetis", 0f);
                        // Progress only advances when this level is at or beyond the saved level
                        // and below 56. For example, clearing phase 10 with `currentlevel` 10
                        // saves level 11 and one more medal. Replaying phase 9 with `currentlevel`
                        // 11 changes nothing.
                        if (numeroFase >= savemanager.currentlevel)
                        {

                            if (numeroFase < 56)
                            {
                                // `unaSuma` stops a second reward if this branch runs again.
                                if (unaSuma)
                                {
                                    savemanager.currentlevel = savemanager.currentlevel + 1;
                                    savemanager.medals = savemanager.medals + 1;
                                    savemanager.Guardar();
                                    unaSuma = false;
                                    GoogleMobileAdsDemoScript advManager = GameObject.FindGameObjectWithTag("Finish").GetComponent<GoogleMobileAdsDemoScript>();
                                    advManager.ShowInterstitial();

                                }
                            }

                        }


                    }
                    else
                    {
                        canvasPrueba.SetActive(true);
                        canvasPrueba.GetComponent<Animator>().SetBool("derrota", true);
                    }
                    controlmusica.GetComponent<AudioSource>().Stop();
                    controlmusica.GetComponent<AudioSource>().clip = victoria;
                    controlmusica.GetComponent<AudioSource>().loop = false;
                    controlmusica.GetComponent<AudioSource>().Play();
                    Invoke("Tambors", victoria.length);
                    oneTimeWin = false;
                }
            }

        }


    }

    /// <summary>
    /// Spawns confetti at each player's position.
    /// </summary>
    public void LanzarConfetis()
    {
        for (int i = 0; i < players.Count; i++)
        {
            Instantiate(confetis, players[i].transform.position, Quaternion.identity);
        }
        // Schedules itself again, so confetti keeps appearing every 1.5 s.
        Invoke("LanzarConfetis", 1.5f);
    }

    /// <summary>
    /// Removes combatants whose `vivo` is false, then checks whether the match has ended.
    /// </summary>
    public void Summary()
    {

        if (!Multijugador)
        {
            // Walking backwards keeps `RemoveAt` from shifting an unchecked element into the
            // current index.
            for (int i = enemigos.Count - 1; i >= 0; i--)
            {
                if (enemigos[i].GetComponent<Enemigo>().vivo == false)
                {
                    enemigos.RemoveAt(i);
                }
            }
        }
        else
        {
            for (int i = enemigos.Count - 1; i >= 0; i--)
            {
                if (enemigos[i].GetComponent<DisparoPlayer>().vivo == false)
                {
                    enemigos.RemoveAt(i);
                }
            }
        }


        for (int i = players.Count - 1; i >= 0; i--)
        {
            if (players[i].GetComponent<DisparoPlayer>().vivo == false)
            {
                players.RemoveAt(i);
            }
        }
        // The end check runs after pruning, so it sees the real survivor counts.
        ComprobarVida();
    }


    /// <summary>
    /// Ends the current turn. It hides the aim and grenade controls, frees the camera, destroys the
    /// object tagged Bala, switches sides and starts the next turn.
    /// </summary>
    public void BotonTurno()
    {


        corrutinaOn = false;

        isPressed = false;
        botonGranada.SetActive(false);
        botonUp.SetActive(false);
        botonDown.SetActive(false);
        botonRayo1.SetActive(false);
        botonRayo2.SetActive(false);
        botonUp.SetActive(false);
        botonDown.SetActive(false);
        Scope.SetActive(false);
        scriptCam.pararSeguir = false;
        bala = GameObject.FindGameObjectWithTag("Bala");
        Destroy(bala);
        // In the tutorial the player side always keeps the turn, and the timer gate is reopened.
        if (!Tutorial)
        {
            turnPl = !turnPl;
        }
        else
        {
            turnPl = true;
            noDisparo = true;
        }
       
        SetTurn();
    }


    /// <summary>
    /// Starts the end of the current turn, once per turn. It hides the controls, resets movement,
    /// stops the camera following and runs `wait`, which calls `BotonTurno` after 2.6 s.
    /// </summary>
    public void FuncionCorrutina()
    {

        // Once this call has gone through, later callers in the same turn are ignored until
        // `SetTurn` or `DespertamosCerdo` sets `oneTime` back to true.
        if (oneTime)
        {
            botonGranada.SetActive(false);
            botonUp.SetActive(false);
            botonDown.SetActive(false);
            corrutinaOn = true;
            Indicador.SetActive(false);
            btDE.SetActive(false);
            btIZ.SetActive(false);
            btJump.SetActive(false);
            // Single-player only resets the players' pigs, because the enemies are `Enemigo`
            // objects without `scriptcerdo`.
            scriptBotones.DesactivacionporTurno();
            if (!Multijugador)
            {
                for (int i = 0; i < players.Count; i++)
                {
                    players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartMovement();
                }
            }
            else
            {
                for (int i = 0; i < players.Count; i++)
                {
                    players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartMovement();
                }
                for (int j = 0; j < enemigos.Count; j++)
                {
                    enemigos[j].GetComponent<DisparoPlayer>().scriptcerdo.RestartMovement();
                }
            }
            // The camera stops following until `BotonTurno` sets `pararSeguir` to false.
            scriptCam.pararSeguir = true;
            StartCoroutine(wait());
            // Clearing `oneTime` here blocks a second `wait` from being queued.
            oneTime = false;
        }
    }



    /// <summary>
    /// Waits 2.6 s after a turn ends, then moves to the next turn.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.6f);

        // `BotonTurno` runs `SetTurn` first. The pig resets below run afterwards, on lists that
        // `Summary` may have just shortened.
        BotonTurno();
        scriptCam.oneTime = true;

        if (!Multijugador)
        {
            for (int i = 0; i < players.Count; i++)
            {
                players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartAll();
            }
        }
        else
        {
            for (int i = 0; i < players.Count; i++)
            {
                players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartAll();
            }
            for (int j = 0; j < enemigos.Count; j++)
            {
                enemigos[j].GetComponent<DisparoPlayer>().scriptcerdo.RestartAll();
            }
        }
    }


    /// <summary>
    /// Removes the given enemy's camouflage 1.5 s after its turn starts.
    /// </summary>
    IEnumerator quitarCamuflEnemigo(Enemigo enemigoAct)
    {
        yield return new WaitForSeconds(1.5f);
        enemigoAct.QuitarCamuflaje();
        
    }

    #region Music
    /// <summary>
    /// Switches the music object to the `tambores` clip and loops it.
    /// </summary>
    public void Tambors()
    {
        controlmusica.GetComponent<AudioSource>().Stop();
        controlmusica.GetComponent<AudioSource>().clip = tambores;
        controlmusica.GetComponent<AudioSource>().loop = true;
        controlmusica.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Ends the tutorial as a win. It makes the players dance and shows the victory screen, and the
    /// first call also starts the confetti and music. It sets `endMatch`, so `SetTurn` stops
    /// handing out turns.
    /// </summary>
    public void PasarTutorial()
    {
        scriptCam.movimiento = true;
        endMatch = true;
        scriptCam.target = players[0].transform;
        for (int p = 0; p < players.Count; p++)
        {
            players[p].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Baile", true);
            players[p].GetComponent<DisparoPlayer>().scriptcerdo.Baile = true;
            players[p].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Transform>().rotation = Quaternion.Euler(0, 180f, 0);
            canvasPrueba.GetComponent<Animator>().SetBool("victoria", true);
        }

        if (oneTimeWin)
        {
            canvasPrueba.SetActive(true);
            Invoke("LanzarConfetis", 0f);
            controlmusica.GetComponent<AudioSource>().Stop();
            controlmusica.GetComponent<AudioSource>().clip = victoria;
            controlmusica.GetComponent<AudioSource>().loop = false;
            controlmusica.GetComponent<AudioSource>().Play();
            Invoke("Tambors", victoria.length);
            oneTimeWin = false;
        }



        #endregion
    }

}
