/*
 * Shows a four-panel tutorial while the game is paused. Awake pauses the turn system, sets
 * timeScale to 0 and shows only the first panel. Each call to Next moves estado up by one and
 * shows panel estado-1. At 5 it resumes turns and time and hides the overlay. objetos needs at
 * least four entries, and an object tagged "turnos" must carry a SistemaTurnos.
 */
using System.Collections.Generic;
using UnityEngine;

public class Explicacion : MonoBehaviour {

    //referencias
    public List<GameObject> objetos;
    public SistemaTurnos scriptTurn;

    public int estado = 1;

	// Use this for initialization
	void Awake () {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptTurn.Pausa = true;
        // Time.timeScale stays 0, freezing time-scaled movement, until Next reaches state 5.
        Time.timeScale = 0;
        objetos[0].SetActive(true);
        objetos[1].SetActive(false);
        objetos[2].SetActive(false);
        objetos[3].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    //siguiente
    public void Next()
    {
        // estado starts at 1, so the first Next shows panel index 1. Calls past 5 match no case
        // and change nothing, though the overlay is already inactive by then.
        estado = estado +1;
       

        switch (estado)
        {
            case 2:
                objetos[0].SetActive(false);
                objetos[1].SetActive(true);
                objetos[2].SetActive(false);
                objetos[3].SetActive(false);
                break;
            case 3:
                objetos[0].SetActive(false);
                objetos[1].SetActive(false);
                objetos[2].SetActive(true);
                objetos[3].SetActive(false);
                break;
            case 4:
                objetos[0].SetActive(false);
                objetos[1].SetActive(false);
                objetos[2].SetActive(false);
                objetos[3].SetActive(true);
                break;
            case 5:
                // Sets procNormal before SetTurn, then unpauses and restores normal time;
                // deactivating this object last keeps the overlay from taking further clicks.
                scriptTurn.procNormal = true;
                scriptTurn.SetTurn();
                scriptTurn.Pausa = false;
                Time.timeScale = 1;
                this.gameObject.SetActive(false);
                break;
        }
       
    }
}
