/*
 * Shows four objects on a carousel of four slots and lights the one in front. Each object holds a
 * slot index into positions; MoverIZquierda and MoverDErecha rotate all four indices together and
 * call Movemos to raise per-object move flags. Update eases each flagged object toward its slot
 * until within 0.1 units. cerdoEnPantalla tracks the object in slot 0 and picks the single active
 * light, reapplied every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinMov : MonoBehaviour {

	public List<Transform> positions;

	/// <summary>
	/// Slot indices start as 0, 1, 2, 3, so the objects hold distinct slots; positions needs at
	/// least four entries.
	/// </summary>
	private int poscerdo1;
	private int poscerdo2 = 1;
	private int poscerdo3 = 2;
	private int poscerdo4 = 3;

	public GameObject cerdo1;
	public GameObject cerdo2;
	public GameObject cerdo3;
	public GameObject cerdo4;

	public GameObject ligth1;
	public GameObject ligth2;
	public GameObject ligth3;
	public GameObject ligth4;



	public float velocidadMov = 2f;

	private bool mov1;
	private bool mov2;
	private bool mov3;
	private bool mov4;

	// 1 2 3 4
	public int cerdoEnPantalla = 1;

	void Start () {
		ligth1.SetActive (true);
		ligth2.SetActive (false);
		ligth3.SetActive (false);
		ligth4.SetActive (false);

	}
	

	void Update () {
		MovimientoActivado ();
	}

	public void MoverIZquierda()
	{
		// Decrementing with wrap from 0 to 3 shifts every object one slot down: from the start,
		// cerdo1 goes 0 to 3 and cerdo2 goes 1 to 0, so cerdoEnPantalla steps 1 to 2.
		poscerdo1--;
		if (poscerdo1 < 0)
		{ poscerdo1 = 3; }
		poscerdo2--;
		if (poscerdo2 < 0)
		{ poscerdo2 = 3; }
		poscerdo3--;
		if (poscerdo3 < 0)
		{ poscerdo3 = 3; }
		poscerdo4--;
		if (poscerdo4 < 0)
		{ poscerdo4 = 3; }
		Movemos ();
		cerdoEnPantalla = cerdoEnPantalla + 1;
		if (cerdoEnPantalla > 4)
		{ cerdoEnPantalla = 1; }
	}

	public void MoverDErecha()
	{
		poscerdo1++;
		if (poscerdo1 > 3)
		{ poscerdo1 = 0; }
		poscerdo2++;
		if (poscerdo2 > 3)
		{ poscerdo2 = 0; }
		poscerdo3++;
		if (poscerdo3 > 3)
		{ poscerdo3 = 0; }
		poscerdo4++;
		if (poscerdo4 > 3)
		{ poscerdo4 = 0; }
		Movemos ();

		// Mirror of the left move: from the start, cerdo4 wraps 3 to 0 and cerdoEnPantalla wraps 0
		// to 4.
		cerdoEnPantalla = cerdoEnPantalla - 1;
		if (cerdoEnPantalla < 1)
		{ cerdoEnPantalla = 4; }
	}

	public void Movemos()
	{
		mov1 = true;
		mov2 = true;
		mov3 = true;
		mov4 = true;
	}

	public void MovimientoActivado()
	{
		//LERP
		if (mov1==true)
		{
			// Lerp covers a fraction velocidadMov * deltaTime of the remaining gap per frame, so
			// motion slows near the slot; at 2 and 60 fps that is about 3%. The flag clears once
			// within 0.1.
			if (Vector3.Distance(cerdo1.GetComponent<Transform>().position, positions[poscerdo1].position) > 0.1f)
			{cerdo1.GetComponent<Transform>().position = Vector3.Lerp(cerdo1.GetComponent<Transform>().position, positions[poscerdo1].position,velocidadMov * Time.deltaTime);}
			else
			{mov1=false;}
		}
		if (mov2==true)
		{
			if (Vector3.Distance(cerdo2.GetComponent<Transform>().position, positions[poscerdo2].position) > 0.1f)
			{cerdo2.GetComponent<Transform>().position = Vector3.Lerp(cerdo2.GetComponent<Transform>().position, positions[poscerdo2].position,velocidadMov * Time.deltaTime);}
			else
			{mov2=false;}
		}
		if (mov3==true)
		{
			if (Vector3.Distance(cerdo3.GetComponent<Transform>().position, positions[poscerdo3].position) > 0.1f)
			{cerdo3.GetComponent<Transform>().position = Vector3.Lerp(cerdo3.GetComponent<Transform>().position, positions[poscerdo3].position,velocidadMov * Time.deltaTime);}
			else
			{mov3=false;}
		}
		if (mov4==true)
		{
			if (Vector3.Distance(cerdo4.GetComponent<Transform>().position, positions[poscerdo4].position) > 0.1f)
			{cerdo4.GetComponent<Transform>().position = Vector3.Lerp(cerdo4.GetComponent<Transform>().position, positions[poscerdo4].position,velocidadMov * Time.deltaTime);}
			else
			{mov4=false;}
		}

		//Luces
		switch (cerdoEnPantalla)
		{ 	case 1:
			ligth1.SetActive (true);
			ligth2.SetActive (false);
			ligth3.SetActive (false);
			ligth4.SetActive (false);
			break;
			case 2:
				ligth1.SetActive (false);
				ligth2.SetActive (true);
				ligth3.SetActive (false);
				ligth4.SetActive (false);
				break;
			case 3:
			ligth1.SetActive (false);
			ligth2.SetActive (false);
			ligth3.SetActive (true);
			ligth4.SetActive (false);
				break;
			case 4:
			ligth1.SetActive (false);
			ligth2.SetActive (false);
			ligth3.SetActive (false);
			ligth4.SetActive (true);
			break;
		}
	}
}
