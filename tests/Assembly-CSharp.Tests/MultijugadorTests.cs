// Jobs D1 and D2 (hot-seat multiplayer), played in the arena of Arena.cs as two players would.
using System.Linq;
using UnityEngine;
using Xunit;

public class MultijugadorTests : Escena
{
    [Fact]
    public void D1_el_menu_fija_equipos_rangos_y_especialidades_y_CerrarMenu_da_el_primer_turno()
    {
        var a = Arena.Construir();
        var c = a.control;
        Engine.Run(1f);
        Assert.Equal((true, true, 0f), (c.MenuSeleccion.activeSelf, a.turnos.Pausa, a.turnos.timeCount));
        Assert.Null(a.EnTurno());

        // Team sizes stay within 1..4, ranks within 0..4; each counter's panel shows its value.
        a.Pulsar("SumarTeam1");
        Assert.Equal((4, 4), (c.team1, a.Panel("t1_")));
        a.Pulsar("RestarTeam2", 5);
        Assert.Equal((1, 1), (c.team2, a.Panel("t2_")));
        a.Pulsar("SumarTeam2", 2);
        a.Pulsar("Restarrangos2");
        Assert.Equal((0, 0), (c.rangos2, a.Panel("r2_")));
        a.Pulsar("Sumarrangos2", 2);
        Assert.Equal((3, 2, 2), (c.team2, c.rangos2, a.Panel("r2_")));

        // Specialities never exceed the team size; Equilibrar trims them when the team shrinks.
        a.Pulsar("SumarMed2", 2);
        a.Pulsar("SumarArt2", 2);
        a.Pulsar("SumarGra2");
        Assert.Equal((2, 1, 0), (c.numeroMed2, c.numeroArt2, c.numeroGra2));
        a.Pulsar("RestarTeam2");
        Assert.Equal((1, 1, 2), (c.numeroMed2, c.numeroArt2, a.Panel("t2_")));
        Assert.Equal((1, 1, 0), (a.Panel("m2_"), a.Panel("a2_"), a.Panel("e2_")));
        a.Pulsar("SumarTeam2");

        // Rank 4 fills one of each speciality that the team size allows, and holds them.
        a.Pulsar("Sumarrangos1", 5);
        Assert.Equal((4, 4), (c.rangos1, a.Panel("r1_")));
        Assert.Equal((1, 1, 1, 1), (c.numeroMed1, c.numeroArt1, c.numeroTech1, c.numeroGra1));
        Assert.Equal((1, 1, 1, 1), (a.Panel("m1_"), a.Panel("a1_"), a.Panel("th1_"), a.Panel("e1_")));
        a.Pulsar("RestarTeam1", 2);
        a.Pulsar("SumarMed1");
        Assert.Equal((2, 1, 1, 0, 0), (c.team1, c.numeroMed1, c.numeroArt1, c.numeroTech1, c.numeroGra1));

        // CerrarMenu: surplus pigs go, each pig gets its rank (extra life, marks) and speciality,
        // the game un-pauses and team 1's first pig has the turn.
        a.Pulsar("CerrarMenu");
        Engine.Run(0.5f);
        Assert.False(c.MenuSeleccion.activeSelf || a.turnos.Pausa);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(a.equipo1[2] == null && a.equipo1[3] == null && a.equipo2[3] == null);
        Assert.Equal(a.equipo1.Take(2).Select(p => p.gameObject), a.turnos.players);
        Assert.Equal(a.equipo2.Take(3).Select(p => p.gameObject), a.turnos.enemigos);
        Assert.Equal(new[] { (3, 4, 30f), (1, 4, 30f) }, a.equipo1.Take(2).Select(p => (p.especialidad, p.rango, p.vida)));
        Assert.True(a.equipo1.Take(2).All(p => p.rango1.activeSelf && p.rango4.activeSelf));
        Assert.Equal(new[] { (3, 2, 25f), (1, 2, 25f), (0, 2, 25f) }, a.equipo2.Take(3).Select(p => (p.especialidad, p.rango, p.vida)));
        Assert.True(a.equipo2.Take(3).All(p => p.rango2.activeSelf && !p.rango3.activeSelf));
        Assert.Equal((1, 2, 1), (a.equipo2[0].grenadeamount, a.equipo2[0].curacionamount, a.equipo2[1].radiomissilamount));
        Assert.Same(a.equipo1[0], a.EnTurno());
        Assert.Same(a.equipo1[0].posInstancia, a.turnos.posInstancia);
    }

