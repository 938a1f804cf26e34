/*
 * Turns held left and right buttons and a jump button into movement of whichever character
 * currently has the turn. UI callbacks set moveIZ or moveDE, Update calls the matching mover every
 * frame, and each mover or jump first calls seleccionPlayer to find the active character through
 * the turn system's lists. Every action is gated by the turn system's corrutinaOn and noDisparo
 * flags. Two local cooldowns, preparado after a jump and ArmaGuardada after stowing a weapon,
 * block input until their Invoke callbacks clear them. Release callbacks stop the walk and reset
 * the facing flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MovimientoPlayer : MonoBehaviour
{
    public SistemaTurnos scriptTurnos;
    public CamaraSeguimiento scriptCam;
    private GameObject playerActivo;
    /// <summary>
    /// Held-button flags are set true on press and false on release, so Update keeps moving the
    /// character for as long as the button is down.
    /// </summary>
    public bool moveIZ = false;
    public bool moveDE = false;
    private Vector2 dir;
    /// <summary>
    /// Walking speed in world units per second; at 60 frames per second that is about 0.09 units
    /// each frame.
    /// </summary>
    private float Velocidad = 5.5f;
    public float fuerzaSalto = 35;
    /// <summary>
    /// True until the first frame of a press has set the facing rotation or stowed the weapon.
    /// Release sets it back, so each new press does that step once.
    /// </summary>
    public bool oneTime = true;
    /// <summary>
    /// False from a jump until Pausa runs two seconds later, which blocks both walking and jumping
    /// meanwhile.
    /// </summary>
    private bool preparado = true;
    /// <summary>
    /// False for one second after the weapon is stowed, until Guardando runs, so walking cannot
    /// start during that time.
    /// </summary>
    private bool ArmaGuardada = true;

    private void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
    }
    void Update()
    {
        if (moveIZ == true)
        {
            MoverIzquierda();
        }
        if (moveDE == true)
        {
            MoverDerecha();
        }
    }
    /// <summary>
    /// Sets playerActivo to the first entry in players whose DisparoPlayer.turno is true. In
    /// multiplayer the enemigos list is scanned afterwards, so a match there replaces a match from
    /// players. If no character has the turn, playerActivo keeps its earlier value, which is null
    /// before any match.
    /// </summary>
    public void seleccionPlayer()
    {
        if (scriptTurnos.Multijugador == false)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if ((scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) == true)
                {
                    playerActivo = scriptTurnos.players[i];
                    break;
                }
            }
        }
        else 
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if ((scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) == true)
                {
                    playerActivo = scriptTurnos.players[i];
                    break;
                }
            }
            for (int h = 0; h < scriptTurnos.enemigos.Count; h++)
            {
                if ((scriptTurnos.enemigos[h].GetComponent<DisparoPlayer>().turno) == true)
                {
                    playerActivo = scriptTurnos.enemigos[h];
                    break;
                }
            }
        }
    }
    public void pulsarDE()
    {
        moveDE = true;
        
    }
    /// <summary>
    /// Release of the right button stops the walk and clears the held flag. It also rearms oneTime
    /// so the next press sets facing again, and lets the camera stop following movement.
    /// </summary>
    public void NopulsarDE()
    {
        DejardeAndar();
        moveDE = false;
        oneTime = true;
        scriptCam.movimiento = false;
    }
    public void pulsarIZ()
    {
        moveIZ = true;
        
    }
    /// <summary>
    /// Same release steps as NopulsarDE, for the left button.
    /// </summary>
    public void NopulsarIZ()
    {
        DejardeAndar();
        moveIZ = false;
        oneTime = true;
        scriptCam.movimiento = false;
    }
    /// <summary>
    /// Acts only under the same gate the movers use: no turn coroutine running, noDisparo true and
    /// players not empty.
    /// </summary>
    public void DejardeAndar()
    {
        if (scriptTurnos.corrutinaOn == false && scriptTurnos.noDisparo == true && scriptTurnos.players.Count > 0)
        {
            seleccionPlayer();
            playerActivo.GetComponent<DisparoPlayer>().DejardeAndar();
        }
    }
    /// <summary>
    /// Runs every frame while the left button is held. All five gate conditions must hold, and then
    /// the active character must be grounded and have the turn.
    /// </summary>
    public void MoverIzquierda() 
    {
        if (scriptTurnos.corrutinaOn == false && scriptTurnos.noDisparo == true && ArmaGuardada == true && preparado == true && scriptTurnos.players.Count > 0)
        {
            seleccionPlayer();
            if(playerActivo.GetComponent<DisparoPlayer>().OnGround == true && playerActivo.GetComponent<DisparoPlayer>().turno == true)
            {
                if (playerActivo.GetComponent<DisparoPlayer>().armaEnMano == false)
                {
                    if (oneTime == true)
                    {
                        // Rotating 180 degrees about Y flips the character, so the local-space
                        // Translate below along Vector2.right carries it toward world left.
                        // MoverDerecha uses the same Translate with zero rotation to go right.
                        playerActivo.transform.rotation = Quaternion.Euler(0, 180f, 0);
                        oneTime = false;
                    }
                    scriptCam.target = playerActivo.transform;
                    scriptCam.movimiento = true;
                    playerActivo.GetComponent<DisparoPlayer>().Andamos();
                    playerActivo.transform.Translate(Vector2.right * Velocidad * Time.deltaTime);
                    playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0);
                }
                else if (oneTime == true)
                {
                    for (int i = 0; i < scriptTurnos.players.Count; i++)
                    {
                        if ((scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) == true)
                        {
                            scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                            scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                            scriptTurnos.cronoRender.enabled = true;
                            ArmaGuardada = false;
                            Invoke("Guardando", 1f);

                        }
                    }
                    if (scriptTurnos.Multijugador == true)
                    {
                        for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
                        {
                            if ((scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno) == true)
                            {
                                scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                                scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                                scriptTurnos.cronoRender.enabled = true;
                                ArmaGuardada = false;
                                Invoke("Guardando", 1f);

                            }
                        }
                    }
                    // The aiming cross and both rayo buttons are hidden together with the weapon.
                    scriptTurnos.Scope.SetActive(false);
                    scriptTurnos.botonRayo1.SetActive(false);
                    scriptTurnos.botonRayo2.SetActive(false);
                    playerActivo.transform.rotation = Quaternion.Euler(0, 180f, 0);
                    oneTime = false;
                }
            }
        }
    }
    /// <summary>
    /// Mirror of MoverIzquierda: the identity rotation makes the local-right Translate move toward
    /// world right.
    /// </summary>
    public void MoverDerecha()
    {
        if (scriptTurnos.corrutinaOn == false && scriptTurnos.noDisparo == true && ArmaGuardada == true && preparado == true && scriptTurnos.players.Count > 0)
        {
            seleccionPlayer();
            if(playerActivo.GetComponent<DisparoPlayer>().OnGround == true && playerActivo.GetComponent<DisparoPlayer>().turno == true)
            {
                if (playerActivo.GetComponent<DisparoPlayer>().armaEnMano == false)
                {
                    if (oneTime == true)
                    {
                        playerActivo.transform.rotation = Quaternion.Euler(0, 0, 0);
                        oneTime = false;
                    }
                    scriptCam.target = playerActivo.transform;
                    scriptCam.movimiento = true;
                    playerActivo.GetComponent<DisparoPlayer>().Andamos();
                    playerActivo.transform.Translate(Vector2.right * Velocidad * Time.deltaTime);
                    playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0);
                }
                else if (oneTime == true)
                {
                    for (int i = 0; i < scriptTurnos.players.Count; i++)
                    {
                        if ((scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) == true)
                        {
                            scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                            scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                            scriptTurnos.cronoRender.enabled = true;
                            ArmaGuardada = false;
                            Invoke("Guardando", 1f);

                        }
                    }
                    if (scriptTurnos.Multijugador == true)
                    {
                        for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
                        {
                            if ((scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno) == true)
                            {
                                scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = false;
                                scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
                                scriptTurnos.cronoRender.enabled = true;
                                ArmaGuardada = false;
                                Invoke("Guardando", 1f);

                            }
                        }
                    }
                    scriptTurnos.Scope.SetActive(false);
                    scriptTurnos.botonRayo1.SetActive(false);
                    scriptTurnos.botonRayo2.SetActive(false);
                    playerActivo.transform.rotation = Quaternion.Euler(0, 0, 0);
                    oneTime = false;
                }
            }
        }
    }
    public void Guardando()
    {
        ArmaGuardada = true;
    }
    /// <summary>
    /// Jump for the active character, allowed only when it is grounded, not holding a weapon and on
    /// its turn, behind the same turn-system gate as walking.
    /// </summary>
    public void Salto()
    {
        if (preparado == true && scriptTurnos.corrutinaOn == false && scriptTurnos.noDisparo == true && scriptTurnos.players.Count > 0)
        {
            seleccionPlayer();
            if(playerActivo.GetComponent<DisparoPlayer>().OnGround == true && playerActivo.GetComponent<DisparoPlayer>().armaEnMano == false && playerActivo.GetComponent<DisparoPlayer>().turno == true)
            {
                seleccionPlayer();
                // Reads the quaternion's y component, which is 0 for the identity rotation and
                // nonzero for the 180-degree Y turn set when moving left, so this picks the facing
                // direction. With fuerzaSalto 35 the impulse is (26.25, 43.75) facing right or
                // (-26.25, 43.75) facing left.
                if (playerActivo.transform.rotation.y == 0)
                {
                    dir = new Vector2(Vector2.right.x * 0.75f, 1.25f);
                }
                else
                {
                    dir = new Vector2(Vector2.right.x * -0.75f, 1.25f);
                }
                scriptCam.target = playerActivo.transform;
                scriptCam.movimiento = true;
                playerActivo.GetComponent<DisparoPlayer>().ConexionSalto();
                // The force is applied half a second later by waitSalto. Meanwhile preparado stays
                // false for two seconds, so no second jump or walk can begin within that time.
                StartCoroutine(waitSalto());
                preparado = false;
                playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0);
                Invoke("Pausa", 2);
            }        
        }
    }
    public void Pausa()
    {
        preparado = true;
    }
    /// <summary>
    /// Applies the impulse to whichever character playerActivo holds when the delay ends. It then
    /// reselects and points the camera at the active character again.
    /// </summary>
    IEnumerator waitSalto()
    {
        yield return new WaitForSeconds(0.5f);
        playerActivo.GetComponent<Rigidbody2D>().AddForce(dir * fuerzaSalto, ForceMode2D.Impulse);
        seleccionPlayer();
        scriptCam.target = playerActivo.transform;
        scriptCam.movimiento = true;
    }

}
