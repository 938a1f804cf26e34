/*
 * Intro sequence that ends in the privacy prompt or the first menu. Awake stops the audio, enables
 * the animator after 1 second and checks consent after 4 seconds. If saveSc.ppv is nonzero,
 * FirstMenu loads at once. Otherwise the popup shows while the animator stops and the four images
 * hide. Evento1 and Evento2 are animation events that play the two sounds. GoNextAcepted records
 * acceptance and continues.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WelteNia : MonoBehaviour {

    public savePoliticy saveSc;

    public GameObject Imagen1;
    public GameObject Imagen2;
    public GameObject Imagen3;
    public GameObject Imagen4;

    //parte ppv
    public GameObject popUPPPV;

    public Animator anim;
    public AudioSource audio;
    public AudioClip sound1, sound2;
    // Use this for initialization
    void Awake () {
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
        audio.Stop();
        // Both timers start in Awake: the animation begins at 1 second and the consent check runs
        // at 4 seconds.
        Invoke("ActivarAnimator", 1);

        Invoke("EntrarEnEscenca",4f);
    }

    public void ActivarAnimator()
    {
        anim.enabled = true;
    }

    public void Evento1(int i)
    {
        if(i == 1)
        {
            audio.clip = sound1;
            audio.Play();
        }
    }

    public void Evento2(int j)
    {
        if(j == 1)
        {
            audio.clip = sound2;
            audio.Play();
        }
    }

    public void EntrarEnEscenca()
    {
        // ppv is either zero or not, so exactly one of these two branches runs.
        if(saveSc.ppv != 0)
        {
            GoNextScene();
        }
        if(saveSc.ppv == 0)
        {
            popUPPPV.SetActive(true);
            // Turning off the animator freezes the intro so it can't re-show the images behind the
            // popup.
            anim.enabled = false;
            Imagen1.SetActive(false);
            Imagen2.SetActive(false);
            Imagen3.SetActive(false);
            Imagen4.SetActive(false);
        }
    }

    public void GoNextScene()
    {
        SceneManager.LoadScene("FirstMenu");
    }

    public void GoNextAcepted()
    {
        // ppv is set to 1 before Guardar, so that value is what gets saved; a later
        // EntrarEnEscenca that reads 1 skips the popup.
        saveSc.ppv = 1;
        saveSc.Guardar();
        SceneManager.LoadScene("FirstMenu");
    }

    public void LinkPolitica()
    {
      // Opens the privacy policy page so the user can read it before accepting.
      Application.OpenURL("https://sites.google.com/view/examplestudio-privacy");
    }


}