    [Fact]
    public void D2_los_equipos_se_turnan_con_reloj_se_hieren_recogen_cajas_y_gana_el_ultimo_en_pie()
    {
        var a = Equipos(2, 3);
        DisparoPlayer a0 = a.equipo1[0], a1 = a.equipo1[1], b0 = a.equipo2[0];

        // Team 1's pig aims: the dots start at its weapon; the acorn costs team 2's pig life.
        Assert.Same(a0, a.EnTurno());
        Assert.True(a0.scriptcerdo.Turno && !a1.scriptcerdo.Turno);
        Disparar(a, a0, b0, () => Assert.True(Cerca(Punto(), a0.posInstancia.position)));
        Assert.Equal((15f, 20f), (b0.vida, a0.vida));

        // Team 2's turn, with the clock; a crate falls to its pig on turn and is taken, one that
        // falls to team 1's pig waits; its dots start at its own weapon; its acorn hurts team 1.
        Assert.Same(b0, a.EnTurno());
        Engine.Run(1f);
        Assert.True(a.turnos.timeCount > 0.9f && a.turnos.cronoObj.GetComponent<Animator>().GetInteger("estado") == 1);
        var tomada = Caja(a, b0);
        var espera = Caja(a, a1);
        Engine.Run(1f);
        Assert.True(tomada == null && espera != null);
        Assert.True(Recogio(b0) && !Recogio(a1));
        Disparar(a, b0, a0, () => Assert.True(Cerca(Punto(), b0.posInstancia.position)));
        Assert.Equal((15f, 15f), (b0.vida, a0.vida));

        Assert.Same(a1, a.EnTurno());
        Disparar(a, a1, b0);
        Assert.Equal(10f, b0.vida);

        // Team 2 lets its clock run out: the warning 5 s before, then the turn goes to team 1.
        Assert.Same(b0, a.EnTurno());
        Engine.Run(21f);
        Assert.True(a.turnos.source.isPlaying);
        Engine.Run(7f);
        Assert.Same(a0, a.EnTurno());
        var otra = Caja(a, a0);
        Engine.Run(1f);
        Assert.True(otra == null && Recogio(a0));
        Disparar(a, a0, b0);

        Assert.Same(b0, a.EnTurno());
        Disparar(a, b0, a1);
        Assert.Same(a1, a.EnTurno());
        Disparar(a, a1, b0, segundos: 2.5f);

        // Team 2 is down: team 1 is the last standing, dances and the end canvas shows.
        Assert.False(b0 != null && b0.vivo);
        Assert.Empty(a.turnos.enemigos);
        Assert.True(a.turnos.canvasPrueba.activeSelf && a.turnos.canvasPrueba.GetComponent<Animator>().GetBool("derrota"));
        Assert.True(a0.scriptcerdo.Baile && a1.scriptcerdo.Baile);
        Engine.Run(30f);
        Assert.Same(a1, a.EnTurno()); // the match is over: no turn passes any more
    }

