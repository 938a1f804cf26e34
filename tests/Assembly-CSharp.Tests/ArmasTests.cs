// Job C5 (weapons, the poison dart among them), each played in a level 1 battle.
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds a level with Combate.Nivel, whose lambda equips the level's pigs (x.cerdos).
/// It throws with Combate.Lanzar, or with Elegir and then Arrastrar, and waits with Combate.Hasta,
/// which runs frames until its condition holds or the given seconds run out.
/// </summary>
public class ArmasTests : Escena
{
    [Fact]
    public void C5_el_dardo_envenena_y_el_rival_pierde_vida_en_su_siguiente_disparo_y_el_que_falla_pasa_el_turno()
    {
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].veneno = Escenas.Municion("Veneno");
            x.cerdos[0].veneno.AddComponent<DardoVeneno>();
        });
        var cerdo = n.cerdos[0];
        var rival = n.enemigos[0];
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetVeneno());
        // After one dart, the pig's venenoamount reads 2.
        Assert.Equal(2, cerdo.venenoamount);
        Assert.True(Combate.Hasta(() => rival.envenenado, 5));
        // The dart takes no life on impact: the rival keeps the 20 that the grenade checks below
        // also start from.
        Assert.Equal(20f, rival.vida);
        // The waits below treat corrutinaOn turning false, with cerdo on turn, as the turn having
        // come back.
        Assert.True(n.turnos.corrutinaOn);

        Combate.DisparaRival(rival);
        // The poison acts when the rival fires, so 20 − 5 leaves 15.
        Assert.Equal(15f, rival.vida);

        // A dart that lands on the ground short of the rival passes the turn 6 s after the throw.
        Assert.True(Combate.Hasta(() => cerdo.turno && !n.turnos.corrutinaOn, 25));
        Combate.Lanzar(n, cerdo, Vector3.zero, b => b.SetVeneno());
        // The two waits bracket the hand-over: nothing happens in the first 5.5 s, and the rival
        // is on turn within the next 4 s.
        Assert.False(Combate.Hasta(() => n.turnos.corrutinaOn, 5.5f));
        Assert.True(Combate.Hasta(() => rival.turno, 4));

        // Poison that takes its last 5 life kills it before it can fire.
        var bala = rival.pruebaobs;
        // 5 life minus the poison's 5 leaves 0.
        rival.vida = 5;
        Combate.DisparaRival(rival);
        Assert.Same(bala, rival.pruebaobs);
        Assert.True(!rival.vivo && !rival.source.isPlaying);
    }

    [Fact]
    public void C5_las_cuatro_granadas_estallan_con_el_boton_cada_una_con_su_efecto()
    {
        // Grenade, then (after the AI's turn) the healing grenade on the same hurt pig.
        var n = Combate.Nivel(x =>
        {
            // The healing grenade's fragment is a MetrallaSanacion, and its Proyectil is flagged
            // sanacion.
            x.cerdos[0].sanacion = Combate.Granada("Curativa", Combate.Fragmento<MetrallaSanacion>("Humo"));
            x.cerdos[0].sanacion.GetComponent<Proyectil>().sanacion = true;
        }, 1, 2);
        var cerdo = n.cerdos[0];
        var (r0, r1) = (n.enemigos[0], n.enemigos[1]);
        Combate.Lanzar(n, cerdo, r0.transform.position, b => b.SetGranada());
        // p is the blast point that Combate.Daño uses below to work out each pig's expected loss.
        var p = Combate.Detonar(n, r0);
        Assert.False(n.botonGranada.gameObject.activeSelf);
        // One frame lets the blast's damage land before life is read.
        Engine.Frame();
        // Daño(15, 4, p, pig) is the expected loss for damage 15 and radius 4. The final 3
        // compares to three decimal places.
        Assert.Equal(20 - Combate.Daño(15, 4, p, r0), r0.vida, 3);
        Assert.Equal(20 - Combate.Daño(15, 4, p, r1), r1.vida, 3);
        // r0, the aimed-at pig, loses more than r1, and r1 is still hurt, so the blast reaches
        // past its target.
        Assert.True(20 - r0.vida > 20 - r1.vida && r1.vida < 20);
        Assert.True(n.turnos.corrutinaOn);
        Combate.TurnoRival(n, cerdo);

        float antes = r0.vida;
        Combate.Lanzar(n, cerdo, r0.transform.position, b => b.SetCuracion());
        // After one healing throw, curacionamount reads 2.
        Assert.Equal(2, cerdo.curacionamount);
        Combate.Detonar(n, r0);
        Assert.True(Combate.Hasta(() => r0.vida != antes, 1));
        // The heal adds exactly 5 to what r0 had left.
        Assert.Equal(antes + 5, r0.vida, 3);

        // Strong grenade: its own blast (damage 25, radius 5) kills the pig it lands in and hurts
        // the pigs 3 units away; then napalm's fire burns the pig it falls on.
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        n = Combate.Nivel(x =>
        {
            x.cerdos[0].granadaFuerte = Combate.Granada("GranadaFuerte", Combate.Explosion(5, 25));
            var fuego = Combate.Fragmento<Metralla>("Fuego");
            // The napal flag makes this fragment the fire whose burn is checked at the end of the
            // test.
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
        // After one throw each, granadafuerteamount and, below, napalmamount both read 1.
        Assert.Equal(1, cerdo.granadafuerteamount);
        Combate.TurnoRival(n, cerdo);

        antes = r[2].vida;
        Combate.Lanzar(n, cerdo, r[2].transform.position, b => b.SetNapal());
        Combate.Detonar(n, r[2]);
        Assert.True(Combate.Hasta(() => r[2].vida != antes, 1));
        // The first change to r[2]'s life within a second is a burn of exactly 3.
        Assert.Equal(antes - 3, r[2].vida, 3);
        Assert.Equal(1, cerdo.napalmamount);
    }

    [Fact]
    public void C5_la_bellota_y_el_disparo_multiple_dañan_al_rival()
    {
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].multiple = Escenas.Municion("BalaMultiple");
            var db = x.cerdos[0].multiple.AddComponent<DestroyBalls>();
            (db.esBala, db.sonidoBala) = (true, Engine.Prefab("Sonido"));
            // The muzzle also in front along the aim: the multiple shot turns the weapon (LookAt),
            // and Escenas' muzzle at (0.5, 0.5, 0) then lies inside the pig's own body.
            x.cerdos[0].posInstancia.localPosition = new Vector3(0.5f, 0.5f, 1);
        });
        var (cerdo, rival) = (n.cerdos[0], n.enemigos[0]);
        // SetPiedra picks the acorn, and one hit takes 5, so 20 − 5 = 15.
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetPiedra());
        Assert.True(Combate.Hasta(() => rival.vida < 20, 5));
        Assert.Equal(15f, rival.vida);
        Assert.True(n.turnos.corrutinaOn);
        Combate.TurnoRival(n, cerdo);

        float antes = rival.vida;
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetMultiple(), 1);
        // Right after the throw, six objects carry the Bala tag.
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Bala").Length);
        Assert.Equal(1, cerdo.multipleamount);
        Assert.True(Combate.Hasta(() => n.turnos.corrutinaOn, 3));
        // The loss is at least 5 and a multiple of 5, which fits 5 per ball for however many of
        // the six hit.
        Assert.True(antes - rival.vida >= 5 && (antes - rival.vida) % 5 == 0);
    }

    [Fact]
    public void C5_el_disparo_multiple_que_falla_y_la_bola_de_pintura_que_cae_pasan_el_turno_una_vez_al_agotar_su_tiempo()
    {
        // Counts flips of turnPl over the given seconds. The condition never holds, so Hasta runs
        // the full span, and pl flips with each change; for example, true → false → true counts 2.
        int Cambios(Escenas.Nivel n, float segundos)
        {
            var (cambios, pl) = (0, n.turnos.turnPl);
            Combate.Hasta(() => { if (pl != n.turnos.turnPl) (cambios, pl) = (cambios + 1, !pl); return false; }, segundos);
            return cambios;
        }
        // A ball past its time limit ends the turn once and goes: the turn flips once, to the rival.
        // Six shots at the ground in front of the pig lie there until their 15 s run out.
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].multiple = Escenas.Municion("BalaMultiple");
            x.cerdos[0].multiple.AddComponent<DestroyBalls>();
            x.cerdos[0].posInstancia.localPosition = new Vector3(0.5f, 0.5f, 1);
        });
        // Aims 4 units to the pig's right at its own height, so the balls land on the ground short
        // of the rival.
        Combate.Lanzar(n, n.cerdos[0], n.cerdos[0].transform.position + new Vector3(4, 0, 0), b => b.SetMultiple(), 1);
        // There is exactly one flip in 20 s, so the six expiring balls pass the turn once, not six
        // times.
        Assert.Equal(1, Cambios(n, 20));
        Assert.True(n.enemigos[0].turno);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bala"));

        // A paint ball (not tagged Bala, which BotonTurno would take away) falls off the level's end.
        Engine.Reset();
        n = Combate.Nivel();
        var bola = Engine.Prefab("BolaPintura");
        bola.AddComponent<Rigidbody2D>();
        bola.AddComponent<CircleCollider2D>();
        bola.AddComponent<BolaPintura>();
        foreach (var b in new[] { n.turnos.botonGranada, n.turnos.botonUp, n.turnos.botonDown }) b.SetActive(true); // it finds them by tag
        // bola now holds the clone, so the null check below tests that the clone itself was
        // destroyed.
        bola = Object.Instantiate(bola, new Vector3(110, 5, 0), Quaternion.identity);
        Assert.Equal(1, Cambios(n, 12));
        Assert.True(n.enemigos[0].turno && bola == null);
    }

    [Fact]
    public void C5_el_misil_y_el_misil_teledirigido_con_sus_botones()
    {
        var n = Combate.Nivel(x =>
        {
            var c = x.cerdos[0];
            c.fuerzaMisil = 15;
            var m = Combate.Misil<MissilBehav>("Misil");
            (m.exploefx, m.autoprefab) = (Combate.Explosion(4, 15), m.gameObject);
            c.misil = m.gameObject;
            var rm = Combate.Misil<RadioMisil>("RadioMisil");
            (rm.exploefx, rm.autoprefab, rm.bulletSpeed) = (Combate.Explosion(4, 15), rm.gameObject, 10);
            c.radiomisil = rm.gameObject;
        });
        var (cerdo, rival) = (n.cerdos[0], n.enemigos[0]);
        // The missile is chosen without a throw; the drag then runs 300 along the unit vector from
        // the weapon to the rival.
        Combate.Elegir(n, b => b.SetMisil(), 1);
        Combate.Arrastrar(cerdo, (rival.transform.position - cerdo.arma.transform.position).normalized * 300);
        Assert.Equal(1, cerdo.missilamount);
        Assert.True(Combate.Hasta(() => rival.vida < 20, 3));
        Assert.True(n.turnos.corrutinaOn);
        Combate.TurnoRival(n, cerdo);

        // The steerable missile leaves at 45 degrees, over the rival; the down button turns it onto it.
        float antes = rival.vida;
        Combate.Elegir(n, b => b.SetRadioMisil(), 1);
        // Equal x and y in the drag give the 45 degree launch checked below.
        Combate.Arrastrar(cerdo, new Vector3(300, 300, 0));
        var up = GameObject.FindWithTag("rotarup");
        Assert.True(up.activeSelf && GameObject.FindWithTag("rotardown").activeSelf);
        var misil = GameObject.FindGameObjectWithTag("Bala").transform;
        var a = misil.position;
        Engine.Frame();
        // One frame's move gives the heading as atan2(dy, dx) in degrees, compared to whole
        // degrees.
        Assert.Equal(45f, Mathf.Atan2(misil.position.y - a.y, misil.position.x - a.x) * Mathf.Rad2Deg, 0);
        // A value below −15 means the rival lies more than 15 degrees under the level line from
        // the missile.
        float Angulo() => Mathf.Atan2(rival.transform.position.y - misil.position.y, rival.transform.position.x - misil.position.x) * Mathf.Rad2Deg;
        Assert.True(Combate.Hasta(() => Angulo() < -15, 2));
        // Six clicks take the heading from 45 to −15 degrees, 60 degrees in all, as the next check
        // shows.
        for (int i = 0; i < 6; i++) Engine.Click(GameObject.FindWithTag("rotardown").GetComponent<UnityEngine.UI.Button>());
        a = misil.position;
        Engine.Frame();
        Assert.Equal(-15f, Mathf.Atan2(misil.position.y - a.y, misil.position.x - a.x) * Mathf.Rad2Deg, 0);
        Assert.True(Combate.Hasta(() => rival.vida < antes, 3));
        // The up button is hidden again once the missile has hit.
        Assert.False(up.activeSelf);
        Assert.Equal(1, cerdo.radiomissilamount);
    }

    [Fact]
    public void C5_el_sedante_le_quita_un_turno_y_el_gas_de_precision_le_quita_puntería()
    {
        var n = Combate.Nivel(x =>
        {
            var c = x.cerdos[0];
            c.sedante = Escenas.Municion("Sedante");
            c.sedante.AddComponent<AudioSource>();
            c.sedante.AddComponent<Sedante>().Ronquido = Engine.Prefab("Ronquido");
            c.precision = Escenas.Municion("Precision");
            c.precision.AddComponent<AudioSource>();
            c.precision.AddComponent<BombaPrecision>();
            var nube = c.precision.AddComponent<CircleCollider2D>();
            (nube.isTrigger, nube.radius) = (true, 2);
        });
        var (cerdo, rival) = (n.cerdos[0], n.enemigos[0]);
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetSedante());
        Assert.True(Combate.Hasta(() => rival.dormido, 5));
        // The sedative dart takes 2, so 20 − 2 = 18.
        Assert.Equal(18f, rival.vida);
        // jugo records whether rival.turno was ever true while the turn came back to cerdo. False
        // means the rival's turn was skipped.
        bool jugo = false;
        Assert.True(Combate.Hasta(() => { jugo |= rival.turno; return cerdo.turno && !n.turnos.corrutinaOn; }, 10));
        Assert.False(jugo);
        Assert.False(rival.dormido);

        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetPrecision());
        // offPrecision grows in steps of 5 and ends above 5, so it is at least 10.
        Assert.True(Combate.Hasta(() => rival.offPrecision > 5, 5));
        Assert.Equal(0, rival.offPrecision % 5);
        // The turn routine has not started when the gas has acted, but it starts within the next 8
        // s.
        Assert.False(n.turnos.corrutinaOn);
        Assert.True(Combate.Hasta(() => n.turnos.corrutinaOn, 8));
        Assert.Equal(1, cerdo.precisionamount);
    }

    [Fact]
    public void C5_el_rayo_y_el_cerdo_de_refuerzo_caen_en_la_mira()
    {
        croosScript cruz = null;
        scopescript mira = null;
        var n = Combate.Nivel(x =>
        {
            cruz = GameObject.FindWithTag("cross").GetComponent<croosScript>();
            cruz.rayo = Engine.Prefab("Rayo");
            var impacto = Combate.Explosion(3, 15);
            impacto.transform.SetParent(cruz.rayo.transform, false);
            // The blast sits at local (0, −7, 10) under the Rayo prefab, which is the offset used
            // for golpe below.
            impacto.transform.localPosition = new Vector3(0, -7, 10);
            cruz.playerPrefab = Combate.CerdoRefuerzo(x);
            mira = GameObject.FindWithTag("botscopes").GetComponent<scopescript>();
            mira.velocity = 10;
        });
        var (cerdo, rival) = (n.cerdos[0], n.enemigos[0]);
        Combate.Elegir(n, b => b.SetRayo());
        Combate.Arrastrar(cerdo, Vector3.zero);
        Assert.True(cruz.gameObject.activeSelf);
        mira.rigth();
        // After rigth, the cross reaches the rival's x within 3 s; rigth2 is then called and
        // caerayo is sent straight to the cross.
        Assert.True(Combate.Hasta(() => cruz.transform.position.x >= rival.transform.position.x, 3));
        mira.rigth2();
        Engine.Send(cruz, "caerayo");
        var golpe = cruz.transform.position + new Vector3(0, -7, 10);
        Engine.Frame();
        // Daño(15, 3, golpe, rival) covers the lightning blast's damage 15 and radius 3 at the
        // expected impact point.
        Assert.Equal(20 - Combate.Daño(15, 3, golpe, rival), rival.vida, 3);
        Assert.Equal(0, cerdo.rayoamount);
        Assert.True(n.turnos.corrutinaOn);
        Combate.TurnoRival(n, cerdo);

        Combate.Elegir(n, b => b.SetPintura());
        Combate.Arrastrar(cerdo, Vector3.zero);
        mira.oaoao();
        // After oaoao, the cross reaches x ≤ −4 within 3 s; asgag is then called and the drop x is
        // kept.
        Assert.True(Combate.Hasta(() => cruz.transform.position.x <= -4, 3));
        mira.asgag();
        float donde = cruz.transform.position.x;
        Engine.Send(cruz, "caerayo");
        // With the paint weapon chosen, caerayo adds the reinforcement as a second entry in
        // turnos.players.
        Assert.Equal(2, n.turnos.players.Count);
        Assert.True(n.turnos.corrutinaOn);
        Assert.Equal(0, cerdo.paintamount);
        var refuerzo = n.turnos.players[1].GetComponent<DisparoPlayer>();
        Assert.True(Combate.Hasta(() => refuerzo.OnGround && refuerzo.transform.position.y < 1.1f, 10));
        // The reinforcement lands at the drop x to one decimal place, so it falls straight down.
        Assert.Equal(donde, refuerzo.transform.position.x, 1);
    }
}
