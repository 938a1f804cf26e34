/*
 * Displays the saved medal count once at Start; later changes are not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMedals : MonoBehaviour {

	public Text medalCount;
	private SAveManager savemanager;
	void Start () {
		savemanager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SAveManager>();
		medalCount.text = savemanager.medals.ToString();
	}
	

}
