/*
 * Gives each stage a different starting slice of its background. A random horizontal texture
 * offset is set on three layers, or four when CuatroFondos is on. Awake calls NuevaFaseFondos, and
 * it is public so it can be re-run for a new stage. Offsets are written to sharedMaterial, so
 * every renderer that uses the same material shows the change.
 */
using UnityEngine;

public class FondosTileables : MonoBehaviour {

    [Header("Seleccion 3/4fondos")]
    public bool CuatroFondos;

    [Header("Refefernces-Prefabs Fondos")]
    public GameObject FondoTrasero;
    public GameObject FondoMedio;
    public GameObject PrimerPlano;
    public GameObject mainCam;
    [Header("En caso de 4 fondos")]
    public GameObject FondoCuarto;
    [Header("Offset magnitude")]
    public float MinOffSet;
    /// <summary>
    /// Offsets are drawn from MinOffSet to MaxOffSet; with the defaults of 0 and 10, each layer
    /// gets a float such as 3.7.
    /// </summary>
    public float MaxOffSet = 10;
    private float offset1;
    private float offset2;
    private float offset3;
    private float offset4;

    //referencias MeshRenderer
    private MeshRenderer r_fondoTrasero;
    private MeshRenderer r_fondoMedio;
    private MeshRenderer r_fondoPrimerPlano;
    private MeshRenderer r_cuarto;

    //cogemos las camaras y reposicionamos los tileables

    private void Awake()
    {
        NuevaFaseFondos();
    }

    //recargamos la info de los fondos porque encebezamos nuevo
    public void NuevaFaseFondos()
    {
        //get
        r_fondoTrasero = FondoTrasero.GetComponent<MeshRenderer>();
        r_fondoMedio = FondoMedio.GetComponent<MeshRenderer>();
        r_fondoPrimerPlano = PrimerPlano.GetComponent<MeshRenderer>();

        //randomizer para variar las posiciones de los fondos por cada  escenario
        offset1 = Random.Range(MinOffSet, MaxOffSet);
        offset2 = Random.Range(MinOffSet, MaxOffSet);
        offset3 = Random.Range(MinOffSet, MaxOffSet);
        //cambio de distancia
        r_fondoTrasero.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset1, 0));
        r_fondoMedio.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset2, 0));
        r_fondoPrimerPlano.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset3, 0));

        // FondoCuarto and r_cuarto are touched only when CuatroFondos is true, so a three-layer
        // setup can leave the fourth slot empty.
        if (CuatroFondos == true)
        {
            r_cuarto = FondoCuarto.GetComponent<MeshRenderer>();
            offset4 = Random.Range(MinOffSet, MaxOffSet);
            r_cuarto.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset4, 0));
        }

    }


}
