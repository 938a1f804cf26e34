/*
 * Flies a medal toward posDestino, closing 12% of the remaining x–y gap each frame at a fixed
 * depth of -7.98. It destroys itself within 0.6 units in x and y.
 */
using UnityEngine;

public class MedalsUpgrade : MonoBehaviour {

    public float velocity;
    public Transform posDestino;
    private Vector3 destino;

    private void Awake()
    {
        // Awake overrides any inspector value, so the speed is always 0.12.
        velocity = 0.12f;
    }

    private void Update()
    {
        // The target is re-read every frame, so the medal follows posDestino if it moves.
        destino = new Vector3(posDestino.position.x, posDestino.position.y, -7.98f);
        transform.position = Vector3.Lerp(transform.position, destino, velocity);

        if(Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(destino.x, destino.y,0)) <= 0.6f){
            Destroy(this.gameObject);
        }
    }
}
