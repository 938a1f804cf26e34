/*
 * Tutorial target that advances ControlTuto. Evento writes estado as type + 2, so type 1 requests
 * stage 3 and type 5 requests stage 7; other types change nothing.
 */
using UnityEngine;

public class Diana : MonoBehaviour
{
    public ControlTuto controltuto;
    public int type = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Only type 1 reacts to a Bala collision; the other types advance only through PasarEtapa.
        if (coll.gameObject.tag == "Bala" && type == 1)
        {
            Evento();
        }
    }

    public void PasarEtapa()
    {
        Evento();
    }

    public void Evento()
    {
        switch (type)
        {
            case 1:
                controltuto.estado = 3;
                break;
            case 2:
                controltuto.estado = 4;
                break;
            case 3:
                controltuto.estado = 5;
                break;
            case 4:
                controltuto.estado = 6;
                break;
            case 5:
                controltuto.estado = 7;
                break;
        }
    }
}
