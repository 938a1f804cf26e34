/*
 * Pushes the confetti once when created, with random x from -200 to 199 and y from 200 to 349,
 * scaled by factorFuerza.
 */
using UnityEngine;

public class Confeti : MonoBehaviour
{
    public float factorFuerza = 0.2f;

    void Awake()
    {
        Vector2 vectorForce = new Vector2();
        vectorForce = new Vector2(Random.Range(-200, 200), Random.Range(200, 350));
        GetComponent<Rigidbody2D>().AddForce(vectorForce * factorFuerza);
    }
}
