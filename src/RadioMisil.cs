/*
 * A steerable missile. Awake wires the scene's two rotate buttons, found by tags, to RotateUp and
 * RotateDown, and FixedUpdate moves the missile at bulletSpeed each physics step while counting
 * its age in activador. A collision spawns the explosion effect, hides both buttons and destroys
 * the missile. Reaching timetoDestroy seconds instead destroys autoprefab and calls the turn
 * system's FuncionCorrutina.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadioMisil : MonoBehaviour
{
    public GameObject autoprefab;
    public float bulletSpeed;
    public GameObject exploefx;
    public CircleCollider2D circulo;
    public SistemaTurnos scriptTurn;
    public GameObject botonObj1;
    public Button boton1;
    public GameObject botonObj2;
    public Button boton2;

    private bool explot = false;
    private float activador = 0;
    public int dir;
    public float timetoDestroy = 8;
    public float angle = 10;
    private bool act = true;

    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        circulo = GetComponent<CircleCollider2D>();
        circulo.enabled = false;
        // FindWithTag only finds active objects, so both buttons must be active when the missile
        // spawns.
        botonObj1 = GameObject.FindWithTag("rotarup");
        boton1 = botonObj1.GetComponent<Button>();
        boton1.onClick.AddListener(RotateUp);

        botonObj2 = GameObject.FindWithTag("rotardown");
        boton2 = botonObj2.GetComponent<Button>();
        boton2.onClick.AddListener(RotateDown);
    }
    private void FixedUpdate()
    {
        // A dir of 0 flies along the negative of the vector; any other value flies along it.
        if (dir == 0)
        {
            transform.Translate(transform.right * -bulletSpeed * Time.deltaTime);
        }
        else
        {
            transform.Translate(transform.right * bulletSpeed * Time.deltaTime);
        }
        
        // activador counts seconds. The collider stays off until it passes 0.5, so no collision
        // can fire earlier.
        if(activador <= 0.5f)
        {
            activador += 1f * Time.deltaTime;
        }
        else
        {
            if(act == true)
            {
                circulo.enabled = true;
                act = false;
            }
            activador += 1f * Time.deltaTime;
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
        explot = true;
        botonObj1.SetActive(false);
        botonObj2.SetActive(false);
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        boton1.onClick.RemoveListener(RotateUp);
        boton2.onClick.RemoveListener(RotateDown);
    }
    /// <summary>
    /// Each press turns the missile by angle degrees, 10 by default, about its local X axis; once
    /// explot is set, presses do nothing.
    /// </summary>
    public void RotateUp()
    {
        if(explot == false)
        {
            transform.Rotate(Vector3.right * -angle);
        }
        
    }
    public void RotateDown()
    {
        if (explot == false)
        {
            transform.Rotate(Vector3.right * angle);
        }

    }
}
