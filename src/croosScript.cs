/*
 * caerayo either spawns the rayo prefab at this object's position or, with rayoOplayer set, spawns
 * a new player unit 15 units above it. That unit is added to the side whose turn it is, and the
 * camera follows it. In both cases, the unit currently holding the turn on the active side then
 * gets ParaScope.
 */
using UnityEngine;

public class croosScript : MonoBehaviour
{
    public bool rayoOplayer;
    public GameObject ParticulasNube;
    public GameObject sonidoAlegria;
    public GameObject rayo;
    public CamaraSeguimiento scriptCam;
    public GameObject playerPrefab;
    GameObject plyr;
    public SistemaTurnos scriptTurnos;

    private void Awake()
    {
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }

    public void caerayo()
    {
        if (!rayoOplayer)
        {
            Instantiate(rayo, transform.position, Quaternion.identity);
        }
        if (rayoOplayer)
        {
            // Because && binds tighter than ||, this reads as !Multijugador || turnPl, the exact
            // complement of the next check. So exactly one side's list is searched: players in
            // single player or on the player turn, enemigos otherwise.
            if (!scriptTurnos.Multijugador || scriptTurnos.Multijugador && scriptTurnos.turnPl)
            {
                for (int i = 0; i < scriptTurnos.players.Count; i++)
                {
                    if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                    {
                        // Re-enables the grenade and aim buttons only if some unit on the active
                        // side has turno set.
                        scriptTurnos.botonGranada.SetActive(true);
                        scriptTurnos.botonUp.SetActive(true);
                        scriptTurnos.botonDown.SetActive(true);
                    }
                }
            }

            if (scriptTurnos.Multijugador && !scriptTurnos.turnPl)
            {
                for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
                {
                    if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                    {
                        scriptTurnos.botonGranada.SetActive(true);
                        scriptTurnos.botonUp.SetActive(true);
                        scriptTurnos.botonDown.SetActive(true);
                    }
                }
            }

            Vector3 posicioninstanciada = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
            plyr = Instantiate(playerPrefab, posicioninstanciada, Quaternion.identity);
            (scriptTurnos.Multijugador && !scriptTurnos.turnPl ? scriptTurnos.enemigos : scriptTurnos.players).Add(plyr);
            Instantiate(sonidoAlegria, posicioninstanciada, Quaternion.identity);
            scriptCam.movimiento = true;
            scriptCam.target = plyr.GetComponent<Transform>();
        }

        if (!scriptTurnos.Multijugador || scriptTurnos.Multijugador && scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().ParaScope();
                }
            }
        }

        if (scriptTurnos.Multijugador && !scriptTurnos.turnPl)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().ParaScope();
                }
            }
        }

    }

}
