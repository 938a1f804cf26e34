// Test helpers for the weapons: a level 1 battle from example/Escenas with extra weapon prefabs, a
// throw by press, drag and release as a player does it, and frames run until something happens.
using System;
using UnityEngine;

public static class Combate
{
    /// <summary>Builds level 1 (extra sets prefabs and fields before the scene wakes) and lets the pigs land.</summary>
    public static Escenas.Nivel Nivel(Action<Escenas.Nivel> extra = null, int jugadores = 1, int rivales = 1)
    {
        var n = Escena.Nivel(extra, jugadores, rivales);
        Engine.Run(4f);
        return n;
    }

    /// <summary>Opens the weapons menu, chooses one, then presses on the weapon, drags and lets go so that it flies to the target.</summary>
    public static void Lanzar(Escenas.Nivel n, DisparoPlayer cerdo, Vector3 objetivo, Action<Botones> elegir, float espera = 0)
    {
        Elegir(n, elegir, espera);
        Arrastrar(cerdo, Program.Pixeles(cerdo, objetivo - cerdo.posInstancia.position));
    }

    /// <summary>Opens the weapons menu and chooses one; a bazooka comes to hand after the wait.</summary>
    public static void Elegir(Escenas.Nivel n, Action<Botones> elegir, float espera = 0)
    {
        n.botones.OpenArmas();
        elegir(n.botones);
        Engine.Frame();
        Engine.Run(espera);
    }

    /// <summary>Press on the pig's weapon, drag by the given pixels, release.</summary>
    public static void Arrastrar(DisparoPlayer cerdo, Vector3 arrastre)
    {
        Program.Arrastrar(cerdo, arrastre);
        Program.Soltar();
    }

    /// <summary>Runs frames until the condition holds (false if it never does within the seconds).</summary>
    public static bool Hasta(Func<bool> condicion, float segundos = 10f)
    {
        for (float t = 0; t < segundos; t += 1f / 30f)
        {
            if (condicion()) return true;
            Engine.Frame();
        }
        return condicion();
    }

    /// <summary>The AI pig's turn: once its firing animation is on, the clip's event fires the shot.</summary>
    public static void DisparaRival(Enemigo rival)
    {
        Xunit.Assert.True(Hasta(() => rival.turno && rival.CerdoAnim.GetBool("Disparo")));
        Engine.Send(rival.CerdoAnim.GetComponent<EventosEnemigos>(), "EventDisparo", 1);
    }

    /// <summary>The AI side's turn (whichever AI pig has it fires), until the player's pig has its turn again.</summary>
    public static void TurnoRival(Escenas.Nivel n, DisparoPlayer cerdo)
    {
        Enemigo rival = null;
        Xunit.Assert.True(Hasta(() => (rival = n.enemigos.Find(e => e != null && e.turno)) != null));
        DisparaRival(rival);
        Xunit.Assert.True(Hasta(() => cerdo.turno && !n.turnos.corrutinaOn, 25));
    }

    /// <summary>When the thrown weapon (tagged Bala) is at the middle of the target's body, the grenade button is clicked; returns where it blew.</summary>
    public static Vector3 Detonar(Escenas.Nivel n, Component objetivo)
    {
        GameObject bala = null;
        Xunit.Assert.True(Hasta(() => (bala = GameObject.FindGameObjectWithTag("Bala")) != null
            && Vector3.Distance(bala.transform.position, objetivo.transform.position) < 0.4f, 5));
        var donde = bala.transform.position;
        Engine.Click(n.botonGranada);
        return donde;
    }

    /// <summary>A thrown grenade's prefab: Proyectil, with what it leaves when the button detonates it.</summary>
    public static GameObject Granada(string nombre, GameObject metralla)
    {
        var g = Escenas.Municion(nombre);
        var p = g.AddComponent<Proyectil>();
        p.chispas = Engine.Prefab("Chispas");
        p.metralla = metralla;
        return g;
    }

    /// <summary>A fragment's prefab: a small body with the given behaviour (Metralla, MetrallaSanacion).</summary>
    public static GameObject Fragmento<T>(string nombre) where T : MonoBehaviour, new()
    {
        var g = Engine.Prefab(nombre);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CircleCollider2D>().radius = 0.1f;
        g.AddComponent<T>();
        return g;
    }

    /// <summary>What RadiusDamage takes from a pig at that distance from the blast.</summary>
    public static float Daño(float damage, float radio, Vector3 explosion, Component cerdo)
        => damage * (1 - (explosion - cerdo.transform.position).magnitude / radio);

    /// <summary>A blast's prefab: RadiusDamage with its radius and damage.</summary>
    public static GameObject Explosion(float radio, float daño)
    {
        var g = Engine.Prefab("Explosion");
        var rd = g.AddComponent<RadiusDamage>();
        (rd.expRadius, rd.damage) = (radio, daño);
        return g;
    }

    /// <summary>A missile's prefab: a thrown body without gravity with the given behaviour.</summary>
    public static T Misil<T>(string nombre) where T : MonoBehaviour, new()
    {
        var g = Escenas.Municion(nombre);
        g.GetComponent<Rigidbody2D>().gravityScale = 0;
        return g.AddComponent<T>();
    }

    /// <summary>The reinforcement pig's prefab: a player pig (CerdoInvocado) as CerdoJugador makes it, outside the scene.</summary>
    public static GameObject CerdoRefuerzo(Escenas.Nivel n)
    {
        var g = Engine.Prefab("Refuerzo");
        g.tag = "Player";
        g.layer = Escenas.EnemyLayer;
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 2);
        var pies = g.AddComponent<CircleCollider2D>();
        (pies.isTrigger, pies.radius, pies.offset) = (true, 0.3f, new Vector2(0, -1.1f));
        g.AddComponent<AudioSource>();
        var dp = g.AddComponent<DisparoPlayer>();
        var modelo = Parte(g, "Modelo");
        modelo.AddComponent<Animator>();
        modelo.AddComponent<AudioSource>();
        var sc = modelo.AddComponent<ScriptCerdo>();
        sc.playersc = dp;
        Inspector.Rellenar(sc);
        (dp.scriptcerdo, dp.prefPlayer, dp.CerdoInvocado, dp.fuerza) = (sc, g, true, 20);
        dp.arma = Parte(g, "Arma");
        dp.posInstancia = Parte(dp.arma, "Salida").transform;
        (dp.piedra, dp.granada) = (n.bellota, n.granada);
        Inspector.Rellenar(dp);
        return g;
    }

    static GameObject Parte(GameObject padre, string nombre)
    {
        var g = Engine.Prefab(nombre);
        g.transform.SetParent(padre.transform, false);
        return g;
    }
}
