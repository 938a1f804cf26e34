/*
 * Shows the reward object when the saved recompensa flag is set, then clears the flag and saves
 * two seconds later, so scenes started after that no longer show it. Otherwise the object is
 * hidden.
 */
using UnityEngine;
public class Recompensas : MonoBehaviour
{
    private saverecompensa savemanager;

    public GameObject rewardObj;
    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("Respawn").GetComponent<saverecompensa>();
    }
    // Start is called before the first frame update
    void Start()
    {
        if (savemanager.recompensa == true)
        {
            rewardObj.SetActive(true);
            Invoke("VolverAfalse", 2);
        }    
        else 
        {
            rewardObj.SetActive(false);
        }
    }
    public void VolverAfalse()
    {
        savemanager.recompensa = false;
        savemanager.Guardar();
    }

}
