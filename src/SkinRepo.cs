using UnityEngine;
using System.Collections.Generic;

public class SkinRepo : MonoBehaviour {
	
	public List<Material> listamateriales;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
