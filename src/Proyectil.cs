/*
 * Makes a projectile explode when the button tagged "botongranada" is pressed, spawning sparks and
 * shrapnel at its position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Proyectil : MonoBehaviour {
    public bool sanacion;
    public GameObject chispas, metralla,botonObj;
    public Button boton;

    void Awake()
    {
        botonObj = GameObject.FindWithTag("botongranada");
        boton = botonObj.GetComponent<Button>();
        boton.onClick.AddListener(Explotar);
    }

    public void Explotar()
    {
        Instantiate(chispas, transform.position, Quaternion.identity);
        Instantiate(metralla, transform.position, Quaternion.identity);
        botonObj.SetActive(false);
        Destroy(gameObject);
    }

    /// <summary>
    /// Unsubscribes so the shared button stops calling Explotar on a destroyed projectile.
    /// </summary>
    void OnDestroy()
    {
        boton.onClick.RemoveListener(Explotar);
    }
}
