/*
 * At Start, sets the main camera's orthographic size for aspects from 1.6 to 1.7, using smaller
 * values when upgrademenu is set; other aspects keep the scene's size.
 */
using UnityEngine;


public class MultiResolution : MonoBehaviour {

    public bool upgrademenu;

	void Awake () {
       
    }
	void Start () {
        if (Camera.main.aspect <= 1.6666 && Camera.main.aspect >= 1.6)
        {
            Camera.main.orthographicSize = 10.8f;
        }
        // An aspect of exactly 1.6666 matches both ranges, so this later check wins.
        if (Camera.main.aspect <= 1.7 && Camera.main.aspect >= 1.6666)
        {
            Camera.main.orthographicSize = 10.5f;
        }
        if (upgrademenu)
        {

            if (Camera.main.aspect <= 1.6666 && Camera.main.aspect >= 1.6)
            {
                Camera.main.orthographicSize = 5.35f;
            }
            if (Camera.main.aspect <= 1.7 && Camera.main.aspect >= 1.6666)
            {
                Camera.main.orthographicSize = 5.22f;
            }
        }
    }
}
