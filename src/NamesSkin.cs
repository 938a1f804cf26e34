/*
 * Writes a saved player name into a UI Text at start, choosing it by playernum.
 */
using UnityEngine;
using UnityEngine.UI;

public class NamesSkin : MonoBehaviour
{
    private SAveManager savemanager;

    public int playernum;

    public Text nametext;
    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        
    }
    void Start()
    {
        NombresCorrectos();
    }
    public void NombresCorrectos()
    {
        // The mapping is 1 to name1, 2 to name4, 3 to name2 and 4 to name3; any other number
        // leaves the text unchanged.
        switch (playernum)
        {
            case 1:
                nametext.text = savemanager.name1;
                break;
            case 2:
                nametext.text = savemanager.name4;
                break;
            case 3:
                nametext.text = savemanager.name2;
                break;
            case 4:
                nametext.text = savemanager.name3;
                break;
        }
    }
}
