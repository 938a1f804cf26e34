/*
 * Shows the sprite for the saved language: 0 gives the English sprite, 1 the Spanish one, and any
 * other value keeps the Image's current sprite. savemanager and image are fetched in Awake so
 * Start can use them. The choice is made only once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageIdioma : MonoBehaviour {

    //referencias
    public SAveManager savemanager;
    private Image image;

    //imagenes
    public Sprite ingles;
    public Sprite espanol;

    //refernecias
    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        image = GetComponent<Image>();
    }

    // Use this for initialization
    void Start () {
	
        if(savemanager.idioma == 0)
        {
            image.sprite = ingles;
        }
        if(savemanager.idioma == 1)
        {
            image.sprite = espanol;
        }
	}
}
