using UnityEngine;

//Script de la granada de precision
public class BombaPrecision : MonoBehaviour
{
    public SistemaTurnos scriptTurn;
    public AudioSource source;
    public AudioClip gas, pop;
    void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();

        source = GetComponent<AudioSource>();
        Invoke("End",7f);
        source.clip = gas;
        source.Play();
        
    }    

    //Si hay algun player en su area se activa su animacion de daño
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
        }

        //Añade precision negativa
        if(coll.gameObject.tag == "Enemy")
        {
            coll.gameObject.GetComponent<Enemigo>().offPrecision += 5;
            coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);

        }
    }
    //Cuando termina el tiempo se hace el pop de salida y se acaba el turno
    public void End()
    {
        source.Stop();
        source.clip = pop;
        source.Play();
        scriptTurn.FuncionCorrutina();
        Destroy(gameObject,0.2f);
    }
}
