/*
 * Shows either the reward button or the active-reward marker, following the recompensa flag of the
 * saverecompensa component on the object tagged Respawn, and rechecks it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonVideo : MonoBehaviour
{
    public GameObject botonRecompensa;
    public GameObject recompensaActiva;

    public saverecompensa savemanager;

    void Awake()
    {
        // The lookup has to come before Comprobar, which reads savemanager.
        savemanager = GameObject.FindGameObjectWithTag("Respawn").GetComponent<saverecompensa>();
        Comprobar();
    }

    void Update()
    {
        Comprobar();
    }

    public void Comprobar()
    {
        if (savemanager.recompensa)
        {
            botonRecompensa.SetActive(false);
            recompensaActiva.SetActive(true);
        }
        else
        {
            botonRecompensa.SetActive(true);
            recompensaActiva.SetActive(false);
        }
    }
}
