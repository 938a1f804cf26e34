/*
 * Applies the saved music setting when the scene starts. With esGameObject false it plays or stops
 * this object's AudioSource according to musicaactiva; with esGameObject true it deactivates the
 * whole object when music is off.
 */
using UnityEngine;

public class MusicaOnOff : MonoBehaviour
{
    private AudioSource audio;
    private SAveManager savemanager;
    public bool esGameObject = false;
    private void Awake()
    {
        audio = GetComponent<AudioSource>();
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
    }
    private void Start()
    {
        if(esGameObject == false)
        {
            if (savemanager.musicaactiva == true)
            {
                audio.Play();
            }
            else
            {
                audio.Stop();
            }
        }
        else if(savemanager.musicaactiva == false)
        {
            gameObject.SetActive(false);
        }
    }
}
