using UnityEngine;

public class Idiomas : MonoBehaviour {

    //referencias
    private SAveManager savemanager;

    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    //cambio del idioma en tiempo real

    public void SelectEspain()
    {
        savemanager.idioma = 1;
        savemanager.Guardar();
       

    }

    public void SelectInglish()
    {
        savemanager.idioma = 0;
        savemanager.Guardar();
   
    }
}