    [Fact]
    public void D2_la_granada_hiere_a_los_cerdos_del_equipo_2_menos_con_la_distancia()
    {
        var a = Equipos(3, 2);
        DisparoPlayer b0 = a.equipo2[0], b1 = a.equipo2[1];
        a.Apuntar(a.equipo1[0], b0.transform.position, granada: true);
        a.Soltar();
        Engine.Run(2.5f);
        var estallido = GameObject.FindGameObjectWithTag("Bala").transform.position;
        Engine.Click(a.nivel.botonGranada);
        Engine.Run(0.5f);
        // RadiusDamage's multiplayer branch: 15 at the blast, falling off to 0 at its radius of 4.
        foreach (var b in new[] { b0, b1 })
        {
            float d = (estallido - b.transform.position).magnitude;
            Assert.True(d < 4);
            Assert.Equal(15f * (1 - d / 4), 20 - b.vida, 3);
        }
    }

    [Fact]
    public void D2_si_el_ultimo_cerdo_del_equipo_1_muere_en_su_turno_el_reloj_del_equipo_2_pasa_el_turno()
    {
        var a = Equipos(2, 3);
        DisparoPlayer a0 = a.equipo1[0], a1 = a.equipo1[1], b0 = a.equipo2[0];
        Disparar(a, a0, a1);
        Disparar(a, b0, a1);
        Assert.Equal(10f, a1.vida);

        // Team 1's last pig blows itself up: its grenade goes off at the weapon's mouth, 1.3 from its middle.
        Assert.Same(a1, a.EnTurno());
        a.Apuntar(a1, b0.transform.position, granada: true);
        a.Soltar();
        Assert.True(Combate.Hasta(() => GameObject.FindGameObjectWithTag("Bala") != null, 1));
        Engine.Click(a.nivel.botonGranada);
        Engine.Run(6f);
        Assert.False(a1 != null && a1.vivo);
        Assert.Same(b0, a.EnTurno());
        Engine.Run(30f);
        Assert.Same(a0, a.EnTurno());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D2_el_cerdo_de_refuerzo_que_pide_el_equipo_2_se_suma_al_equipo_2()
    {
        var a = Equipos(3, 2);
        var cruz = a.turnos.Scope.GetComponent<croosScript>();
        cruz.playerPrefab = Combate.CerdoRefuerzo(a.nivel);
        DisparoPlayer b0 = a.equipo2[0], b1 = a.equipo2[1];
        Disparar(a, a.equipo1[0], b1);
        Assert.Same(b0, a.EnTurno());
        Assert.True(b0.scriptcerdo.Turno && !b1.scriptcerdo.Turno);

        // The cross falls with the paint's reward, as a press with the paint sets it (Botones.SetPintura serves team 1 only).
        cruz.rayoOplayer = true;
        Engine.Send(cruz, "caerayo");
        Assert.Single(a.turnos.players);
        Assert.Equal(3, a.turnos.enemigos.Count);
    }

    /// <summary>The arena after its setup menu: each team made smaller by the clicks, then the first turn.</summary>
    static Arena Equipos(int menos1, int menos2)
    {
        var a = Arena.Construir();
        Engine.Frame();
        a.Pulsar("RestarTeam1", menos1);
        a.Pulsar("RestarTeam2", menos2);
        a.Pulsar("CerrarMenu");
        Engine.Run(3f);
        return a;
    }

    static void Disparar(Arena a, DisparoPlayer cerdo, DisparoPlayer objetivo, System.Action alApuntar = null, float segundos = 6f)
    {
        a.Apuntar(cerdo, objetivo.transform.position);
        alApuntar?.Invoke();
        a.Soltar();
        Engine.Run(segundos);
    }

    static Vector3 Punto() => GameObject.FindGameObjectsWithTag("punto")[0].transform.position;

    static bool Cerca(Vector3 p, Vector3 q) => Mathf.Abs(p.x - q.x) < 2 && Mathf.Abs(p.y - q.y) < 2;

    static GameObject Caja(Arena a, DisparoPlayer cerdo) =>
        Object.Instantiate(a.caja, cerdo.transform.position + new Vector3(0, 3, 0), Quaternion.identity);

    static bool Recogio(DisparoPlayer c) => typeof(DisparoPlayer).GetFields()
        .Any(f => (f.Name.Contains("Recogi") || f.Name == "RayoReocida") && (bool)f.GetValue(c));
}
