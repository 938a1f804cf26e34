/*
 * Hides this object's sprite on Awake and shows it again 1.5 seconds later through Invoke.
 */
using UnityEngine;

public class EfStars : MonoBehaviour
{
    public SpriteRenderer start;

    private void Awake()
    {
        start = GetComponent<SpriteRenderer>();
        start.enabled = false;
        Invoke("Encender", 1.5f);
    }

    public void Encender()
    {
        start.enabled = true;
    }
}
