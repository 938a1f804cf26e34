/*
 * Shows either a level's gift objects or their substitutes, depending on saved progress. Awake
 * hides both lists, and Activamos, run 0.1 seconds after Start, shows the gifts when numeroFase is
 * at least currentlevel and the substitutes otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegalosPuntuales : MonoBehaviour
{
    public List<GameObject> regalos;
    public List<GameObject> sustitutos;

    public int numeroFase;
    private SAveManager savemanager;
    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();

        for(int i = 0; i < regalos.Count; i++)
        {
            regalos[i].SetActive(false);
        }
        for (int i = 0; i < sustitutos.Count; i++)
        {
            sustitutos[i].SetActive(false);
        }
    }
    private void Start()
    {
        Invoke("Activamos", 0.1f);
    }
    public void Activamos()
    {
        // With currentlevel 3, a numeroFase of 3 or 5 shows the gifts, while 2 shows the
        // substitutes.
        if(numeroFase >= savemanager.currentlevel)
        {
            for (int i = 0; i < regalos.Count; i++)
            {
                regalos[i].SetActive(true);
            }
            for (int i = 0; i < sustitutos.Count; i++)
            {
                sustitutos[i].SetActive(false);
            }
        }
        else 
        {

            for (int i = 0; i < regalos.Count; i++)
            {
                regalos[i].SetActive(false);
            }
            for (int i = 0; i < sustitutos.Count; i++)
            {
                sustitutos[i].SetActive(true);
            }
        }
    }
}
