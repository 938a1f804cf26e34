using UnityEngine;

public class LookAtCamara : MonoBehaviour {

    public Transform camara;

    // Use this for initialization
    void Awake () {
        camara = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();

    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(camara);
	}
}
