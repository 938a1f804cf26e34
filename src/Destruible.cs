/*
 * Breakable scenery: each hit advances estado through estadoSprites and shows the matching sprite.
 * The object is destroyed once estado passes the last sprite. Bridges skip the sprite logic and
 * forward every hit to their puentes script.
 */
using System.Collections.Generic;
using UnityEngine;

public class Destruible : MonoBehaviour
{
    public GameObject particulas;
    public GameObject particulasSmall;
    public List<Sprite> estadoSprites;
    SpriteRenderer renderSelf;
    public int estado;
    public bool Rompible;
    public bool esrecompensa;
    public bool espuente;
    public bool esSmall;
    public puentes puenteScript;

    private void Start()
    {
        if (Rompible)
        {
            renderSelf = GetComponent<SpriteRenderer>();

            CambioEstado();
        }
    }
    public void CambioEstado()
    {
        if (!espuente) {
            // Loops rather than indexing, so an estado outside the list leaves the sprite
            // unchanged instead of throwing.
            for (int i = 0; i < estadoSprites.Count; i++)
            {
                if (i == estado)
                {
                    renderSelf.sprite = estadoSprites[i];
                }
            }
        }

    }


    public void RecibidoGolpe()
    {
        if (Rompible && !espuente)
        {
            estado += 1;
            // With three sprites and estado 0, the first two hits show sprites 1 and 2. The third
            // hit makes estado 3 and destroys the object, spawning the large or small particle
            // prefab unless it is a reward.
            if (estado < estadoSprites.Count) { 
                CambioEstado();
            }
            else
            {
                if(!esrecompensa) {

                    if (!esSmall)
                    {
                        Instantiate(particulas, transform.position, Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(particulasSmall, transform.position, Quaternion.identity);
                    }
                }

                Destroy(gameObject);
            }
        }
        if (espuente)
        {
            puenteScript.changing();
        }
    }
}
