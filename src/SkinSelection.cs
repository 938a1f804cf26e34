/*
 * Skin button that applies its skin to whichever object is in front of the carousel and saves the
 * choice.
 */
using UnityEngine;

public class SkinSelection : MonoBehaviour {

	public SkinMov scriptSkin;
	public SkinRepo skinrepo;
	public int numeroskin;
	private SAveManager savemanager;

	public GameObject objCerdo1;
	public GameObject objCerdo2;
	public GameObject objCerdo3;
	public GameObject objCerdo4;


	/// <summary>
	/// Lookups run in Awake so savemanager is set before Start reads it; a missing tag makes
	/// GetComponent throw.
	/// </summary>
	void Awake () {
		skinrepo = GameObject.FindGameObjectWithTag ("skinRepository").GetComponent<SkinRepo>();
		savemanager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SAveManager>();
	}


	void Start () {
		// Skin 0 is always offered; any other skin hides its button while its _skinarray entry is
		// 0.
		if (numeroskin != 0 && savemanager._skinarray[numeroskin] == 0) 
		{
			gameObject.SetActive (false);	
		}
	}

	public void CambioSkin()
	{
		switch (scriptSkin.cerdoEnPantalla)
		{
			case 1:
			// numeroskin is both the listamateriales index and the saved value; each change is
			// saved at once.
			objCerdo1.GetComponent<Renderer>().sharedMaterial = skinrepo.listamateriales[numeroskin];
			savemanager.skin1 = numeroskin;
			savemanager.Guardar();
				break;
			case 2:
				objCerdo2.GetComponent<Renderer>().sharedMaterial = skinrepo.listamateriales[numeroskin];
				savemanager.skin2 = numeroskin;
				savemanager.Guardar();
				break;
			case 3:
				objCerdo3.GetComponent<Renderer>().sharedMaterial = skinrepo.listamateriales[numeroskin];
				savemanager.skin3 = numeroskin;
				savemanager.Guardar();
				break;
			case 4:
				objCerdo4.GetComponent<Renderer>().sharedMaterial = skinrepo.listamateriales[numeroskin];
				savemanager.skin4 = numeroskin;
				savemanager.Guardar();
				break;
		}
	}
}
