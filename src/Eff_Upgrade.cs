/*
 * Deactivates every object in lista when the component starts, then reactivates them all after
 * time seconds through Invoke.
 */
using System.Collections.Generic;
using UnityEngine;

public class Eff_Upgrade : MonoBehaviour
{
    public List<GameObject> lista;
    /// <summary>
    /// Delay in seconds between the deactivation in Start and the Activacion call.
    /// </summary>
    public float time=2f;

    private void Start()
    {
        Desactivacion();
        Invoke("Activacion", time);
    }

    public void Desactivacion()
    {
        for(int i = 0; i < lista.Count; i++)
        {
            lista[i].SetActive(false);
        }
    }

    public void Activacion()
    {
        for (int i = 0; i < lista.Count; i++)
        {
            lista[i].SetActive(true);
        }
    }
}
