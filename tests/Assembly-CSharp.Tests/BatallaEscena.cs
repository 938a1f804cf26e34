// Helpers for the battle tests: a save written before the level loads, a campaign level from
// example/Escenas with the trajectory dots added, and a press, drag and release on the weapon.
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

    /// <summary>A campaign level, the helmets put away as in the pig's prefab; extra sets more before it wakes.</summary>
    protected static Escenas.Nivel Nivel(int numero = 1, int jugadores = 2, int rivales = 1, Action<Escenas.Nivel> extra = null)
    {
        Escenas.Nivel n = null;
        Engine.Build(() =>
        {
            n = Escenas.Batalla(numero, jugadores, rivales);
            foreach (var c in n.cerdos)
                foreach (var casco in new[] { c.cascoArt, c.mochila, c.cascoMed, c.cascoGra }) casco.SetActive(false);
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

    /// <summary>Presses on the pig's weapon and drags by the given pixels, still held.</summary>
    protected static void Arrastrar(DisparoPlayer cerdo, Vector2 arrastre)
    {
        var inicio = Camera.main.WorldToScreenPoint(cerdo.arma.transform.position);
        Input.mousePosition = inicio;
        Input.SetMouseButton(true);
        Engine.Frame();
        Input.mousePosition = inicio + new Vector3(arrastre.x, arrastre.y, 0);
        Engine.Frame();
    }

    /// <summary>Lets the mouse go: the pig throws.</summary>
    protected static void Soltar()
    {
        Input.SetMouseButton(false);
        Engine.Frame();
    }
}
