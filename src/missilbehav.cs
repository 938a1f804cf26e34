/*
 * Times a fired missile. Its collider stays off for the first 0.2 s and is then enabled once. Any
 * collision spawns exploefx and destroys the missile. A missile still alive after timetoDestroy
 * seconds destroys autoprefab and calls FuncionCorrutina on the SistemaTurnos tagged turnos.
 */
using UnityEngine;

public class MissilBehav : MonoBehaviour {
    public GameObject exploefx;
    public GameObject autoprefab;
    public CircleCollider2D colider;
    private float activador;
    private bool act = true;
    public float timetoDestroy = 8.0f;
    public SistemaTurnos scriptTurn;

	// Use this for initialization
	void Awake () {
        colider = GetComponent<CircleCollider2D>();
        colider.enabled = false;
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
	}
	
	// Update is called once per frame
	void Update () {
        // activador counts seconds since spawn, and act makes the collider switch on only once.
        if (activador <= 0.2f)
        {
            activador = activador + 1 * Time.deltaTime;
        }
        else {
            if (act) {
                colider.enabled = true;
                act = false;
            }
            activador = activador + 1 * Time.deltaTime;
            if (activador > timetoDestroy)
            {
                Destroy(autoprefab);
                scriptTurn.FuncionCorrutina();
            }

        }

    }
    private void OnCollisionEnter2D()
    {
        
       Instantiate(exploefx, transform.position, Quaternion.identity);
       Destroy(gameObject);
       
    }


}
