/*
 * While the turn system reports isPressed, sets estado each frame to 0 when this object is below y
 * = -2 and to 1 otherwise. When not pressed, the last value is kept.
 */
using UnityEngine;

public class puntosColid : MonoBehaviour
{
    public SpriteRenderer rend;
    public SistemaTurnos scriptTurnos;

    public int estado;

    private void Awake()
    {
        rend = GetComponent<SpriteRenderer>();
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }
    void Update()
    {
        if(scriptTurnos.isPressed == true)
        {
            if(transform.position.y <-2)
            {
                estado = 0;
            }
            else
            {
                estado = 1;
            }
        }
    }
}
