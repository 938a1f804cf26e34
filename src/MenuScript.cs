/*
 * Button handlers for the main menu. They load scenes by name, delay the upgrade and skin menus
 * for a short transition, open external pages and quit. multi is rolled once in Start and picks
 * which of six multiplayer scenes AbrirMultijugador opens. Most scene loads first turn on the
 * Loading object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public GameObject Loading;
    public Animator anim;
    public AudioSource audio;
    public GameObject seleccionColor;
    private int multi;

    void Awake()
    {
     
    }

    void Start()
    {
        Loading.SetActive(false);
        // The int Random.Range excludes 6, giving 0 to 5, one per case below. It is rolled once
        // per menu load, so repeated presses open the same scene.
        multi = UnityEngine.Random.Range(0, 6);
    }
    public void campaign()
    {
        Loading.SetActive(true);
        
        SceneManager.LoadScene("MenuCampaña");
    }

    public void GoToFacebook()
    {
        SceneManager.LoadScene("FacebookScene");
    }

    public void AboutDev()
    {
        SceneManager.LoadScene("DeveloperScene");
    }

    public void CambiartoUpgrade()
    {
        // Enables the animator and plays the sound, then loads the scene 1.5 seconds later by
        // method name, so the transition can show first. CambiarToSkin follows the same steps.
        anim.enabled = true;
        audio.Play();
        seleccionColor.SetActive(false);
        Invoke("upgrademenu",1.5f);

    }

    public void CambiarToSkin()
    {
        anim.enabled = true;
        audio.Play();
        seleccionColor.SetActive(false);
        Invoke("skinmenu", 1.5f);

    }

    public void misions()
    {
        Loading.SetActive(true);
  
        // Loads the same scene as campaign.
        SceneManager.LoadScene("MenuCampaña");
    }
    public void skinmenu()
    {
        Loading.SetActive(true);
     
        SceneManager.LoadScene("SkinMenu");
    }

    public void upgrademenu()
    {
        Loading.SetActive(true);
      
        SceneManager.LoadScene("UpgradeMenu");
    }
    public void tutorial()
    {

        Loading.SetActive(true);
 
        SceneManager.LoadScene("Tutorial");
    }
    public void AbrirMultijugador()
    {
        // Each case shows Loading, then loads the scene whose name carries that number; the first
        // case loads the name with no suffix.
        switch (multi)
        {

            case 0:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador");
                break;
            case 1:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador1");
                break;
            case 2:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador2");
                break;
            case 3:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador3");
                break;
            case 4:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador4");
                break;
            case 5:
                Loading.SetActive(true);
                SceneManager.LoadScene("EscenaMultijugador5");
                break;

        }
    }

    public void AbrirFirstMenu()
    {
        SceneManager.LoadScene("FirstMenu");
    }
	public void CerrarJuego()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    public void ValoraEsteJuego()
    {
        // The market: scheme is handled by the Android store app, not a browser.
        Application.OpenURL("market://details?id=YOUR_APP_PACKAGE_ID");
    }

    //paginas externas
    public void OpenFacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }
    //paginas de instagram y twitter
    public void InstagramOpenning()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }
    public void TwitterOpenning()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
    //youtube
    public void YoutubeOpenning()
    {
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
    }
    //telegram
    public void TelegramOppening()
    {
        Application.OpenURL("https://t.me/PigsInWar");
    }
    //google plus
    public void GooglePlusOppening()
    {

    }

}
