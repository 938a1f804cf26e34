/*
 * A poison dart: when it hits a pig, it sets that pig's envenenado flag, calls the turn manager's
 * FuncionCorrutina and removes itself; a dart that has hit no pig within six seconds makes the
 * same call and removal through End.
 */
using UnityEngine;



public class DardoVeneno : MonoBehaviour
{
    public SistemaTurnos scriptTurn;
    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();

        Invoke("End", 6f);
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().envenenado = true;
            scriptTurn.FuncionCorrutina();
            Destroy(gameObject);
        }
        if (!scriptTurn.Multijugador)
        {
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<Enemigo>().envenenado = true;
                scriptTurn.FuncionCorrutina();
                Destroy(gameObject);
            }
        }
        else
        {
            // In a multiplayer match the Enemy-tagged pigs carry DisparoPlayer rather than
            // Enemigo, so the poison flag is set on that script.
            if (coll.gameObject.tag == "Enemy")
            {
                coll.gameObject.GetComponent<DisparoPlayer>().envenenado = true;
                scriptTurn.FuncionCorrutina();
                Destroy(gameObject);
            }
        }
    }

    public void End()
    {
        scriptTurn.FuncionCorrutina();
        Destroy(gameObject);
    }
}
