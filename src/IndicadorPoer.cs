using UnityEngine;
using UnityEngine.UI;

public class IndicadorPoer : MonoBehaviour {

    public Image Marcador;
    public float power;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        Marcador.fillAmount = power;

    }
}
