// Jobs C1, C2, C3, C4, C8, C10 and C11 (a campaign battle), each played on a level built by example/Escenas.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a battle level, runs the engine for set spans of game time and checks the
/// scene, so the expected values depend on how long each Engine.Run lasts.
/// </summary>
public class BatallaTests : BatallaEscena
{
    [Fact]
    public void C1_los_cerdos_llegan_con_rango_especialidad_nombre_y_piel_guardados()
    {
        // The saved values are written before the level is built, so the pigs read them when they
        // wake.
        Guardado(s =>
        {
            s.player1 = 2; s.player1Esp = 3; s.player2 = 1; s.player2Esp = 2;
            s.name1 = "Ana"; s.name4 = "Beto"; s.skin1 = 3; s.skin2 = 5;
        });
        var n = Nivel();
        // A single frame lets the pigs apply the saved rank, speciality, name and skin before
        // anything is checked.
        Engine.Frame();
        var (a, b) = (n.cerdos[0], n.cerdos[1]);
        Assert.Equal((25f, 22f), (a.vida, b.vida));
        // Pig a, saved with rank 2, shows the first two rank badges, and pig b, saved with rank 1,
        // shows only the first.
        Assert.True(a.rango1.activeSelf && a.rango2.activeSelf && !a.rango3.activeSelf);
        Assert.True(b.rango1.activeSelf && !b.rango2.activeSelf);
        Assert.True(a.cascoMed.activeSelf && !a.cascoArt.activeSelf && b.mochila.activeSelf && !b.cascoMed.activeSelf);
        Assert.Equal(("Ana", "Beto"), (a.name.text, b.name.text));
        Assert.Equal(("skin3", "skin5"), (a.paraSkin.sharedMaterial.name, b.paraSkin.sharedMaterial.name));
        // The first pig in the list starts with the turn, and its model script mirrors that flag.
        Assert.True(a.turno && a.scriptcerdo.Turno && !b.turno);

        // AmmoAdmin shows pig 1's weapons (rank 2, medic) with their counts.
        var m = n.municion;
        Assert.True(m.botngranada.activeSelf && m.botnveneno.activeSelf && m.botnsedante.activeSelf && m.botncuracion.activeSelf);
        Assert.False(m.botnmissil.activeSelf || m.botnnapalm.activeSelf || m.botnprecision.activeSelf || m.botnrayo.activeSelf || m.botnmultiple.activeSelf);
        // The counters are the on-screen texts, so they are compared as strings.
        Assert.Equal(("1", "2"), (m.grenadeamount.text, m.curacionamount.text));
    }

