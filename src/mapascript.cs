/*
 * At Start, tints the map points for cleared levels in the saved colour. Progress and colour are
 * read from the SAveManager on the object tagged GameController.
 */
using UnityEngine;

public class MapaScript : MonoBehaviour {
    SAveManager savemanager;
	// Use this for initialization
	void Start () {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        Colorear();
	}
	
	public void Colorear () {
        SpriteRenderer[] puntos = GetComponentsInChildren<SpriteRenderer>();
        // Points are taken in hierarchy order: currentlevel 5 colours the first 4, and
        // currentlevel 56 is raised to 56 so all 56 are coloured.
        int ps = savemanager.currentlevel - 1;
        if (savemanager.currentlevel == 56)
        {
            ps = 56;
        }
        for (int i = 0; i < ps; i++)
        {
            // A colour index outside 0 to 4 leaves the points unchanged.
            switch (savemanager.color)
            {
                case 0:
                    puntos[i].color = new Color32(236, 102, 102, 255);
                    break;
                case 1:
                    puntos[i].color = new Color32(47, 109, 255, 255);
                    break;
                case 2:
                    puntos[i].color = new Color32(111, 199, 112, 255);
                    break;
                case 3:
                    puntos[i].color = new Color32(171, 182, 195, 255);
                    break;
                case 4:
                    puntos[i].color = new Color32(255, 222, 14, 255);
                    break;
            }
        }
    }
}
