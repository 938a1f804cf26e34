// Test helper: a hot-seat multiplayer arena, built as the arena scene would hold it: the battle
// scene of Escenas.Batalla with no AI pig, SistemaTurnos in multiplayer, four DisparoPlayer pigs
// a team (team 1 tagged Player, team 2 tagged Enemy), ControlMultijugador with its counters'
// panels and setup buttons, and the aiming dots (Dots).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Arena
{
    public Escenas.Nivel nivel;
    public SistemaTurnos turnos => nivel.turnos;
    public ControlMultijugador control;
    public readonly List<DisparoPlayer> equipo1 = new List<DisparoPlayer>(), equipo2 = new List<DisparoPlayer>();
    public readonly Dictionary<string, Button> botones = new Dictionary<string, Button>();
    public GameObject caja;

    static readonly string[] Manejadores =
    {
        "SumarTeam1", "RestarTeam1", "SumarTeam2", "RestarTeam2", "Sumarrangos1", "Restarrangos1", "Sumarrangos2", "Restarrangos2",
        "SumarMed1", "RestarMed1", "SumarMed2", "RestarMed2", "SumarTech1", "RestarTech1", "SumarTech2", "RestarTech2",
        "SumarArt1", "RestarArt1", "SumarArt2", "RestarArt2", "SumarGra1", "RestarGra1", "SumarGra2", "RestarGra2", "CerrarMenu",
    };

    public static Arena Construir()
    {
        var a = new Arena();
        Engine.Build(() =>
        {
            var n = a.nivel = Escenas.Batalla(1, 4, 0);
            n.turnos.Multijugador = true;
            n.turnos.procNormal = false; // the first turn comes from ControlMultijugador.CerrarMenu
            a.equipo1.AddRange(n.cerdos);
            for (int i = 0; i < 4; i++) a.equipo2.Add(Escenas.CerdoJugador(n, i + 1, 6 + 3 * i, "Enemy"));
            foreach (var c in a.equipo1.Concat(a.equipo2)) c.cerdoMultiplayer = true;

            a.control = new GameObject("ControlMultijugador").AddComponent<ControlMultijugador>();
            a.control.MenuSeleccion = new GameObject("MenuSeleccion");
            a.control.MenuSeleccion.SetActive(false);
            Inspector.Rellenar(a.control); // the counters' panels t1_1 ... th2_4
            foreach (var m in Manejadores)
            {
                var b = new GameObject(m);
                b.transform.SetParent(a.control.MenuSeleccion.transform, false);
                var boton = b.AddComponent<Button>();
                boton.onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), a.control, m));
                a.botones[m] = boton;
            }

            var punto = Engine.Prefab("Punto");
            punto.tag = "punto";
            punto.AddComponent<SpriteRenderer>();
            punto.AddComponent<puntosColid>();
            new GameObject("Dots").AddComponent<Dots>().TrajectoryPointPrefeb = punto;

            a.caja = Engine.Prefab("Caja");
            a.caja.AddComponent<Rigidbody2D>();
            a.caja.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            var envios = a.caja.AddComponent<Envios>();
            envios.thisPrefab = a.caja;
            Inspector.Rellenar(envios);
        });
        return a;
    }

    /// <summary>Clicks the setup button that calls the named handler, the given times.</summary>
    public void Pulsar(string manejador, int veces = 1)
    {
        for (int i = 0; i < veces; i++) Engine.Click(botones[manejador]);
    }

    /// <summary>Of a counter's panels (e.g. "t1_" for 1..4, "m2_" for 0..4), the one shown.</summary>
    public int Panel(string prefijo)
    {
        var shown = new List<int>();
        for (int i = 0; i <= 4; i++)
        {
            var f = typeof(ControlMultijugador).GetField(prefijo + i);
            if (f != null && ((GameObject)f.GetValue(control)).activeSelf) shown.Add(i);
        }
        return shown.Count == 1 ? shown[0] : -1;
    }

    public DisparoPlayer EnTurno() =>
        equipo1.Concat(equipo2).FirstOrDefault(c => c != null && c.turno && c.vivo);

    /// <summary>
    /// The pig on turn takes the acorn (or the grenade), presses on its weapon and drags towards the given point;
    /// the release is left to the caller (Soltar), so that the aiming can be seen first.
    /// </summary>
    public void Apuntar(DisparoPlayer cerdo, Vector3 objetivo, bool granada = false)
    {
        nivel.botones.OpenArmas();
        if (granada) nivel.botones.SetGranada(); else nivel.botones.SetPiedra();
        Engine.Frame();
        // The pig turns to face the drag, so its weapon's mouth ends up on that side.
        Vector3 p = cerdo.transform.position, o = cerdo.posInstancia.position;
        float sentido = objetivo.x < p.x ? -1 : 1;
        var d = objetivo - new Vector3(p.x + sentido * Mathf.Abs(o.x - p.x), o.y, 0);
        Program.Arrastrar(cerdo, Program.Pixeles(cerdo, d + Vector3.up));
    }

    public void Soltar() => Program.Soltar();
}
