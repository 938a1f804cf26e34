// Job C5 (weapons) and issue 4's gap 1 (the poison dart), each played in a level 1 battle.
using UnityEngine;
using Xunit;

public class ArmasTests : Escena
{
    [Fact]
    public void C5_el_dardo_envenena_y_el_rival_pierde_vida_en_su_siguiente_disparo()
    {
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].veneno = Escenas.Municion("Veneno");
            x.cerdos[0].veneno.AddComponent<DardoVeneno>();
        });
        var cerdo = n.cerdos[0];
        var rival = n.enemigos[0];
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetVeneno());
        Assert.Equal(2, cerdo.venenoamount);
        Assert.True(Combate.Hasta(() => rival.envenenado, 5));
        Assert.Equal(20f, rival.vida);
        Assert.True(n.turnos.corrutinaOn);

        Combate.DisparaRival(rival);
        Assert.Equal(15f, rival.vida);
    }

    [Fact]
    public void C5_las_cuatro_granadas_estallan_con_el_boton_cada_una_con_su_efecto()
    {
        // Grenade, then (after the AI's turn) the healing grenade on the same hurt pig.
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].sanacion = Combate.Granada("Curativa", Combate.Fragmento<MetrallaSanacion>("Humo"));
            x.cerdos[0].sanacion.GetComponent<Proyectil>().sanacion = true;
        }, 1, 2);
        var cerdo = n.cerdos[0];
        var (r0, r1) = (n.enemigos[0], n.enemigos[1]);
        Combate.Lanzar(n, cerdo, r0.transform.position, b => b.SetGranada());
        var p = Combate.Detonar(n, r0);
        Assert.False(n.botonGranada.gameObject.activeSelf);
        Engine.Frame();
        Assert.Equal(20 - Combate.Daño(15, 4, p, r0), r0.vida, 3);
        Assert.Equal(20 - Combate.Daño(15, 4, p, r1), r1.vida, 3);
        Assert.True(20 - r0.vida > 20 - r1.vida && r1.vida < 20);
        Assert.True(n.turnos.corrutinaOn);
        Combate.TurnoRival(n, cerdo);

        float antes = r0.vida;
        Combate.Lanzar(n, cerdo, r0.transform.position, b => b.SetCuracion());
        Assert.Equal(2, cerdo.curacionamount);
        Combate.Detonar(n, r0);
        Assert.True(Combate.Hasta(() => r0.vida != antes, 1));
        Assert.Equal(antes + 5, r0.vida, 3);

        // Strong grenade: its own blast (damage 25, radius 5) kills the pig it lands in and hurts
        // the pigs 3 units away; then napalm's fire burns the pig it falls on.
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        n = Combate.Nivel(x =>
        {
            var fuerte = Engine.Prefab("ExplosionFuerte");
            var rd = fuerte.AddComponent<RadiusDamage>();
            (rd.expRadius, rd.damage) = (5, 25);
            x.cerdos[0].granadaFuerte = Combate.Granada("GranadaFuerte", fuerte);
            var fuego = Combate.Fragmento<Metralla>("Fuego");
            fuego.GetComponent<Metralla>().napal = true;
            x.cerdos[0].napal = Combate.Granada("Napal", fuego);
        }, 1, 3);
        cerdo = n.cerdos[0];
        var r = n.enemigos.ToArray();
        Combate.Lanzar(n, cerdo, r[1].transform.position, b => b.SetGranadaFuerte());
        p = Combate.Detonar(n, r[1]);
        Engine.Frame();
        Assert.False(r[1].vivo);
        Assert.Equal(20 - Combate.Daño(25, 5, p, r[0]), r[0].vida, 3);
        Assert.Equal(20 - Combate.Daño(25, 5, p, r[2]), r[2].vida, 3);
        Assert.Equal(1, cerdo.granadafuerteamount);
        Combate.TurnoRival(n, cerdo);

        antes = r[2].vida;
        Combate.Lanzar(n, cerdo, r[2].transform.position, b => b.SetNapal());
        Combate.Detonar(n, r[2]);
        Assert.True(Combate.Hasta(() => r[2].vida != antes, 1));
        Assert.Equal(antes - 3, r[2].vida, 3);
        Assert.Equal(1, cerdo.napalmamount);
    }
}
