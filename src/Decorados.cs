/*
 * Hands the sprite set chosen by tipo to the Destruible on the same object in Awake, before
 * Destruible.Start shows its first sprite, then rebuilds the collider shortly after start.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Decorados : MonoBehaviour
{


    public Destruible scriptDest;
    [Serializable]
    public class listasSprite
    {
        public List<Sprite> listaInd;
    }

    public List<listasSprite> SpriteStore;
    public int tipo;

    private void Awake()
    {
        scriptDest = GetComponent<Destruible>();
        scriptDest.estadoSprites = SpriteStore[tipo].listaInd;
    }

    // Start is called before the first frame update
    void Start()
    {
        Invoke("ponerColider", 0.1f);
    }


    public void ponerColider()
    {
        // A newly added PolygonCollider2D traces the current sprite, so the collider fits the
        // chosen sprite.
        Destroy(GetComponent<PolygonCollider2D>());
        gameObject.AddComponent<PolygonCollider2D>();
    }


}
