// Helper for the battle tests: the trajectory dots.
using UnityEngine;

public abstract class BatallaEscena : Escena
{
    /// <summary>The trajectory dots: their own object with the dot prefab.</summary>
    protected static Dots ConDots()
    {
        var punto = Engine.Prefab("Punto");
        punto.AddComponent<SpriteRenderer>();
        punto.AddComponent<puntosColid>();
        punto.tag = "Punto";
        var dots = new GameObject("Dots").AddComponent<Dots>();
        dots.TrajectoryPointPrefeb = punto;
        return dots;
    }
}
