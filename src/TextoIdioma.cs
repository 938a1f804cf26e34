/*
 * Sets a Text to ingles when idioma is 0 or espanol when it is 1, leaving it unchanged otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextoIdioma : MonoBehaviour {

	public SAveManager savemanager;
	private Text texto;
	public string ingles;
	public string espanol;


	void Awake () {
		savemanager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SAveManager>();
		texto = gameObject.GetComponent<Text> ();
	}

	void Start () {
		if (savemanager.idioma == 0)
		{ texto.text = ingles; }
		if (savemanager.idioma == 1)
		{ texto.text = espanol; } 
	}


	/// <summary>
	/// Refetches both references, so it can reapply the current idioma without relying on Awake
	/// having run.
	/// </summary>
	public void CambiarRapido()
	{
		savemanager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SAveManager>();
		texto = gameObject.GetComponent<Text> ();
		if (savemanager.idioma == 0)
		{ texto.text = ingles; }
		if (savemanager.idioma == 1)
		{ texto.text = espanol; } 
	}
}
