/*
 * Runs the touch controls of a turn-based battle. It looks up UI and camera objects by tag, opens
 * and closes a zoomed scope view, pans the camera, pauses and resumes play, loads scenes, and
 * writes the chosen weapon onto whichever character has the turn. The handlers share state through
 * the SistemaTurnos component found in Awake: its turnPl, Multijugador, players, enemigos, Pausa,
 * timers and audio source decide which list is changed and what is shown. Awake must find every
 * tagged object before Start hides the menus. Update then acts each frame on the flags that the
 * button handlers set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity calls Awake, Start and Update on this MonoBehaviour by itself. The public parameterless
/// void methods can be bound directly as UI button callbacks, and most of them only flip visibility
/// or flags that other code reads.
/// </summary>
public class Botones : MonoBehaviour
{
    /// <summary>
    /// Shared turn state that almost every handler reads or writes. Awake overwrites it with the
    /// SistemaTurnos found on the object tagged "turnos", so any inspector value is replaced. If no
    /// active object carries that tag, Awake calls GetComponent on null and throws.
    /// </summary>
    public SistemaTurnos scriptTurnos;

    /// <summary>
    /// One-shot guard for the tutorial step. It stays 0 until the scope is first closed while
    /// scriptTurnos.Tutorial is true, then becomes 1. Because of this, controltuto.estado is set to
    /// 2 only once for the life of this component.
    /// </summary>
    private int UnaVez = 0;

    /// <summary>
    /// This class never assigns it. AbrirAnteojos writes to it only when scriptTurnos.Tutorial is
    /// true, so in a tutorial it has to reference a ControlTuto, or that write throws a
    /// NullReferenceException.
    /// </summary>
    public ControlTuto controltuto;

    /// <summary>
    /// Gates the press-and-hold zoom in Update. AbrirAnteojos sets it to true when the scope opens
    /// and back to false when the scope closes, so zooming only works while the scope is open.
    /// </summary>
    public bool ActivadoTouch;

    /// <summary>
    /// The weapon selection panel. Start hides it, OpenArmas shows it, and CloseArmas, AbrirPausa
    /// and the opening branch of AbrirAnteojos hide it again.
    /// </summary>
    public GameObject menuArmas;

    /// <summary>
    /// The three movement buttons are hidden while the scope is open and shown again when it
    /// closes. Awake overwrites all three by tag, so inspector values do not survive.
    /// </summary>
    public GameObject botonMovIz;
    public GameObject botonMozDe;
    public GameObject botonMozJump;


    /// <summary>
    /// Awake overwrites each of these by tag except Camara1 and ImagenVisor. Those two keep
    /// whatever reference they already hold, and Update and AbrirAnteojos use them directly.
    /// </summary>
    public GameObject menuPausa;
    public GameObject botonArmas;
    public GameObject AnteojosBoton;
    /// <summary>
    /// izcam and decam are the left and right pan buttons. They are visible only while the scope is
    /// open, and Start and DesactivacionporTurno hide them.
    /// </summary>
    public GameObject izcam;
    public GameObject decam;
    /// <summary>
    /// Update expects this object to carry both a Camera and a CamaraSeguimiento. It reads xMin and
    /// xMax from CamaraSeguimiento for pan bounds, and AbrirAnteojos toggles its movimiento flag.
    /// </summary>
    public GameObject Camara1;
    public GameObject BotonAjustes;
    /// <summary>
    /// The scope overlay. Its localScale is swapped together with the camera's orthographic size,
    /// so the overlay keeps the same proportion to the view while zoomed.
    /// </summary>
    public GameObject ImagenVisor;

    /// <summary>
    /// AbrirAnteojos disables the Animator on this object while the scope is open and re-enables it
    /// on close, which freezes that animation at its current frame.
    /// </summary>
    public GameObject cronoObj;

    /// <summary>
    /// Scope toggle state: 1 means closed and 0 means open. AbrirAnteojos flips it on each call,
    /// and DesactivacionporTurno forces it to 1 so the next call opens the scope. Any other value
    /// would make AbrirAnteojos do nothing.
    /// </summary>
    int anteojosCerrados = 1;

    /// <summary>
    /// Pan flags: pointerDown pans left and pointerDown1 pans right. Each stays set until
    /// DejardeMover runs or Update finds the camera past its bound. If both are set in the same
    /// frame, the left and right steps are equal and cancel out.
    /// </summary>
    public bool pointerDown;
    public bool pointerDown1;
    /// <summary>
    /// Pan speed in world units per second, scaled by Time.deltaTime in Update. For example, 5 × a
    /// 0.02 s frame moves the camera 0.1 units per frame.
    /// </summary>
    public float velocity = 5;
    /// <summary>
    /// World point under the latest press. Its y is raised to at least −1 when the press falls
    /// inside the accepted band.
    /// </summary>
    Vector3 firstPressPos;
    /// <summary>
    /// Camera position captured at the latest press. A release puts the camera back here if the
    /// zoom was started.
    /// </summary>
    Vector3 posInitial;
    /// <summary>
    /// True only while a zoom press that began inside the accepted y band is being held. The
    /// release check and DesactivacionporTurno both read it.
    /// </summary>
    bool pulsadoEnrango;

    /// <summary>
    /// Runs before any Start, so every tagged object is still active when it is searched for.
    /// FindGameObjectWithTag only returns active objects, which is why the hiding is left to Start.
    /// A tag with no active object yields null, and later SetActive calls on that field then throw.
    /// </summary>
    void Awake()
    {
        botonMovIz = GameObject.FindGameObjectWithTag("botnMovIZ");
        botonMozDe = GameObject.FindGameObjectWithTag("botnMovDE");
        botonMozJump = GameObject.FindGameObjectWithTag("botnJump");

        BotonAjustes = GameObject.FindGameObjectWithTag("ajustes");

        cronoObj = GameObject.FindGameObjectWithTag("crono");

        izcam = GameObject.FindGameObjectWithTag("camaraIZ");
        decam = GameObject.FindGameObjectWithTag("camaraDE");

        AnteojosBoton = GameObject.FindGameObjectWithTag("Anteojos");
        menuArmas = GameObject.FindGameObjectWithTag("MenuArmas");

        menuPausa = GameObject.FindGameObjectWithTag("MenuPausa");

        botonArmas = GameObject.FindGameObjectWithTag("seleccion");

        // Reaches through the tagged object to its SistemaTurnos component; every weapon setter
        // and pause handler depends on this reference.
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();

    }

    /// <summary>
    /// Hides the menus and pan buttons after Awake has stored references to them. The references
    /// remain valid, so later SetActive(true) calls can show the objects again.
    /// </summary>
    void Start()
    {
        menuArmas.SetActive(false);
        menuPausa.SetActive(false);

        izcam.SetActive(false);
        decam.SetActive(false);
    }


    /// <summary>
    /// Each frame does three independent things: it handles the Android back key, moves the camera
    /// while a pan button is held, and handles press-and-hold zoom while ActivadoTouch is true. It
    /// still runs when Time.timeScale is 0, but the pan steps become zero then because they are
    /// scaled by Time.deltaTime.
    /// </summary>
    void Update()
    {
        if (Application.platform== RuntimePlatform.Android)
        {
            // On Android the back button is reported as KeyCode.Escape, so pressing it quits the
            // application right away, without going through the pause menu.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

        // The bound is checked before each move, so the camera can pass xMin by up to one frame
        // step. For example, at x exactly xMin with a 0.1 step it moves to xMin − 0.1, and the
        // next frame clears the flag. It stays cleared until MoverCamIZ is called again.
        if (pointerDown)
        {
            if (Camara1.GetComponent<Transform>().position.x >= Camara1.GetComponent<CamaraSeguimiento>().xMin)
            {
                // Translate defaults to the camera's local space, so this moves along the camera's
                // own left axis.
                Camara1.transform.Translate(Vector3.left * Time.deltaTime * velocity);
            }
            else
            {
                pointerDown = false;
            }
        }

        // Mirror of the left pan against xMax, with the same possible overshoot of one frame step
        // before pointerDown1 is cleared.
        if (pointerDown1)
        {
            if (Camara1.GetComponent<Transform>().position.x <= Camara1.GetComponent<CamaraSeguimiento>().xMax)
            {
                Camara1.transform.Translate(Vector3.right * Time.deltaTime * velocity);
            }
            else
            {
                pointerDown1 = false;
            }
        }


        if (ActivadoTouch)
        {
            // Mouse button 0 also reports the first touch on mobile, so a tap anywhere on screen
            // reaches this check while the scope is open.
            if (Input.GetMouseButtonDown(0))
            {
                // Screen position converted to world space with z 0. Only the x and y of the
                // result are used later, and the camera keeps its own z when it is moved.
                firstPressPos = Camara1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
                // Recorded on every press, even one outside the band, but only read on release
                // when pulsadoEnrango is true.
                posInitial = Camara1.GetComponent<Transform>().position;

                // Accepted band is y strictly between −3 and 10 world units, and presses outside
                // it are ignored. For example, y = −2 passes and is then raised to −1; y = −3.5 or
                // y = 10 does nothing.
                if (firstPressPos.y > -3 && firstPressPos.y < 10)
                {
                    // Stops the zoomed view from centring lower than −1. For example, a press at y
                    // = −2.4 centres the camera at y = −1.
                    if (firstPressPos.y < -1)
                    {
                        firstPressPos.y = -1;
                    }
                    
                    pulsadoEnrango = true;

                    // Zoom-in pair: orthographic size 5 against the normal 9.726628, and visor
                    // scale 1.318891 against 2.560361. Both pairs have a ratio of about 0.514, so
                    // the overlay shrinks in step with the view. Change the four values together.
                    Camara1.GetComponent<Camera>().orthographicSize = 5f;
                    ImagenVisor.GetComponent<Transform>().localScale = new Vector3(1.318891f, 1.318891f, 1.318891f);

                    // Centres the zoomed view on the (clamped) press point. The camera's z is kept
                    // so it stays on its plane.
                    Camara1.GetComponent<Transform>().position = new Vector3(firstPressPos.x, firstPressPos.y, Camara1.GetComponent<Transform>().position.z);
                }



            }

            // A release undoes only a zoom that this component started. A release after an ignored
            // press leaves the camera untouched.
            if (Input.GetMouseButtonUp(0) && pulsadoEnrango)
            {

                // Restores the same normal size and overlay scale that the opening branch of
                // AbrirAnteojos and DesactivacionporTurno use, keeping the 0.514 ratio described
                // above.
                Camara1.GetComponent<Camera>().orthographicSize = 9.726628f;
                ImagenVisor.GetComponent<Transform>().localScale = new Vector3(2.560361f, 2.560361f, 2.560361f);

                // Returns the camera to where it was at the press, so any pan applied while the
                // zoom was held is discarded.
                Camara1.GetComponent<Transform>().position = posInitial;

                pulsadoEnrango = false;
            }

        }
    }

    /// <summary>
    /// Only sets a flag; Update does the actual movement each frame until DejardeMover is called or
    /// xMax is passed.
    /// </summary>
    public void MoverCamDE()
    {
        pointerDown1 = true;
    }
    /// <summary>
    /// Only sets a flag; Update moves the camera left each frame until DejardeMover is called or
    /// xMin is passed.
    /// </summary>
    public void MoverCamIZ()
    {
        pointerDown = true;
    }
    /// <summary>
    /// Clears both directions at once, so a single call stops any pan in progress.
    /// </summary>
    public void DejardeMover()
    {
        pointerDown = false;
        pointerDown1 = false;
    }

    /// <summary>
    /// Opens or closes the scope view depending on anteojosCerrados. The else-if guarantees that
    /// one call runs only one branch. Opening hides the movement, weapon and settings controls,
    /// enables zoom, stops camera following, and freezes the audio source and timer animation.
    /// Closing undoes these, with conditions on the tutorial and the audio threshold.
    /// </summary>
    public void AbrirAnteojos()
    {
        if (anteojosCerrados == 1)
        {

            botonMovIz.SetActive(false);
            botonMozDe.SetActive(false);
            botonMozJump.SetActive(false);

            ActivadoTouch = true;

            ImagenVisor.SetActive(true);
            botonArmas.SetActive(false);
            BotonAjustes.SetActive(false);
            // Turns off CamaraSeguimiento's movimiento flag so the manual pan and zoom can move
            // the camera freely while the scope is open.
            Camara1.GetComponent<CamaraSeguimiento>().movimiento = false;

            izcam.SetActive(true);
            decam.SetActive(true);

            scriptTurnos.source.Pause();

            cronoObj.GetComponent<Animator>().enabled = false;

            // Marks the game as paused in SistemaTurnos; the closing branch sets it back to false.
            scriptTurnos.Pausa = true;

            // Closes the weapons panel in case it was open when the scope was opened.
            menuArmas.SetActive(false);
            anteojosCerrados = 0;
        }
        else if (anteojosCerrados == 0)
        {
            // In a tutorial, the first close advances controltuto.estado to 2. UnaVez blocks later
            // closes from setting it again.
            if (scriptTurnos.Tutorial)
            {
                if (UnaVez == 0)
                {
                    controltuto.estado = 2;
                    UnaVez = 1;
                }
            }

            botonMovIz.SetActive(true);
            botonMozDe.SetActive(true);
            botonMozJump.SetActive(true);

            // Returns the view to its normal size on close, whatever zoom was active.
            Camara1.GetComponent<Camera>().orthographicSize = 9.726628f;

            ActivadoTouch = false;

            ImagenVisor.SetActive(false);
            BotonAjustes.SetActive(true);
            botonArmas.SetActive(true);
            // Lets CamaraSeguimiento move the camera again now that manual control has ended.
            Camara1.GetComponent<CamaraSeguimiento>().movimiento = true;

            izcam.SetActive(false);
            decam.SetActive(false);

            if (scriptTurnos.turnPl || scriptTurnos.Multijugador)
            {
                botonArmas.SetActive(true);
            }

            cronoObj.GetComponent<Animator>().enabled = true;

            scriptTurnos.Pausa = false;

            // Resumes the audio only when timeCount has reached five less than cronoTime. For
            // example, with cronoTime 30, a timeCount of 26 restarts it (26 ≥ 25) and 20 leaves it
            // stopped. CerrarPausa uses the same rule.
            if(scriptTurnos.timeCount >= scriptTurnos.cronoTime - 5)
            {
                scriptTurnos.source.Play();
            }

            // Marks the scope closed so the next call takes the opening branch.
            anteojosCerrados = 1;
        }
    }
    /// <summary>
    /// Hides the scope controls, the weapons button and the scope button, and shows the settings
    /// button. It sets the toggle to closed, so the next AbrirAnteojos call opens the scope. Other
    /// state, such as ActivadoTouch and the movement buttons, is not changed here.
    /// </summary>
    public void DesactivacionporTurno()
    {
        izcam.SetActive(false);
        decam.SetActive(false);

        ImagenVisor.SetActive(false);
        AnteojosBoton.SetActive(false);
        botonArmas.SetActive(false);
        BotonAjustes.SetActive(true);
        anteojosCerrados = 1;

        // A zoom hold in progress is ended here: the size is reset and pulsadoEnrango cleared. The
        // pending release then passes the check in Update without restoring posInitial.
        if (pulsadoEnrango)
        {
            Camara1.GetComponent<Camera>().orthographicSize = 9.726628f;
            pulsadoEnrango = false;
        }
        
    }

    /// <summary>
    /// Outside a tutorial, hides the weapon and scope buttons while the pause menu is up; in a
    /// tutorial they stay visible. It always closes the weapons panel and pauses the audio. Setting
    /// Time.timeScale to 0 stops scaled time, so camera pans stop and the wait in CogerLanzamisil
    /// does not advance until CerrarPausa restores it.
    /// </summary>
    public void AbrirPausa()
    {
        if (!scriptTurnos.Tutorial)
        {
            botonArmas.SetActive(false);
            AnteojosBoton.SetActive(false);
        }
       
        menuArmas.SetActive(false);
        menuPausa.SetActive(true);

        scriptTurnos.source.Pause();

        Time.timeScale = 0;
       
}

    /// <summary>
    /// Hides the pause menu and brings the weapon and scope buttons back in either of two cases: it
    /// is the player's turn, noDisparo is true and no tutorial is running; or the game is in
    /// Multijugador mode. It restores time to 1 and restarts the audio under the same threshold
    /// that AbrirAnteojos uses.
    /// </summary>
    public void CerrarPausa()
    {
        menuPausa.SetActive(false);
        if (scriptTurnos.turnPl && scriptTurnos.noDisparo && !scriptTurnos.Tutorial)
        {
            AnteojosBoton.SetActive(true);
            botonArmas.SetActive(true);
        }

        if (scriptTurnos.Multijugador)
        {
            AnteojosBoton.SetActive(true);
            botonArmas.SetActive(true);
        }

        // Restores normal time, so pans and pending WaitForSeconds delays resume.
        Time.timeScale = 1;

        if (scriptTurnos.timeCount >= scriptTurnos.cronoTime - 5)
        {
            scriptTurnos.source.Play();
        }
    }

    /// <summary>
    /// Loads the named scene in single mode, which unloads the battle scene together with this
    /// component. The name has to match a scene included in the build.
    /// </summary>
    public void RecargarPartida()
    {
        SceneManager.LoadScene("MenuCampaña");
    }

    /// <summary>
    /// Same single-mode scene load as RecargarPartida, to a different scene name.
    /// </summary>
    public void RecargarMultiplayer()
    {
        SceneManager.LoadScene("FirstMenu");
    }

    /// <summary>
    /// Same single-mode scene load, to the multiplayer scene named here.
    /// </summary>
    public void AbrirMultijugador()
    {
        SceneManager.LoadScene("EscenaMultijugador");
    }

    /// <summary>
    /// Shows the weapons panel and makes any character holding a weapon on its turn put it away
    /// before a new choice is made. The list checked is players when turnPl is true, otherwise
    /// enemigos when Multijugador is true; with neither flag set, no character is touched. It also
    /// hides the scope button and the Scope and lightning-button objects from SistemaTurnos.
    /// </summary>
    public void OpenArmas()
    {
        menuArmas.SetActive(true);

        if (scriptTurnos.turnPl)
        {
            // Only entries whose DisparoPlayer has both turno and armaEnMano true are changed.
            // armaEnMano is cleared before PierdeTurnoGuardaArma runs on that character's
            // scriptcerdo.
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno && scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                }
            }
        }
        else if (scriptTurnos.Multijugador)
        {
            // Multiplayer counterpart of the loop above, run over enemigos under the same turno
            // and armaEnMano test.
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno && scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                }
            }
        }

        // These four objects stay hidden while the panel is open. CloseArmas shows only the scope
        // button again.
        AnteojosBoton.SetActive(false);

        scriptTurnos.Scope.SetActive(false);
        scriptTurnos.botonRayo1.SetActive(false);
        scriptTurnos.botonRayo2.SetActive(false);
    }

    /// <summary>
    /// Hides the panel and shows the scope button. Each weapon setter calls it once for every
    /// character it changes. The Scope object and lightning buttons hidden by OpenArmas are not
    /// restored here.
    /// </summary>
    public void CloseArmas()
    {
        menuArmas.SetActive(false);

        AnteojosBoton.SetActive(true);
    }

    /// <summary>
    /// Gives the stone weapon to every character whose turno is true, searching players when turnPl
    /// is true, otherwise enemigos when Multijugador is true and that list is non-empty. Each match
    /// gets the selection flag on its scriptcerdo, a restarted armed idle, the "Arma Manual"
    /// animator bool and armaEnMano true. It then gets the weapon flags and a call to
    /// asegurarSeleccion, and CloseArmas runs.
    /// </summary>
    public void SetPiedra()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                // If no entry has turno true, nothing is changed and the weapons panel stays open.
                // If several do, each one receives the weapon and CloseArmas runs once per match.
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.BellotaSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    // Thirteen weapon flags are written explicitly, with only Piedra true. Each
                    // setter clears the others itself, so a new weapon flag has to be added to
                    // every setter's list to keep exactly one set.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    // Called after all thirteen flags are written, so scriptcerdo sees the final
                    // selection.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.BellotaSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    // Runs inside the loop, so it fires once for every enemigos entry that
                    // received the stone.
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Same steps as SetPiedra, but it sets GranadaSeleccion on scriptcerdo and makes Granada the
    /// single true flag. Here armaEnMano is written after the animation calls instead of before
    /// them.
    /// </summary>
    public void SetGranada()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    // Granada is the only flag set true among the thirteen.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    // Granada is the only one of the thirteen flags set true for this enemigos
                    // entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Launcher path: it sets BazokaSeleccion and the "Arma Bazoka" animator bool, and makes Misil
    /// the single true flag. Unlike the hand-thrown setters, it does not call RestartIdleconArma or
    /// asegurarSeleccion here. armaEnMano is not set right away; CogerLanzamisil sets it one second
    /// later.
    /// </summary>
    public void SetMisil()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    // Starts the delayed pickup with the index of this entry in players. The flags
                    // below are written in the same frame, before the delay ends.
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    // Misil is the only flag set true. CloseArmas then closes the panel even
                    // though the launcher is not yet in hand.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    CloseArmas();
                }
            }

        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    // The coroutine looks up the list again after its wait, using the same index.
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    CloseArmas();
                }
            }

        }
    }

    /// <summary>
    /// Waits one second of scaled time and then gives the launcher to the character at index i. The
    /// list is chosen from turnPl and Multijugador as they stand after the wait, not when the
    /// coroutine started. While Time.timeScale is 0 the wait does not advance.
    /// </summary>
    IEnumerator CogerLanzamisil(int i)
    {
        yield return new WaitForSeconds(1f);

        // Player side: sets armaEnMano and calls AdmBazoka on players[i].
        if (scriptTurnos.turnPl)
        {
            scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;
            scriptTurnos.players[i].GetComponent<DisparoPlayer>().AdmBazoka();
        }
        // Requires turnPl to be false, so at most one of the two blocks runs for a given call.
        if (scriptTurnos.Multijugador && !scriptTurnos.turnPl)
        {
            scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;
            scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().AdmBazoka();
        }
    }

    /// <summary>
    /// Hand-thrown setter that reuses GranadaSeleccion, as SetGranada and SetGranadaFuerte do, so
    /// the three share the same throwing selection on scriptcerdo. They differ only in which weapon
    /// flag is true, here Napal.
    /// </summary>
    public void SetNapal()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    // Napal is the only flag set true, which is what distinguishes this choice
                    // from Granada and GranadaFuerte.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    // Napal is the only true flag for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Same launcher path as SetMisil: BazokaSeleccion, the "Arma Bazoka" bool and the one-second
    /// CogerLanzamisil delay, with RadioMisil as the single true flag.
    /// </summary>
    public void SetRadioMisil()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    // armaEnMano is left to the coroutine, which sets it after one second of
                    // scaled time.
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    // RadioMisil is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    // RadioMisil is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Hand-thrown setter that sets GranadaCurativaSeleccion on scriptcerdo and makes Sanacion the
    /// single true flag. The other steps match SetPiedra.
    /// </summary>
    public void SetCuracion()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaCurativaSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    // Sanacion is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaCurativaSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    // Sanacion is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Gated on players being non-empty rather than on turnPl, and it searches only players, so
    /// only a players entry with turno true receives the weapon. It sets ControlSeleccion, which
    /// SetRayo also uses, and makes Pintura the single true flag.
    /// </summary>
    public void SetPintura()
    {
        if (scriptTurnos.players.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.ControlSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    // Pintura is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Hand-thrown setter with SedanteSeleccion on scriptcerdo and Sedante as the single true flag.
    /// The choice of list and the per-match steps follow SetPiedra.
    /// </summary>
    public void SetSedante()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.SedanteSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    // Sedante is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.SedanteSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    // Sedante is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Shares GranadaSeleccion with SetGranada and SetNapal. Only the GranadaFuerte flag tells this
    /// choice apart.
    /// </summary>
    public void SetGranadaFuerte()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    // GranadaFuerte is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    // GranadaFuerte is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Hand-thrown setter with VenenoSeleccion on scriptcerdo and Veneno as the single true flag.
    /// Otherwise it follows SetPiedra.
    /// </summary>
    public void SetVeneno()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.VenenoSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    // Veneno is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.VenenoSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    // Veneno is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Like SetPintura, it checks only that players is non-empty and searches only that list. It
    /// sets GranadaPrecisionSeleccion on scriptcerdo and makes Precision the single true flag.
    /// </summary>
    public void SetPrecision()
    {
        if (scriptTurnos.players.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GranadaPrecisionSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    // Precision is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Uses ControlSeleccion like SetPintura, but it is gated on turnPl and has a multiplayer
    /// branch over enemigos. Rayo is the single true flag.
    /// </summary>
    public void SetRayo()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.ControlSeleccion = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    // Rayo is the only flag set true.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = true;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.ControlSeleccion = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.RestartIdleconArma();
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Manual", true);

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = true;

                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    // Rayo is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = true;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.asegurarSeleccion();
                    CloseArmas();
                }
            }
        }
    }
    /// <summary>
    /// Third launcher setter after SetMisil and SetRadioMisil. It uses the same BazokaSeleccion,
    /// "Arma Bazoka" bool and one-second delayed pickup, with Multiple as the single true flag.
    /// </summary>
    public void SetMultiple()
    {
        if (scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    // The delayed pickup uses the index of this entry in players, and armaEnMano
                    // is set only when the delay ends.
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Rayo = false;
                    // Multiple is the only flag set true. CloseArmas then closes the panel before
                    // the launcher is in hand.
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().Multiple = true;
                    CloseArmas();
                }
            }
        }
        else if (scriptTurnos.Multijugador && scriptTurnos.enemigos.Count > 0)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.BazokaSeleccion = true;
                    StartCoroutine(CogerLanzamisil(i));
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Arma Bazoka", true);
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Piedra = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Granada = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Misil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().RadioMisil = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sanacion = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Napal = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Pintura = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Sedante = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().GranadaFuerte = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Veneno = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Precision = false;
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Rayo = false;
                    // Multiple is the only flag set true for this enemigos entry.
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Multiple = true;
                    CloseArmas();
                }
            }
        }
    }
}
