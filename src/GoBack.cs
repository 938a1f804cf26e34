/*
 * Button handlers that return to the scene named FirstMenu or open one of three external profile
 * pages with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GoBack : MonoBehaviour {
    public void GoToFirstMenu()
    {
        SceneManager.LoadScene("FirstMenu");
    }
    public void RT_Instagram()
    {
        Application.OpenURL("https://www.instagram.com/example.artist/");
    }
    public void PR_web()
    {
        Application.OpenURL("http://music-partner.example/");
    }
    public void DT_Instagram()
    {
        Application.OpenURL("https://www.instagram.com/example.developer/");   
    }
}
