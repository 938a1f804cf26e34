/*
 * Switches a list of RotacionProyectiles scripts together: Start clears each activado flag, and
 * each ControlRot call sets all of them to the opposite of the shared state.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlRotacion : MonoBehaviour
{
	public List<RotacionProyectiles> scriptRot;
	/// <summary>
	/// Mirrors the last value written to every activado flag.
	/// </summary>
	bool rot;
    // Start is called before the first frame update
    void Start()
    {
    	for (int i = 0; i < scriptRot.Count; i++)
		{
			scriptRot[i].activado=false;
		}
    }

    public void ControlRot()
    {
    	if (rot == false)
    	{
    		for (int i = 0; i < scriptRot.Count; i++)
			{
				scriptRot[i].activado=true;
			}
			rot = true;
    	}
    	else 
    	{
    		for (int i = 0; i < scriptRot.Count; i++)
			{
				scriptRot[i].activado=false;
			}
			rot = false;
    	}
    }
}
