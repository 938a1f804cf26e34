/*
 * Moves a 2D camera along x and scrolls four background planes for parallax. Each frame the
 * background offsets follow the camera's distance from its starting x. Unless pararSeguir is set,
 * the camera jumps to an object tagged Bala while it is inside its x limits. When movimiento is
 * set, it eases toward target. If the camera is outside the limits while a bullet exists, it can
 * start the turn system's coroutine once.
 */
using UnityEngine;

public class CamaraSeguimiento : MonoBehaviour
{
    /// <summary>
    /// Fraction of the remaining gap covered per frame in ObjetivoCamara. Awake forces it to 0.05,
    /// and it becomes 0.1 after the first arrival.
    /// </summary>
    public float velocity = 0.05f;
    /// <summary>
    /// Bullet following only happens while camera x is strictly between xMin and xMax.
    /// </summary>
    public float xMin = -12;
    public float xMax = 95;

    public SistemaTurnos scriptTurn;
    public Transform alturaCamara;

    public bool movimiento = false;
    public Transform target;
    public GameObject bala;
    public bool pararSeguir;

    /// <summary>
    /// Camera x at Awake; background scrolling is measured from this point.
    /// </summary>
    private float tiling0;

    [Header("Fondos")]
    public GameObject plano1;
    public GameObject plano2;
    public GameObject plano3;
    public GameObject plano4;

    /// <summary>
    /// Starting offsets for each plane. They are added to the travelled distance before scaling.
    /// </summary>
    public float InicialTiling1;
    public float InicialTiling2;
    public float InicialTiling3;
    public float InicialTiling4;

    /// <summary>
    /// Lets HayBalas start the turn coroutine a single time.
    /// </summary>
    public bool oneTime = true;

    void Awake()
    {
        velocity = 0.05f;
        tiling0 = this.transform.position.x;
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        alturaCamara = GameObject.FindGameObjectWithTag("Alturacam").GetComponent<Transform>();

        // sharedMaterial changes the material asset itself, so every renderer using that material
        // shifts too.
        plano1.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(InicialTiling1, 0));
        plano2.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(InicialTiling2, 0));
        plano3.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(InicialTiling3, 0));
        plano4.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(InicialTiling4, 0));
    }

    // Update is called once per frame
    void Update()
    {
        HacemosTilingFondos();
        if (!pararSeguir) HayBalas();
        if (movimiento)
        {
            ObjetivoCamara();
        }
    }

    public void ObjetivoCamara()
    {
        if (target != null)
        {
            // Height comes from alturaCamara and z is kept, so only x is actually followed.
            Vector3 originPos = new Vector3(this.transform.position.x, alturaCamara.position.y, this.transform.position.z);
            Vector3 targetPos = new Vector3(target.position.x, alturaCamara.position.y, this.transform.position.z);

            // Each frame covers velocity times the gap. With a gap of 10 and velocity 0.05 the
            // camera moves 0.5 and leaves 9.5, so it slows as it nears the target.
            transform.position = Vector3.Lerp(originPos, targetPos, velocity);

            // Checked on the gap before this frame's step; once it is under 0.1, following stops.
            if (Vector3.Distance(originPos, targetPos) < 0.1)
            {
                movimiento = false;
                velocity = 0.1f;
            }
        }
    }

    public void HayBalas()
    {
        // Only one tagged bullet is fetched per frame, so with several in the scene just one is
        // followed.
        bala = GameObject.FindGameObjectWithTag("Bala");
        if (bala != null)
        {
            // Inside the limits the camera snaps straight to the bullet's x with no easing.
            // Outside them, the coroutine starts only if it is not already running and this camera
            // has not started it yet.
            if (this.transform.position.x > xMin && this.transform.position.x < xMax)
            {
                this.transform.position = new Vector3(bala.GetComponent<Transform>().position.x, this.transform.position.y, this.transform.position.z);
            }
            else if (!scriptTurn.corrutinaOn && oneTime == true)
            {
                scriptTurn.FuncionCorrutina();
                oneTime = false;
            }
        }
    }

    public void HacemosTilingFondos()
    {
        float distRecorrida = this.transform.position.x - tiling0;

        // Larger divisors scroll slower, so plano4 moves least. Thirty units from the start, with
        // zero starting tiling, gives offsets 0.1, about 0.046, 0.032 and 0.021.
        float horizontalOffset  = (distRecorrida + InicialTiling1) / 300;
        float horizontalOffset2 = (distRecorrida + InicialTiling2) / 650;
        float horizontalOffset3 = (distRecorrida + InicialTiling3) / 950;
        float horizontalOffset4 = (distRecorrida + InicialTiling4) / 1450;

        plano1.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(horizontalOffset, 0));
        plano2.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(horizontalOffset2, 0));
        plano3.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(horizontalOffset3, 0));
        plano4.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset(
            "_MainTex", new Vector2(horizontalOffset4, 0));
    }
}