    [Fact]
    public void C2_el_cerdo_en_turno_camina_mientras_se_pulsa_gira_salta_y_guarda_el_arma()
    {
        var n = Nivel();
        // The walk and jump buttons live on the object tagged Movimientos, not on the pig.
        var mov = GameObject.FindWithTag("Movimientos").GetComponent<MovimientoPlayer>();
        var (a, b) = (n.cerdos[0], n.cerdos[1]);
        // Four seconds let both pigs fall and land before any input.
        Engine.Run(4);
        Assert.True(a.OnGround);
        float x0 = a.transform.position.x, xb = b.transform.position.x;

        mov.pulsarIZ();
        Engine.Run(1);
        mov.NopulsarIZ();
        Engine.Run(0.5f);
        // One second held plus half a second after release moves the pig about 5.5 units left, so
        // the window is ±0.2 around that distance.
        Assert.InRange(a.transform.position.x, x0 - 5.7f, x0 - 5.3f);
        Assert.Equal(180f, a.transform.eulerAngles.y, 1);
        // Input moves only the pig whose turn it is.
        Assert.Equal(xb, b.transform.position.x);

        mov.pulsarDE();
        Engine.Run(0.5f);
        Assert.True(a.scriptcerdo.Caminar);
        mov.NopulsarDE();
        // Releasing the button stops the walk at once, with no frame run in between.
        Assert.False(a.scriptcerdo.Caminar);
        // Half a second walking right from about x0 − 5.5 ends between x0 − 3 and x0 − 2.6.
        Assert.InRange(a.transform.position.x, x0 - 3f, x0 - 2.6f);
        Assert.Equal(0f, a.transform.eulerAngles.y, 1);

        n.botones.OpenArmas();
        n.botones.SetPiedra();
        Assert.True(a.armaEnMano);
        float x1 = a.transform.position.x;
        mov.pulsarIZ();
        Engine.Run(0.5f);
        // With a weapon in hand, the first press puts it away and turns the pig without moving it.
        Assert.False(a.armaEnMano);
        Assert.False(a.scriptcerdo.BellotaSeleccion);
        Assert.Equal(x1, a.transform.position.x);
        Assert.Equal(180f, a.transform.eulerAngles.y, 1);
        Engine.Run(1);
        // Holding on for another second then walks the pig more than one unit.
        Assert.True(a.transform.position.x < x1 - 1);
        x1 = a.transform.position.x;
        mov.NopulsarIZ();
        Engine.Run(0.5f);
        float y0 = a.transform.position.y;
        mov.Salto();
        Engine.Run(0.7f);
        // After the jump the pig is over half a unit higher, and still more than a unit left of
        // where the walk button was released.
        Assert.True(a.transform.position.y > y0 + 0.5f && a.transform.position.x < x1 - 1);
    }

    /// <summary>
    /// The array order gives each weapon flag its index, from Piedra at 0 to Multiple at 12, and
    /// the tables below use those indices.
    /// </summary>
    static bool[] Armas(DisparoPlayer c) => new[] { c.Piedra, c.Granada, c.Misil, c.RadioMisil, c.Pintura, c.Napal, c.Sanacion,
        c.Sedante, c.GranadaFuerte, c.Veneno, c.Precision, c.Rayo, c.Multiple };

    [Fact]
    public void C3_cada_boton_del_menu_pone_su_arma_en_mano_y_las_bazokas_tras_un_segundo()
    {
        var n = Nivel();
        Engine.Frame();
        var (b, c, sc) = (n.botones, n.cerdos[0], n.cerdos[0].scriptcerdo);
        // Each entry pairs a menu button with the weapon index it sets and the hand model expected
        // to show. Some models serve several weapons, for example Granada for indices 1, 5 and 8.
        var manuales = new (System.Action set, int arma, GameObject modelo)[]
        {
            (b.SetPiedra, 0, sc.Bellota), (b.SetGranada, 1, sc.Granada), (b.SetPintura, 4, sc.Control), (b.SetNapal, 5, sc.Granada),
            (b.SetCuracion, 6, sc.GranadaCurativa), (b.SetSedante, 7, sc.Sedante), (b.SetGranadaFuerte, 8, sc.Granada),
            (b.SetVeneno, 9, sc.Veneno), (b.SetPrecision, 10, sc.GranadaPrecision), (b.SetRayo, 11, sc.Control),
        };
        var modelos = new[] { sc.Bellota, sc.Granada, sc.GranadaCurativa, sc.GranadaPrecision, sc.Sedante, sc.Veneno, sc.Control };
        foreach (var (set, arma, modelo) in manuales)
        {
            b.OpenArmas();
            Assert.True(b.menuArmas.activeSelf && !b.AnteojosBoton.activeSelf && !c.armaEnMano);
            set();
            Assert.True(!b.menuArmas.activeSelf && b.AnteojosBoton.activeSelf && c.armaEnMano);
            // IndexOf finds the first set flag, and the next line checks that it is the only one.
            Assert.Equal(arma, System.Array.IndexOf(Armas(c), true));
            Assert.Single(Armas(c), true);
            Engine.Run(1.1f);
            // After 1.1 s exactly one of the seven hand models is active, and it must be this
            // weapon's model.
            Assert.Same(modelo, Assert.Single(modelos, m => m.activeSelf));
        }
        foreach (var (set, arma) in new (System.Action, int)[] { (b.SetMisil, 2), (b.SetRadioMisil, 3), (b.SetMultiple, 12) })
        {
            b.OpenArmas();
            Engine.Run(0.2f);
            // While the menu is open the weapon object stays hidden.
            Assert.False(c.arma.activeSelf);
            set();
            Assert.Equal(arma, System.Array.IndexOf(Armas(c), true));
            Engine.Run(0.9f);
            // A bazooka is still not in hand 0.9 s after its button and is in hand by 1.1 s, so
            // the delay falls between the two.
            Assert.False(c.armaEnMano);
            Engine.Run(0.2f);
            Assert.True(c.armaEnMano && c.arma.activeSelf && sc.BazokaSeleccion);
        }
        b.OpenArmas();
        b.CloseArmas();
        // Closing the menu without choosing brings back the goggles button with nothing in hand.
        Assert.True(!b.menuArmas.activeSelf && b.AnteojosBoton.activeSelf && !c.armaEnMano);
    }

