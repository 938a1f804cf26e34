/*
 * Activates every object in the enemies array when the scene starts, after fetching the save
 * manager in Awake.
 */
using UnityEngine;

public class ArraySegunda : MonoBehaviour
{
    public GameObject[] enemies;
    SAveManager save;

    void Awake()
    {
        save = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        
    }

    void Start()
    {
        
        foreach (GameObject en in enemies)
        {
            en.SetActive(true);
        }

    }
}
