/*
 * Level select. Start colours the unlocked buttons and renames and labels every child button 1, 2,
 * 3 in hierarchy order. Only the first currentlevel buttons get a click listener. A click reads
 * the pressed button's name as the level number, plays a sound and starts the camera animation.
 * 0.65 seconds later it shows the loading canvas and loads the scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MisionControl : MonoBehaviour {
    public CamMove camara;
    //referencias
    private SAveManager savemanager;
    public int stagenum;
    public GameObject canvasLoading;
    public AudioSource audio;
    public AudioClip aceleracion;

    private void Start()
    {
        audio = GetComponent<AudioSource>();
        audio.Stop();
        canvasLoading.SetActive(false);
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        // Colouring runs before the renaming loop, and both walk the same GetComponentsInChildren
        // order, so colour and label line up.
        ColorearBoton();
        Button[] ar = GetComponentsInChildren<Button>();
        for (int i = 0; i < ar.Length; i++)
        {
            // The third button (i = 2) is named and labelled "3", and it is clickable only when 2
            // < currentlevel: currentlevel 3 unlocks buttons 1 to 3.
            int i2 =  i +1;
            ar[i].name = "" + i2;
            
            Text txt = ar[i].GetComponentInChildren<Text>();
            txt.text = "" + i2;
            
            if (i < savemanager.currentlevel)
            {
                ar[i].onClick.AddListener(cargaescena);
            }
            

        }


    }
    
    public void cargaescena()
    {
        audio.clip = aceleracion;
        audio.Play();
        GameObject temp = EventSystem.current.currentSelectedGameObject;
        // This works because Start set each button's name to its number; int.Parse reads that name
        // back.
        stagenum = int.Parse(temp.name);
        camara.animamosCamara = true;
        Debug.Log("" + stagenum);

        // The delay lets the camera animation and sound play before the scene load.
        Invoke("AbrirTrasAnimacion", 0.65f);
    }

    public void AbrirTrasAnimacion()
    {
        // The build index is the level number plus one: button "3" loads build index 4.
        stagenum = stagenum + 1;
       
        
        canvasLoading.SetActive(true);
        Debug.Log("" + stagenum);
        SceneManager.LoadScene(stagenum);
    }


    public void ColorearBoton()
    {
        Button[] ar = GetComponentsInChildren<Button>();
        for (int i = 0; i < savemanager.currentlevel; i++)
        {
            // Saved colours 0–4 each tint the button; any other value leaves it untinted.
            switch (savemanager.color)
            {
                case 0:
                    ar[i].image.color = new Color32(236, 102, 102, 255);
                    break;
                case 1:
                    ar[i].image.color = new Color32(47, 109, 255, 255);
                    break;
                case 2:
                    ar[i].image.color = new Color32(111, 199, 112, 255);
                    break;
                case 3:
                    ar[i].image.color = new Color32(171, 182, 195, 255);
                    break;
                case 4:
                    ar[i].image.color = new Color32(255, 222, 14, 255);
                    break;
            }
            
        }
    }



}
