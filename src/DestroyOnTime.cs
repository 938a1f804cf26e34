/*
 * Destroys its own object time seconds after Awake; later edits to time have no effect.
 */
using UnityEngine;

public class DestroyOnTime : MonoBehaviour
{
    public float time = 1f;
    void Awake()
    {

        Destroy(gameObject, time);
    }
}
