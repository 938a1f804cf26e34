using UnityEngine;

public class GranadaEnemigo : MonoBehaviour {

    //variables
    public GameObject chispas;
    public GameObject metralla;
    private float timeExploit;

    //asignar valores random a exploit
    private void Awake()
    {
        timeExploit = Random.Range(0f, 2f);
    }


    //accion de explotar
    public void ExplotarGranada()
    {
        //explosiones
       Instantiate(chispas, this.transform.position, Quaternion.identity);
       Instantiate(metralla, this.transform.position, Quaternion.identity);

        //destruim per la meta
        Destroy(this.gameObject);

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        //si el jugador es tocado
        if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "ground" || coll.gameObject.tag == "rocks" || coll.gameObject.tag == "destr")
        {
            Invoke("ExplotarGranada", timeExploit);
        }
        //si el enemigo es tocado
        if (coll.gameObject.tag == "Enemy")
        {
            Invoke("ExplotarGranada", timeExploit *2);
        }
    }

    //cuando colisionamos hay un margen de tiempo para que explote y se destruya
    private void OnTriggerEnter2D(Collider2D colld)
    {
        if(colld.gameObject.tag == "Player")
        {
            Invoke("ExplotarGranada", timeExploit);
        }
    }
}