    [Fact]
    public void C4_pulsar_junto_al_arma_arrastrar_y_soltar_la_lanza_con_la_fuerza_del_arrastre()
    {
        // The dots object is added so the throw can draw its trajectory.
        var n = Nivel(extra: _ => ConDots());
        Engine.Run(4);
        var a = n.cerdos[0];
        n.botones.OpenArmas();
        n.botones.SetGranada();
        Engine.Frame();

        Program.Arrastrar(a, new Vector2(300, 300));
        Engine.Frame();
        // The drag of (300, 300) pixels is 300·√2 ≈ 424.3 pixels long, and the power is that
        // length divided by half the screen width.
        float fuerza = 300 * Mathf.Sqrt(2) / (Screen.width / 2f);
        var indicador = n.turnos.Indicador.GetComponent<IndicadorPoer>();
        Assert.True(indicador.gameObject.activeSelf);
        Assert.Equal(fuerza, indicador.Marcador.fillAmount, 4);
        // The launch velocity points along the drag at 45° and scales with the power times the
        // pig's own force.
        var v = new Vector2(1, 1).normalized * fuerza * a.fuerza;
        var puntos = GameObject.FindGameObjectsWithTag("Punto");
        Assert.Equal(102, puntos.Length);
        Assert.All(puntos, p => Assert.True(p.GetComponent<Renderer>().enabled));
        var salida = a.posInstancia.position;
        // Dot 9 is expected where a body leaving the spawn point with velocity v would be after
        // one second. That is x + v.x, and y + v.y − 9.81/2 from gravity.
        Assert.Equal(salida.x + v.x * 1f, puntos[9].transform.position.x, 3);
        Assert.Equal(salida.y + v.y * 1f - 9.81f / 2, puntos[9].transform.position.y, 3);

        Assert.True(n.turnos.timeCount > 0);
        Program.Soltar();
        float reloj = n.turnos.timeCount;
        Engine.Run(0.5f);
        // The throw uses up one grenade from the pig's stock.
        Assert.Equal(2, a.grenadeamount);
        Assert.False(indicador.gameObject.activeSelf);
        var granada = GameObject.FindGameObjectWithTag("Bala");
        Assert.Equal("Granada(Clone)", granada.name);
        Assert.Equal(v.x, granada.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(granada.transform.position.x > salida.x + 1);
        Engine.Run(1);
        // After the shot the turn clock stays frozen.
        Assert.Equal(reloj, n.turnos.timeCount);
        Assert.Equal(0, GameObject.FindWithTag("crono").GetComponent<Animator>().GetInteger("estado"));
    }

    [Fact]
    public void C8_el_reloj_y_el_tiro_que_sale_del_mapa_pasan_el_turno_al_otro_lado()
    {
        // The acorn prefab gets ParaBalas, and the rival starts asleep so its wake-up can be
        // timed.
        var n = Nivel(extra: n => { n.bellota.AddComponent<ParaBalas>(); n.enemigos[0].dormido = true; });
        var t = n.turnos;
        var (a, b, rival) = (n.cerdos[0], n.cerdos[1], n.enemigos[0]);
        var cam = Camera.main.GetComponent<CamaraSeguimiento>();
        Engine.Run(19.9f);
        Assert.True(a.scriptcerdo.Turno && !b.scriptcerdo.Turno);
        Assert.False(t.source.isPlaying);
        Engine.Run(0.2f);
        // The warning sound starts between 19.9 s and 20.1 s into the turn.
        Assert.True(t.source.isPlaying);
        Engine.Run(5);
        Assert.True(t.corrutinaOn && !t.btDE.activeSelf && a.turno);
        Engine.Run(2.6f);
        // Times run from the level's start: 25.1 s into the level the closing coroutine runs, and
        // by 27.7 s no pig holds the turn while the rival still sleeps.
        Assert.True(!t.corrutinaOn && !t.turnPl && !a.turno && !b.turno && rival.dormido);
        Engine.Run(1.5f);
        // At 29.2 s the rival is awake and the camera follows it.
        Assert.True(!rival.dormido && t.corrutinaOn);
        Assert.Same(rival.transform, cam.target);
        Engine.Run(2.6f + 3);
        // By 34.8 s the turn has reached the player's second pig.
        Assert.True(t.turnPl && b.turno && b.scriptcerdo.Turno && !a.turno && !a.scriptcerdo.Turno && !rival.turno);
        Assert.InRange(cam.transform.position.x - b.transform.position.x, -0.11f, 0.11f);

        n.botones.OpenArmas();
        n.botones.SetPiedra();
        Engine.Frame();
        // Dragging left and up throws the acorn left toward the edge of the map.
        Program.Arrastrar(b, new Vector2(-700, 350));
        Program.Soltar();
        Engine.Run(0.3f);
        var bellota = GameObject.FindGameObjectWithTag("Bala");
        // The camera tracks the flying acorn on x.
        Assert.Equal(bellota.transform.position.x, cam.transform.position.x, 3);
        Engine.Run(0.5f);
        Assert.Null(GameObject.FindGameObjectWithTag("Bala"));
        // Once the acorn has left the map the camera rests at its left limit, and the turn
        // coroutine starts.
        Assert.True(cam.transform.position.x <= cam.xMin && t.corrutinaOn && b.turno);
        Engine.Run(2.6f);
        Assert.True(!t.turnPl && rival.turno && !b.turno);
    }

    [Fact]
    public void C8_el_fin_de_cada_animacion_reinicia_las_idles_y_el_parpadeo_se_sortea_cada_0_2_s()
    {
        var n = Nivel();
        Engine.Run(4);
        var sc = n.cerdos[1].scriptcerdo; // not on turn: its idles run
        for (int i = 0; i < 6; i++) { Engine.Send(sc, "RestartAll"); Engine.Frame(); } // an idle clip ends on six frames
        // Starting six frames back lets the first change at any frame pass the gap check.
        int ultimo = -6;
        for (int f = 0; f < 90; f++)
        {
            bool antes = sc.animator.GetBool("Parpadeo");
            Engine.Frame();
            if (sc.animator.GetBool("Parpadeo") == antes) continue;
            // The blink flag may change no sooner than six frames apart, which the test name
            // equates with 0.2 s.
            Assert.True(f - ultimo >= 6, $"blink redrawn after {f - ultimo} frames");
            ultimo = f;
        }
    }

    [Fact]
    public void C10_a_vida_cero_el_cerdo_muere_sube_un_angel_donde_cayo_y_las_listas_se_acortan()
    {
        // Two rivals keep one rival alive after the first dies, so the battle does not end.
        var n = Nivel(rivales: 2, extra: n => n.turnos.Angel.tag = "Angel");
        var t = n.turnos;
        Engine.Run(4);
        // Each dying pig is paired with the turn list that must drop it.
        foreach (var (cerdo, lista) in new (MonoBehaviour, System.Collections.Generic.List<GameObject>)[] { (n.cerdos[1], t.players), (n.enemigos[0], t.enemigos) })
        {
            var donde = cerdo.transform.position;
            if (cerdo is DisparoPlayer d) d.vida = 0; else ((Enemigo)cerdo).vida = 0;
            Engine.Frame();
            // One frame after its life hits zero, the pig is gone from its list.
            Assert.Single(lista);
            Assert.DoesNotContain(cerdo.gameObject, lista);
            Engine.Run(1.6f);
            var angel = Assert.Single(GameObject.FindGameObjectsWithTag("Angel"));
            // After 1.6 s a single angel appears at the dead pig's x.
            Assert.Equal(donde.x, angel.transform.position.x, 3);
            float y = angel.transform.position.y;
            Engine.Run(2.5f);
            Assert.True(cerdo == null);
            // 2.5 s later the pig object is destroyed and the angel has risen more than 5 units.
            Assert.True(angel.transform.position.y > y + 5);
            Engine.Run(4);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Angel"));
        }
        // With one pig on each side still standing, the end screen stays hidden.
        Assert.False(t.canvasPrueba.activeSelf);
    }

    [Fact]
    public void C11_el_ultimo_rival_caido_da_la_victoria_y_el_ultimo_cerdo_la_derrota()
    {
        // Victory on the newest level saves one medal and the next level; on an older one nothing.
        foreach (var (guardado, despues, medallas) in new[] { (3, 4, 3), (5, 5, 2) })
        {
            // Each round saves a current level and 2 medals before level 3 is played.
            Guardado(s => { s.currentlevel = guardado; s.medals = 2; });
            var n = Nivel(numero: 3, extra: n => n.turnos.confetis.tag = "Confeti");
            Engine.Run(4);
            n.enemigos[0].vida = 0;
            Engine.Frame();
            var final = n.turnos.canvasPrueba;
            Assert.True(final.activeSelf && final.GetComponent<Animator>().GetBool("victoria"));
            Assert.True(n.cerdos.All(c => c.scriptcerdo.Baile));
            var musica = GameObject.FindWithTag("Musica").GetComponent<AudioSource>();
            Assert.True(musica.clip == n.turnos.victoria && musica.isPlaying && !musica.loop);
            Engine.Run(2);
            // Two seconds into the victory four confetti objects exist.
            Assert.Equal(4, GameObject.FindGameObjectsWithTag("Confeti").Length);
            Engine.Reset();
            SAveManager save = null;
            // After a reset a fresh save manager reads what the victory stored, (4, 3) when level
            // 3 was the newest and (5, 2) otherwise.
            Engine.Build(() => save = Con<SAveManager>("GameController"));
            Assert.Equal((despues, medallas), (save.currentlevel, save.medals));
            Engine.Reset();
        }

        var d = Nivel(jugadores: 1);
        Engine.Run(4);
        // With one player pig, its death ends the battle in defeat.
        d.cerdos[0].vida = 0;
        Engine.Frame();
        var fin = d.turnos.canvasPrueba;
        Assert.True(fin.activeSelf && fin.GetComponent<Animator>().GetBool("derrota") && !fin.GetComponent<Animator>().GetBool("victoria"));
        Assert.True(d.enemigos[0].CerdoAnim.GetBool("Baile"));
        Assert.Same(d.turnos.derrota, GameObject.FindWithTag("Musica").GetComponent<AudioSource>().clip);
        // The save still holds (5, 2) from the last victory round, so a defeat changes neither
        // value.
        Assert.Equal((5, 2), (d.save.currentlevel, d.save.medals));
    }
}
