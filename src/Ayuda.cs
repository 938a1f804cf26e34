/*
 * Drives a help menu with one panel per topic and shows at most one topic at a time. Every topic
 * handler first calls DesactivarTodo and then activates its own panel. Opening or closing the menu
 * also clears all topics, so a panel never stays visible from an earlier choice.
 */
using UnityEngine;


public class Ayuda : MonoBehaviour
{
    public GameObject MenuAyuda;
    public GameObject Bellota;
    public GameObject Granada;
    public GameObject Precision;
    public GameObject Veneno;
    public GameObject Misil;
    public GameObject RadioMisil;
    public GameObject Multiple;
    public GameObject Rayo;
    public GameObject Curativa;
    public GameObject Refuerzos;
    public GameObject GranadaExplosiva;
    public GameObject Napal;
    public GameObject Sedante;
    public GameObject Prismaticos;
    public GameObject Crono;
    public GameObject Minas;
    
    void Start()
    {
        DesactivarTodo();
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Hides all sixteen topic panels but leaves MenuAyuda itself alone; each field must be
    /// assigned or SetActive throws a null reference.
    /// </summary>
    public void DesactivarTodo()
    {
        Bellota.SetActive(false);
        Granada.SetActive(false);
        Precision.SetActive(false);
        Veneno.SetActive(false);
        Misil.SetActive(false);
        RadioMisil.SetActive(false);
        Multiple.SetActive(false);
        Rayo.SetActive(false);
        Curativa.SetActive(false);
        Refuerzos.SetActive(false);
        GranadaExplosiva.SetActive(false);
        Napal.SetActive(false);
        Sedante.SetActive(false);
        Prismaticos.SetActive(false);
        Crono.SetActive(false);
        Minas.SetActive(false);
    }

    /// <summary>
    /// Clears topics after showing the menu, so it always opens with no panel selected.
    /// </summary>
    public void AbrirAyuda()
    {
        MenuAyuda.SetActive(true);
        DesactivarTodo();
    }

    /// <summary>
    /// Clears topics before hiding the menu, so the next AbrirAyuda also starts empty.
    /// </summary>
    public void CerrarAyuda()
    {
        DesactivarTodo();
        MenuAyuda.SetActive(false);
    }

    /// <summary>
    /// Topic handlers share one pattern: hide everything, then show one panel. A new topic needs a
    /// field, a line in DesactivarTodo and a handler like this one.
    /// </summary>
    public void Bellotabot()
    {
        DesactivarTodo();
        Bellota.SetActive(true);
    }
    public void Granadabot()
    {
        DesactivarTodo();
        Granada.SetActive(true);
    }
    public void Precisionbot()
    {
        DesactivarTodo();
        Precision.SetActive(true);
    }
    public void Venenobot()
    {
        DesactivarTodo();
        Veneno.SetActive(true);
    }
    public void Misilbot()
    {
        DesactivarTodo();
        Misil.SetActive(true);
    }
    public void Radiomisilbot()
    {
        DesactivarTodo();
        RadioMisil.SetActive(true);
    }
    public void Multiplebot()
    {
        DesactivarTodo();
        Multiple.SetActive(true);
    }
    public void Rayobot()
    {
        DesactivarTodo();
        Rayo.SetActive(true);
    }
    public void Curativabot()
    {
        DesactivarTodo();
        Curativa.SetActive(true);
    }
    public void Refuerzosbot()
    {
        DesactivarTodo();
        Refuerzos.SetActive(true);
    }
    public void GExplbot()
    {
        DesactivarTodo();
        GranadaExplosiva.SetActive(true);
    }
    public void Napalbot()
    {
        DesactivarTodo();
        Napal.SetActive(true);
    }
    public void Sedantebot()
    {
        DesactivarTodo();
        Sedante.SetActive(true);
    }
    public void Prismatbot()
    {
        DesactivarTodo();
        Prismaticos.SetActive(true);
    }
    public void Cronobot()
    {
        DesactivarTodo();
        Crono.SetActive(true);
    }
    public void Minasbot()
    {
        DesactivarTodo();
        Minas.SetActive(true);
    }
}
