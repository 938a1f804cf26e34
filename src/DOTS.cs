using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Dots : MonoBehaviour
{
    private SistemaTurnos scriptTurnos; // llamamos el scrip sistemaTurnos
    public GameObject TrajectoryPointPrefeb; //Prefab del punto de la trayectoria
    public int numOfTrajectoryPoints = 102; //cantidad de puntos para evaluar
    public int totalSize; //tamaño total de la caja de seguridad
    public int intersect; //cuantos puntos hay en la caja del rayo
    public int numeroRayos = 3; // numero de rayos que vamos a poner
    List<GameObject> trajectoryPoints; //lista de los puntos 
    public int target1; //rayo 1
    public int target2;//rayo 2
    public int target3;//rayo 3
    public float resolution = 0.1f; //resolucion de los puntos
    public Transform posInstanciaBullet; //posicion de la instancia de la nube
    public Vector3 vel; // velocidad de la nube
    private bool oneTime = true; //filtro del recalculo de trayectoria (valor true)
    public bool OnOff = true; //Filtro para visualizar la trayectoria (valor true)
    public bool mejoraactivada = true; //Filtro de la mejora (valor true)

    void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        if (scriptTurnos.numeroFase < 8)
        {
            mejoraactivada = true;
        }
        else
        {
            mejoraactivada = false;
        }
    }

    void Start()
    {
        trajectoryPoints = new List<GameObject>(); //Instanciamos la lista
        totalSize = numOfTrajectoryPoints; //Seteamos la cantidad de puntos a evaluar


        //Instanciamos los puntos de la trayectoria y les damos caracteristicas propias
        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            GameObject dot = Instantiate(TrajectoryPointPrefeb);
            dot.GetComponent<SpriteRenderer>().color = Color.red;
            dot.GetComponent<Renderer>().enabled = false;

            trajectoryPoints.Insert(i, dot);

            if (i < 5)
            {
                dot.GetComponent<Transform>().localScale = new Vector3(
                    0.13f + 0.02f * i,
                    0.13f + 0.02f * i,
                    0.13f + 0.02f * i
                );
            }
            else
            {
                dot.GetComponent<Transform>().localScale = new Vector3(
                    0.23f,
                    0.23f,
                    0.23f
                );
            }
        }
    }

    void Update()
    {
        //Si la direccion baja la velocidad de la nube sigue al raton
        if (scriptTurnos.isPressed)
        {
            vel = scriptTurnos.dotVel; //obtenemos la vel
            posInstanciaBullet = scriptTurnos.posInstancia; //posInstanciaBullet es la originPosition

            //Desencadenamos todas las funciones de evaluacion y mejora activada
            setTrajectoryPoints(new Vector3(posInstanciaBullet.position.x, posInstanciaBullet.position.y, -4.88f), vel / 1);

            if (mejoraactivada)
            {
                RecalcularSize();

                if (totalSize > 2)
                {
                    Rayos();
                }
                else
                {
                    target1 = 0;
                    target2 = 0;
                    target3 = 0;
                }

                ObjetivoDetectado();
            }

            oneTime = true;

        }

        else
        {
            //Si la direccion se suelta, desencadena 1 vez la funcion dejar de ver la linea
            if (oneTime == true)
            {
                DejarDeVisualizar();
                oneTime = false;
            }
        }




    }

    #region refrescar tamaño
    // Recalcula en todo momento la cantidad de puntos que hay en la caja de seguridad
    void RecalcularSize()
    {
        totalSize = 0;

        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            //Hace una sumatoria de todos los puntos que estan activos
            totalSize = totalSize + trajectoryPoints[i].GetComponent<puntosColid>().estado;

        }

        float division = (float)totalSize / numeroRayos;

        intersect = Mathf.RoundToInt(division);
    }



    #endregion
    #region rayos


    //Activa los rayos, cada rayo esta dentro de una caja de seguridad
    //que previamente fue limitada por la sumatoria de puntos activos
    void Rayos()
    {
        if (intersect > 0)
        {
            for (int i = 0; i <= numeroRayos - 1; i++)
            {
                //rayo 1
                if (i == 0)
                {
                    Vector3 dir = trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position -
                                  trajectoryPoints[i * intersect].GetComponent<Transform>().position;

                    float dist = Vector3.Distance(trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position,
                                                   trajectoryPoints[i * intersect].GetComponent<Transform>().position);

                    Vector2 dir1 = new Vector2(dir.x, dir.y);

                    Vector2 origen1 = new Vector2(trajectoryPoints[i * intersect].GetComponent<Transform>().position.x,
                                                trajectoryPoints[i * intersect].GetComponent<Transform>().position.y);
                    //RAYO 1
                    Debug.DrawLine(trajectoryPoints[i * intersect].GetComponent<Transform>().position, trajectoryPoints[i * intersect].GetComponent<Transform>().position + dir,Color.blue);

                    RaycastHit2D hit = Physics2D.Raycast(origen1, dir1, dist);

                    if (hit.collider != null && hit.collider.gameObject.tag == "Enemy")
                    {
                        target1 = 1;
                    }
                    else
                    {
                        target1 = 0;
                    }


                    //rayo 2
                }
                else if (i == 1)
                {
                    Vector3 dir = trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position -
                                  trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position;

                    float dist = Vector3.Distance(trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position,
                                                   trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position);

                    Vector2 dir1 = new Vector2(dir.x, dir.y);

                    Vector2 origen1 = new Vector2(trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position.x,
                                                trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position.y);
                    //rayo 2
                    Debug.DrawLine(trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position, trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position + dir, Color.blue);

                    RaycastHit2D hit = Physics2D.Raycast(origen1, dir1, dist);

                    if (hit.collider != null && hit.collider.gameObject.tag == "Enemy")
                    {
                        target2 = 1;

                    }
                    else
                    {
                        target2 = 0;
                    }





                    //rayo 3
                }
                else
                {
                    Vector3 dir = trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position -
                                  trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position;

                    float dist = Vector3.Distance(trajectoryPoints[(i + 1) * intersect - 1].GetComponent<Transform>().position,
                                                   trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position);

                    Vector2 dir1 = new Vector2(dir.x, dir.y);

                    Vector2 origen1 = new Vector2(trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position.x,
                                                trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position.y);
                    //rayo 3
                    Debug.DrawLine(trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position, trajectoryPoints[i * intersect - 1].GetComponent<Transform>().position + dir, Color.blue);

                    RaycastHit2D hit = Physics2D.Raycast(origen1, dir1, dist);

                    if (hit.collider != null && hit.collider.gameObject.tag == "Enemy")
                    {
                        target3 = 1;

                    }
                    else
                    {
                        target3 = 0;
                    }





                }
            }
        }
    }


    #endregion

    #region Puntos de la trayectoria
    //Establece las posiciones de los puntos de la trayectoria
    void setTrajectoryPoints(Vector3 pStartPosition, Vector3 pVelocity)
    {
        float velocity = Mathf.Sqrt((pVelocity.x * pVelocity.x) + (pVelocity.y * pVelocity.y));
        float angle = Mathf.Rad2Deg * (Mathf.Atan2(pVelocity.y, pVelocity.x));
        float fTime = 0;

        fTime += resolution;
        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            float dx = velocity * fTime * Mathf.Cos(angle * Mathf.Deg2Rad);
            float dy = velocity * fTime * Mathf.Sin(angle * Mathf.Deg2Rad) - (Physics2D.gravity.magnitude * fTime * fTime / 2.0f); ;
            Vector3 pos = new Vector3(pStartPosition.x + dx, pStartPosition.y + dy, -4.88f);
            trajectoryPoints[i].transform.position = pos;
            trajectoryPoints[i].GetComponent<Renderer>().enabled = true;
            trajectoryPoints[i].transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(pVelocity.y - (Physics2D.gravity.magnitude) * fTime, pVelocity.x) * Mathf.Rad2Deg);
            fTime += resolution;
        }
    }
    #endregion
    #region disable
    //Desactiva los puntos de la trayectoria
    void DejarDeVisualizar()
    {
        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
        }
    }
    #endregion
    #region Mejora
    //Si hay un objetivo cambiamos el color de los puntos de la
    //trayectoria a color azul
    public void ObjetivoDetectado()
    {
        if (target1 == 1 || target2 == 1 || target3 == 1)
        {

            if (OnOff)
            {
                for (int i = 0; i < numOfTrajectoryPoints; i++)
                {
                    trajectoryPoints[i].GetComponent<SpriteRenderer>().color = Color.blue;

                }
                OnOff = false;
            }
        }
        else if (OnOff == false)
        {
            for (int i = 0; i < numOfTrajectoryPoints; i++)
            {
                trajectoryPoints[i].GetComponent<SpriteRenderer>().color = Color.red;
            }
            OnOff = true;
        }
    }

    public void desactivarmejora()
    {
        mejoraactivada = false;
        OnOff = true;

        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            trajectoryPoints[i].GetComponent<SpriteRenderer>().color = Color.red;
        }
    }

    public void activarmejora()
    {
        mejoraactivada = true;
    }
    #endregion


}
