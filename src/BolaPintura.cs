using UnityEngine;
using UnityEngine.UI;

//Script Controla el comportamiento del proyectil de refuerzos(la bola de pintura de color naranja)
public class BolaPintura : MonoBehaviour {
    //Forma de invocar al soldado parecido a como invocaria a un enemigo
    public GameObject prefabPlayer;

   
    CircleCollider2D circulo;

    //Recogemos la bola de botones que utilizara esta granada
    public GameObject playerobs, botonGranada, botonUp, botonDown;

    //en el scripTurnos se controla los turnos
    public SistemaTurnos scriptTurn;

    //El rigidbody de la bola
    public Rigidbody2D rb;

    //Cronometro para condicion de terminar el turno
    float crono;

   public GameObject prefabMunicion;

   public CamaraSeguimiento scriptCam;
    float activador;
    public float altura = 10, tiempoDestruccion = 8, timeMax = 8;
    bool act = true;
    void Awake()
    {
        circulo = GetComponent<CircleCollider2D>();
        circulo.enabled = false;
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        rb = GetComponent<Rigidbody2D>();
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();

        botonGranada = GameObject.FindGameObjectWithTag("botongranada");
        botonUp = GameObject.FindWithTag("rotarup");
        botonDown = GameObject.FindWithTag("rotardown");
    }

    void Start()
    {
        botonGranada.SetActive(false);
        botonUp.SetActive(false);
        botonDown.SetActive(false);
    }

    //Contador que hace que al llegar al maximo se acaba el turno
    void Update()
    {
        if (crono < timeMax)
        {
            crono += 1 * Time.deltaTime;
        }
        else
        {
            scriptTurn.BotonTurno();
            Destroy(gameObject);
        }

        //Codigo que hace que el circulo tarde medio segundo en activarse
        if (act == true)
        {
            if (activador <= 0.5f)
            {
                activador += 1 * Time.deltaTime;
            }
            else
            {
                circulo.enabled = true;
                act = false;
            }
        }

    }

    //Cuando la bola de pintura colisiones con el suelo se activa la "invocacion" del soldado y la destruccion
    void OnCollisionEnter2D(Collision2D coll)
    {

       if(coll.gameObject.tag == "ground")
        {
            botonGranada.SetActive(true);
            botonUp.SetActive(true);
            botonDown.SetActive(true);
            circulo.enabled = true;
            Vector3 spawner = new Vector3(transform.position.x, transform.position.y + altura, transform.position.z);

            playerobs = Instantiate(prefabPlayer, spawner, Quaternion.identity);
            (scriptTurn.Multijugador && !scriptTurn.turnPl ? scriptTurn.enemigos : scriptTurn.players).Add(playerobs);
            scriptCam.movimiento = true;
            scriptCam.target = playerobs.GetComponent<Transform>();
            scriptTurn.FuncionCorrutina();
            
            Destroy(gameObject);
        }
    }
}
