/*
 * Grows the object in prefabAngel from scale 0.2 while floating it upward, faster once it passes
 * 0.6, and destroys it after six seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Angel : MonoBehaviour
{
    public GameObject prefabAngel;
    public float vel = 1;

    void Awake()
    {
        prefabAngel.GetComponent<Transform>().localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Invoke("Destruir", 6f);
    }

    void Update()
    {
        if (prefabAngel.GetComponent<Transform>().localScale.x < 1.2f)
        {
            // Adds 0.1 per axis each frame, not scaled by time, so about ten frames take it from
            // 0.2 to 1.2.
            prefabAngel.GetComponent<Transform>().localScale = new Vector3(prefabAngel.GetComponent<Transform>().localScale.x + 0.1f, prefabAngel.GetComponent<Transform>().localScale.y + 0.1f, prefabAngel.GetComponent<Transform>().localScale.z + 0.1f);
        }

        if (prefabAngel.GetComponent<Transform>().localScale.x > 0.6f)
        {
            // Past 0.6 it rises 3.5 times faster than vel alone.
            prefabAngel.GetComponent<Transform>().Translate(Vector3.up * Time.deltaTime * vel * 3.5f);
        }
        else
        {
            prefabAngel.GetComponent<Transform>().Translate(Vector3.up * Time.deltaTime * vel);
        }
    }

    public void Destruir()
    {
        Destroy(prefabAngel);
    }
}
