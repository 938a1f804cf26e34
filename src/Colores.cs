/*
 * Handles a colour selection panel. OpenColours toggles the panel. Each colour button stores its
 * index in the save manager, saves, recolours the map and the mission button, and then closes the
 * panel.
 */
using UnityEngine;

public class Colores : MonoBehaviour
{
    public GameObject panelColor;
    public SAveManager savemanager;
    public MapaScript mapa;
    public MisionControl misioncontrol;
    /// <summary>
    /// Panel state for OpenColours, where 0 is closed and 1 is open. Colour methods reset it to 0
    /// so the next toggle opens the panel.
    /// </summary>
    private int act;

    void Start()
    {
        // The save manager is found on the object tagged GameController.
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        panelColor.SetActive(false);
    }

    void Update()
    {
       
    }

    public void OpenColours()
    {
        if (act == 0)
        {
            panelColor.SetActive(true);
            act = 1;
        }
        else
        {
            panelColor.SetActive(false);
            act = 0;
        }
        
    }

    public void Rojo()
    {
        // Each colour method writes its own index: Rojo 0, Azul 1, Verde 2, Negro 3, Amarillo 4.
        savemanager.color = 0;
        savemanager.Guardar();
        mapa.Colorear();
        misioncontrol.ColorearBoton();
        panelColor.SetActive(false);
        act = 0;
    }

    public void Azul()
    {
        savemanager.color = 1;
        savemanager.Guardar();
        mapa.Colorear();
        misioncontrol.ColorearBoton();
        panelColor.SetActive(false);
        act = 0;
    }

    public void Verde()
    {
        savemanager.color = 2;
        savemanager.Guardar();
        mapa.Colorear();
        misioncontrol.ColorearBoton();
        panelColor.SetActive(false);
        act = 0;
    }

    public void Negro()
    {
        savemanager.color = 3;
        savemanager.Guardar();
        mapa.Colorear();
        misioncontrol.ColorearBoton();
        panelColor.SetActive(false);
        act = 0;
    }

    public void Amarillo()
    {
        savemanager.color = 4;
        savemanager.Guardar();
        mapa.Colorear();
        misioncontrol.ColorearBoton();
        panelColor.SetActive(false);
        act = 0;
    }

}
