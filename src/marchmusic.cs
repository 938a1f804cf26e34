/*
 * Loops percussion on fixed timers: crash plays at 3.2 s and then every 7.8 s, each followed 1 s
 * later by crash3, and crash4 plays at 3.9 s and then every 3.9 s.
 */
using UnityEngine;

public class marchmusic : MonoBehaviour
{
    public AudioSource crash;
    public AudioSource crash2;
    public AudioSource crash3;
    public AudioSource crash4;
    void Start()
    {
        Invoke("hitcrash", 3.2f);
        Invoke("hitcrash4", 3.9f);
    }
    public void hitcrash()
    {
        crash.Play();
        Invoke("hitcrash", 7.8f);
        Invoke("hitcrash3", 1f);
    }
    public void hitcrash2()
    {
        crash2.Play();
    }
    public void hitcrash3()
    {
        crash3.Play();
    }
    public void hitcrash4()
    {
        crash4.Play();
        Invoke("hitcrash4", 3.9f);
    }
}
