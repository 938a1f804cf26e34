/*
 * Toggles a help panel on each AbrirPanel call, tracking whether it is shown in cerrado.
 */
using UnityEngine;

public class AyudaUpgrade : MonoBehaviour
{
    public GameObject ayudaPanel;
    /// <summary>
    /// Starts true to match Start hiding the panel.
    /// </summary>
    private bool cerrado = true;
    // Start is called before the first frame update
    void Start()
    {
        ayudaPanel.SetActive(false);
    }

    public void AbrirPanel()
    {
        if(cerrado == true)
        {
        ayudaPanel.SetActive(true);
        cerrado = false;
        }
        else
        {
            ayudaPanel.SetActive(false);
            cerrado = true;
        }
    
     
    }
}
