// Helpers for the battle tests: a save written before the level loads, a campaign level from
// example/Escenas, and the trajectory dots.
using System;
using UnityEngine;

public abstract class BatallaEscena : Escena
{
    /// <summary>What the menus saved before the level loads (a scene of its own, then a fresh engine).</summary>
    protected static void Guardado(Action<SAveManager> datos)
    {
        SAveManager save = null;
        Engine.Build(() => save = Con<SAveManager>("GameController"));
        datos(save);
        save.Guardar();
        Engine.Reset();
    }

    /// <summary>A campaign level; extra sets more before it wakes.</summary>
    protected static Escenas.Nivel Nivel(int numero = 1, int jugadores = 2, int rivales = 1, Action<Escenas.Nivel> extra = null)
    {
        Escenas.Nivel n = null;
        Engine.Build(() =>
        {
            n = Escenas.Batalla(numero, jugadores, rivales);
            extra?.Invoke(n);
        });
        return n;
    }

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
