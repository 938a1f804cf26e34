// Jobs C6 (scenery), C7 (supply crates), C9 (AI turn) and C12 (in-level menus), each played in a
// campaign level that example/Escenas.cs builds, with the scene objects each job adds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenery, crate, AI-turn and menu tests, each run in a level from Escena.Nivel. Prefabs carry
/// tags of their own, so Copias can count the live copies of each effect with
/// FindGameObjectsWithTag.
/// </summary>
public class EscenarioTests : Escena
{
    /// <summary>A prefab with a tag of its own, so the test can count its copies.</summary>
    static GameObject Efecto(string tag)
    {
        // The tag is set on the prefab itself, so every Instantiate copy carries it and Copias
        // counts them.
        var g = Engine.Prefab(tag);
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Destroyed copies drop out of this count, so a test can see both creation and clean-up.
    /// </summary>
    static int Copias(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>A body in the explosions' layer (EnemyLayer), as the level's scenery is.</summary>
    static GameObject Pieza(string nombre, float x, float y, bool cuerpo = true, bool caja = true)
    {
        // Gravity scale 0 keeps each piece where it was placed. cuerpo false leaves it without a
        // Rigidbody2D (the first TNT crate), and caja false skips the box collider (the rock,
        // which gets a polygon collider instead).
        var g = new GameObject(nombre) { tag = "destr", layer = Escenas.EnemyLayer };
        g.transform.position = new Vector3(x, y, 0);
        if (cuerpo) g.AddComponent<Rigidbody2D>().gravityScale = 0;
        if (caja) g.AddComponent<BoxCollider2D>();
        return g;
    }

    static GameObject Explosion(float radio = 4)
    {
        // Explosion prefab tagged "explosion" whose RadiusDamage reaches 4 units unless told
        // otherwise.
        var e = Efecto("explosion");
        e.AddComponent<RadiusDamage>().expRadius = radio;
        return e;
    }

    /// <summary>A UI button whose onClick the scene wires to a handler.</summary>
    static Button Boton(UnityAction accion)
    {
        // Engine.Click on this button runs the handler the same way a scene's own wiring would.
        var b = new GameObject("Boton").AddComponent<Button>();
        b.onClick.AddListener(accion);
        return b;
    }

    static void Hasta(System.Func<bool> condicion, float segundos = 40)
    {
        // Fails the test unless Combate.Hasta reports the condition met within segundos (40 by
        // default).
        Assert.True(Combate.Hasta(condicion, segundos));
    }

    // ---------------- C6 scenery ----------------

    [Fact]
    public void C6_rocas_y_puentes_se_rompen_por_etapas_y_la_tnt_explota_en_cadena()
    {
        // sprites[0] is expected before any hit and sprites[2] once the rock reaches estado 2.
        var sprites = new List<Sprite> { new Sprite("entera"), new Sprite("rota"), new Sprite("casi") };
        Destruible roca = null; puentes puente = null; GameObject tnt = null, tnt2 = null;
        var n = Nivel(n =>
        {
            var r = Pieza("Roca", 0, 0.5f, caja: false);
            r.AddComponent<SpriteRenderer>();
            r.AddComponent<PolygonCollider2D>();
            roca = r.AddComponent<Destruible>();
            roca.Rompible = true;
            roca.particulas = Efecto("escombros");
            var deco = r.AddComponent<Decorados>();
            // Slot 0 is an empty list and tipo 1 selects slot 1, so the rock's stages come from
            // sprites.
            deco.SpriteStore = new List<Decorados.listasSprite> { new Decorados.listasSprite { listaInd = new List<Sprite>() },
                                                                  new Decorados.listasSprite { listaInd = sprites } };
            deco.tipo = 1;

            var p = Pieza("Puente", 2, 2);
            puente = p.AddComponent<puentes>();
            var d = p.AddComponent<Destruible>();
            d.espuente = true;
            d.puenteScript = puente;
            puente.particulas = Efecto("polvo");
            // The bridge's three stage objects are public fields filled by reflection with child
            // objects of the bridge.
            foreach (var campo in new[] { "objeto1", "objeto2", "objeto3" })
            {
                var parte = new GameObject(campo);
                parte.transform.SetParent(p.transform, false);
                typeof(puentes).GetField(campo).SetValue(puente, parte);
            }

            // Crate one at x 1 has no body; crate two at x 3.5 has one. From (1, 0.5) the rock
            // (distance 1), the bridge (about 1.8) and crate two (2.5) all lie inside radius 4.
            // From (3.5, 0.5) the rock (3.5) and the bridge (about 2.1) are reached again.
            foreach (var (x, cuerpo) in new[] { (1f, false), (3.5f, true) })
            {
                var t = Pieza("TNT", x, 0.5f, cuerpo).AddComponent<tntscript>();
                t.chispas = Efecto("chispas");
                t.metralla = Explosion();
                t.explomov = Efecto("explomov");
                if (cuerpo) tnt2 = t.gameObject; else tnt = t.gameObject;
            }
        });
        Engine.Run(0.5f);
        // Before any hit the rock shows its first sprite and the bridge only its first stage.
        Assert.Same(sprites[0], roca.GetComponent<SpriteRenderer>().sprite);
        Assert.True(puente.objeto1.activeSelf && !puente.objeto2.activeSelf);

        // An acorn falls on the first crate of TNT; its blast hits the rock, the bridge and the second crate, whose blast hits them again.
        Object.Instantiate(n.bellota, new Vector3(1, 4, 0), Quaternion.identity);
        Engine.Run(1.5f);
        // Both crates are gone, and each left one spark, one explomov and one explosion copy: two
        // of each.
        Assert.True(tnt == null && tnt2 == null);
        Assert.Equal((2, 2, 2), (Copias("chispas"), Copias("explomov"), Copias("explosion")));
        Assert.Equal(2, roca.estado);
        Assert.Same(sprites[2], roca.GetComponent<SpriteRenderer>().sprite);
        // Two blasts took the bridge to its third stage, with the first two stages hidden.
        Assert.True(!puente.objeto1.activeSelf && !puente.objeto2.activeSelf && puente.objeto3.activeSelf);

        // A grenade detonated beside them breaks both (a throw shows the grenade button first).
        n.botonGranada.gameObject.SetActive(true);
        // Placed beside the rock; the click on the grenade button after one frame is what sets it
        // off.
        Object.Instantiate(n.granada, new Vector3(1, 1, 0), Quaternion.identity);
        Engine.Frame();
        Engine.Click(n.botonGranada);
        Engine.Run(0.5f);
        Assert.True(roca == null && puente == null);
        // Both pieces are destroyed, each leaving exactly one debris or dust effect.
        Assert.Equal((1, 1), (Copias("escombros"), Copias("polvo")));
    }

    [Fact]
    public void C6_el_campo_de_minas_lanza_por_los_aires_a_los_cerdos()
    {
        var n = Nivel(n =>
        {
            var campo = new GameObject("CampoMinas");
            campo.transform.position = new Vector3(0, 0.5f, 0);
            var caja = campo.AddComponent<BoxCollider2D>();
            caja.isTrigger = true;
            // A trigger 20 wide and 1 high at y 0.5 spans both pigs' ground; the (1, 1) arguments
            // give one player pig and one rival.
            caja.size = new Vector2(20, 1);
            var minas = campo.AddComponent<CampoMinas>();
            minas.minas = Efecto("mina");
            minas.fuerza = 1;
        }, 1, 1);
        float antes = n.cerdos[0].transform.position.y;
        Engine.Run(1.5f);
        Assert.True(Copias("mina") >= 2);
        // Within 1.5 s at least two mines went off, and each pig rose more than 50 units from its
        // starting height.
        Assert.True(n.cerdos[0].transform.position.y > antes + 50);
        Assert.True(n.enemigos[0].transform.position.y > antes + 50);
    }

    // ---------------- C7 supply crates ----------------

    /// <summary>The crate prefab: a body, Envios pointing at itself, and one icon prefab per reward, tagged with its name.</summary>
    static GameObject Caja()
    {
        var c = Engine.Prefab("Caja");
        c.AddComponent<Rigidbody2D>();
        c.AddComponent<BoxCollider2D>();
        var e = c.AddComponent<Envios>();
        // The crate's Envios refers to its own prefab.
        e.thisPrefab = c;
        e.sonidoAlegria = Efecto("alegria");
        // Each GameObject field still null gets an icon prefab tagged with the field's name.
        // Fields set just above are skipped because the null test is made per field as the loop
        // reaches it. Only the newSkin icon is marked esSkin.
        foreach (var f in typeof(Envios).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(e) == null))
        {
            var icono = Efecto(f.Name);
            icono.AddComponent<IconosBehave>().esSkin = f.Name == "newSkin";
            f.SetValue(e, icono);
        }
        return c;
    }

    [Fact]
    public void C7_cae_una_caja_de_refuerzo_y_el_cerdo_en_turno_recoge_granadas_que_vuelan_al_boton_de_armas()
    {
        var n = Nivel(n =>
        {
            n.save.player1 = n.cerdos[0].rango = 4; // rank 4: every weapon's button is shown (the first turn's buttons may come before the pig's Start reads its rank)
            var camara = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
            camara.xMin = -10; camara.xMax = -6; // the drop falls between xMin + 2 and xMax - 2: on the first pig, at x = -8
            var refuerzo = new GameObject("Refuerzos").AddComponent<MunicionesRefuerzo>();
            // paratesteo is set so the reinforcement drop happens in this test; prefabCaja is the
            // crate it spawns.
            refuerzo.paratesteo = true;
            refuerzo.prefabCaja = Caja();
        }, 1, 1);
        var cerdo = n.cerdos[0];
        Engine.Run(2.9f);
        // By 2.9 s the pig has its turn, with the grenade button shown and the default 3 grenades.
        Assert.True(cerdo.turno && n.municion.botngranada.activeSelf);
        Assert.Equal(3, cerdo.grenadeamount);
        Random.InitState(14); // the crate rolls grenades, 2 of them
        Hasta(() => Copias("alegria") > 0, 10);
        // 3 + 2 = 5 grenades after the pickup; the ammo counter text follows.
        Assert.Equal(5, cerdo.grenadeamount);
        Assert.True(cerdo.GranadaRecogidas);
        Assert.Equal("5", n.municion.grenadeamount.text);
        var iconos = GameObject.FindGameObjectsWithTag("Granada");
        Assert.Equal(3, iconos.Length);
        var seleccion = GameObject.FindGameObjectWithTag("seleccion").transform.position;
        Engine.Frame();
        // The seleccion button's position is read as screen coordinates and turned into the world
        // point the icons fly to.
        var destino = Camera.main.ScreenToWorldPoint(new Vector3(seleccion.x, seleccion.y, 0));
        float lejos = Vector2.Distance(iconos[0].transform.position, destino);
        Engine.Run(0.3f);
        // After 0.3 s the first icon has covered more than half of its starting distance.
        Assert.True(Vector2.Distance(iconos[0].transform.position, destino) < lejos / 2);
        Engine.Run(3);
        Assert.Equal(0, Copias("Granada"));
        Assert.Equal(5, cerdo.grenadeamount); // the crate is gone: nothing more to collect
    }

    [Fact]
    public void C7_la_caja_reemplaza_el_arma_sin_boton_solo_la_recoge_el_cerdo_en_turno_y_la_de_recompensa_guarda_una_skin()
    {
        var n = Nivel(); // rank 0 and no speciality: no grenade button
        var (uno, dos) = (n.cerdos[0], n.cerdos[1]);
        var caja = Caja();
        // At 4 s the first pig has the turn and no grenade button.
        Engine.Run(4);
        Assert.True(uno.turno && !n.municion.botngranada.activeSelf);

        // The crate under the second pig is not its turn, so it must stay (ajena != null) and
        // leave that pig's 3 grenades alone.
        var ajena = Object.Instantiate(caja, dos.transform.position, Quaternion.identity);
        Random.InitState(14); // grenades, 2 of them
        Object.Instantiate(caja, uno.transform.position, Quaternion.identity);
        Engine.Run(0.2f);
        // Without a grenade button the pig in turn ends with 2, not 3 + 2: the crate's roll
        // replaces the weapon and the button appears.
        Assert.Equal((2, 3), (uno.grenadeamount, dos.grenadeamount));
        Assert.True(n.municion.botngranada.activeSelf);
        Assert.True(ajena != null);

        caja.GetComponent<Envios>().esReward = true; // read in Awake, so set on the prefab
        Random.InitState(0); // skin slot 8
        Object.Instantiate(caja, uno.transform.position, Quaternion.identity);
        Engine.Run(0.2f);
        // Skin slot 8 is set and one newSkin icon appears. The SAveManager built afterwards reads
        // 1, so the reward went to the file.
        Assert.Equal(1, n.save._skinarray[8]);
        Assert.Equal(1, Copias("newSkin"));
        SAveManager leido = null;
        Engine.Build(() => leido = Con<SAveManager>());
        Assert.Equal(1, leido._skinarray[8]);
    }

    // ---------------- C9 AI turn ----------------

    [Fact]
    public void C9_el_cerdo_rival_apunta_a_un_cerdo_al_azar_y_dispara_una_granada_que_explota()
    {
        var n = Nivel(n =>
        {
            n.turnos.cronoTime = 6; // the player's clock runs out soon
            var e = n.enemigos[0];
            // Equal heights and no offset make the throw fixed, which the velocity checks below
            // depend on.
            e.heightMin = e.heightMax = 5;
            e.offPrecision = 0;
            e.municion = Escenas.Municion("GranadaEnemiga");
            var g = e.municion.AddComponent<GranadaEnemigo>();
            g.chispas = Efecto("chispas");
            g.metralla = Explosion();
        });
        var rival = n.enemigos[0];
        Hasta(() => rival.turno, 15);
        Hasta(() => rival.CerdoAnim.GetBool("Disparo"), 5);
        Engine.Send(rival.CerdoAnim.GetComponent<EventosEnemigos>(), "EventDisparo", 1); // the firing clip's event

        // From the height drawn (5 above itself) and no miss, the throw reaches one of the player pigs on the left.
        var r = rival.transform.position;
        // vy is the launch speed needed to rise r.y + 5, and tiempo the time to come back to
        // launch height. For r.y = 0: vy = √98 ≈ 9.90 and tiempo ≈ 2.02 s.
        float vy = Mathf.Sqrt(2 * 9.8f * (r.y + 5)), tiempo = 2 * vy / 9.8f;
        var v = rival.pruebaobs.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(vy, v.y, 3);
        // The x speed must fit exactly one player pig through this per-pig formula. Assert.Single
        // also fails if two pigs fit or none does.
        var blanco = Assert.Single(n.cerdos, c => Mathf.Abs(-(r.x - c.transform.position.x - Mathf.Abs(c.transform.position.y - r.y) - 1) / tiempo - v.x) < 1e-3f);
        Assert.False(rival.turno || rival.CerdoAnim.GetBool("Disparo"));
        // Firing ends the rival's turn, clears Disparo and leaves it facing 180° about y.
        Assert.Equal(180, rival.transform.eulerAngles.y, 1);

        Hasta(() => blanco.vida < 20, 8);
        Assert.Equal(1, Copias("chispas"));
        // The hit brings the target below 20 life, leaves one spark copy and removes the rival's
        // test projectile.
        Assert.True(rival.pruebaobs == null);
    }

    [Fact]
    public void C9_el_rival_camuflado_se_descubre_en_su_turno_o_al_recibir_un_golpe()
    {
        var n = Nivel(n =>
        {
            n.turnos.cronoTime = 6;
            foreach (var e in n.enemigos)
            {
                e.Camuflaje = true;
                e.partBox = Efecto("astillas");
                var piel = new GameObject("Piel");
                piel.transform.SetParent(e.transform, false);
                e.cerdoSkin.Add(piel);
            }
        }, 1, 2);
        var (primero, segundo) = (n.enemigos[0], n.enemigos[1]);
        Engine.Frame();
        // One frame in, a camouflaged rival shows its surprise box, has health disabled and its
        // skin hidden.
        Assert.True(primero.cajaSorpresa.activeSelf && !primero.health.enabled && !primero.cerdoSkin[0].activeSelf);

        // An acorn on the second one unmasks it and does half its damage.
        Object.Instantiate(n.bellota, segundo.transform.position + new Vector3(0, 3, 0), Quaternion.identity);
        Hasta(() => !segundo.Camuflaje, 3);
        // 20 − 2.5 = 17.5 after the acorn.
        Assert.Equal(20 - 2.5f, segundo.vida);
        Assert.True(segundo.health.enabled && segundo.cerdoSkin[0].activeSelf && !segundo.cajaSorpresa.activeSelf);

        // The first one unmasks 1.5 s after its turn comes.
        Hasta(() => primero.turno, 15);
        Engine.Run(1.4f);
        // The 1.5 s reveal falls between the checks: still hidden at 1.4 s, unmasked by 1.6 s.
        Assert.True(primero.Camuflaje);
        Engine.Run(0.2f);
        Assert.False(primero.Camuflaje);
        Assert.True(primero.health.enabled && primero.cerdoSkin[0].activeSelf && !primero.cajaSorpresa.activeSelf);
        // Unmasking resizes the capsule collider to 1 by 2.
        Assert.Equal((1f, 2f), (primero.GetComponent<CapsuleCollider2D>().size.x, primero.GetComponent<CapsuleCollider2D>().size.y));
        // One splinter effect per unmasking, two in all.
        Assert.Equal(2, Copias("astillas"));
    }

    // ---------------- C12 in-level menus ----------------

    [Fact]
    public void C12_los_prismaticos_sueltan_la_camara_amplian_al_tocar_paran_el_reloj_y_la_camara_se_desplaza_con_sus_botones()
    {
        var n = Nivel();
        var b = n.botones;
        var camara = Camera.main;
        var seguir = camara.GetComponent<CamaraSeguimiento>();
        Engine.Run(4);
        var anteojos = Boton(b.AbrirAnteojos);
        Engine.Click(anteojos);
        // Opening the binoculars stops camera follow, pauses turns, shows the viewer and both pan
        // buttons, and stops the clock's animator.
        Assert.True(!seguir.movimiento && n.turnos.Pausa && b.ImagenVisor.activeSelf && b.izcam.activeSelf && b.decam.activeSelf);
        Assert.False(b.cronoObj.GetComponent<Animator>().enabled);
        float reloj = n.turnos.timeCount;
        Engine.Run(1);
        // With Pausa set, timeCount does not move during that second.
        Assert.Equal(reloj, n.turnos.timeCount);

        // A touch zooms in where it lands; letting go zooms back out.
        var inicio = camara.transform.position;
        Input.mousePosition = new Vector3(1440, 540, 0);
        // The world point is taken before the zoom, while the camera still has its normal size.
        var punto = camara.ScreenToWorldPoint(Input.mousePosition);
        Input.SetMouseButton(true);
        Engine.Frame();
        Assert.Equal(5, camara.orthographicSize);
        Assert.Equal((punto.x, punto.y), (camara.transform.position.x, camara.transform.position.y));
        Input.SetMouseButton(false);
        Engine.Frame();
        // Releasing restores this size and the exact starting position.
        Assert.Equal(9.726628f, camara.orthographicSize);
        Assert.Equal(inicio, camara.transform.position);

        // The pan buttons move it 5 units a second while held, and stop at the map's edge.
        Engine.Click(Boton(b.MoverCamDE));
        Engine.Run(1);
        Engine.Click(Boton(b.DejardeMover));
        Engine.Run(0.5f);
        // Held for 1 s at 5 units a second, then released: the half second after DejardeMover adds
        // nothing.
        Assert.Equal(inicio.x + 5, camara.transform.position.x, 1);
        Engine.Click(Boton(b.MoverCamIZ));
        Engine.Run(4);
        Assert.False(b.pointerDown);
        // Four seconds left would be 20 units; the camera stops within 0.2 of xMin, and
        // pointerDown is cleared at the edge.
        Assert.InRange(camara.transform.position.x, seguir.xMin - 0.2f, seguir.xMin);

        Engine.Click(anteojos);
        // A second click undoes every change, and the clock runs again.
        Assert.True(seguir.movimiento && !n.turnos.Pausa && !b.ImagenVisor.activeSelf && b.cronoObj.GetComponent<Animator>().enabled);
        Engine.Run(1);
        Assert.True(n.turnos.timeCount > reloj + 0.9f);
    }

    [Fact]
    public void C12_la_pausa_para_el_tiempo_y_desde_ella_se_vuelve_a_la_campana_o_al_primer_menu()
    {
        Escenas.Nivel otro = null;
        Engine.SceneNames = Escenas.Nombres;
        // For build index 2 and up, the loader builds a battle for level index − 1 and keeps it in
        // otro, so the reloaded level's buttons can be clicked.
        Engine.SceneLoader = (nombre, indice) => { if (indice >= 2) otro = Escenas.Batalla(indice - 1); };
        var n = Nivel();
        var b = n.botones;
        Engine.Run(4);
        Engine.Click(Boton(b.AbrirPausa));
        Assert.True(b.menuPausa.activeSelf && !b.AnteojosBoton.activeSelf && !b.botonArmas.activeSelf);
        // Pausing sets Time.timeScale to 0, so the clock holds over 2 s.
        Assert.Equal(0, Time.timeScale);
        float reloj = n.turnos.timeCount;
        Engine.Run(2);
        Assert.Equal(reloj, n.turnos.timeCount);

        Engine.Click(Boton(b.CerrarPausa));
        Assert.True(!b.menuPausa.activeSelf && b.AnteojosBoton.activeSelf && b.botonArmas.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(1);
        Assert.True(n.turnos.timeCount > reloj);

        Engine.Click(Boton(b.RecargarPartida));
        Engine.Frame();
        Assert.Equal("MenuCampaña", SceneManager.GetActiveScene().name);
        // The level is destroyed on the scene change; the Unity object then compares equal to
        // null.
        Assert.True(n.turnos == null);
        SceneManager.LoadScene(2); // the map loads level 1 again
        Engine.Frame();
        Engine.Click(Boton(otro.botones.RecargarMultiplayer));
        Engine.Frame();
        // RecargarMultiplayer from the reloaded level goes to FirstMenu.
        Assert.Equal("FirstMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void C12_los_regalos_salen_en_el_nivel_mas_nuevo_y_los_sustitutos_en_uno_ya_pasado()
    {
        // The save says level 3 is the newest reached before the level is built.
        Guardado(s => s.currentlevel = 3);

        var listas = new Dictionary<int, (GameObject regalo, GameObject sustituto)>();
        Nivel(n =>
        {
            // One gift group for stage 3 (the newest) and one for stage 2 (already passed).
            foreach (int fase in new[] { 3, 2 })
            {
                var r = new GameObject("Regalos").AddComponent<RegalosPuntuales>();
                r.numeroFase = fase;
                r.regalos.Add(new GameObject("Regalo"));
                r.sustitutos.Add(new GameObject("Sustituto"));
                listas[fase] = (r.regalos[0], r.sustitutos[0]);
            }
        });
        // Everything starts hidden; after 0.2 s stage 3 shows its gift and stage 2 its substitute.
        Assert.All(listas.Values, l => Assert.False(l.regalo.activeSelf || l.sustituto.activeSelf));
        Engine.Run(0.2f);
        Assert.True(listas[3].regalo.activeSelf && !listas[3].sustituto.activeSelf);
        Assert.True(!listas[2].regalo.activeSelf && listas[2].sustituto.activeSelf);
    }

    [Fact]
    public void C12_la_explicacion_pasa_sus_paginas_con_el_juego_parado_y_luego_da_el_primer_turno()
    {
        Explicacion ex = null;
        var n = Nivel(n =>
        {
            // procNormal off: the test expects no first turn until the explanation is closed.
            n.turnos.procNormal = false;
            ex = new GameObject("Explicacion").AddComponent<Explicacion>();
            for (int i = 0; i < 4; i++)
            {
                var pagina = new GameObject("Pagina" + i);
                pagina.transform.SetParent(ex.transform, false);
                ex.objetos.Add(pagina);
            }
        });
        Assert.Equal(0, Time.timeScale); // set in Awake; SAveManager.Start sets it back to 1 in the first frame
        Engine.Run(1);
        Assert.True(n.turnos.Pausa && n.turnos.timeCount == 0);
        Assert.Equal(new[] { true, false, false, false }, ex.objetos.Select(o => o.activeSelf));
        // After 1 s, turns are paused, the clock is at 0, only page one is shown and no pig has
        // the turn.
        Assert.DoesNotContain(n.cerdos, c => c.turno);

        var siguiente = Boton(ex.Next);
        for (int i = 0; i < 3; i++) Engine.Click(siguiente);
        Assert.Equal(new[] { false, false, false, true }, ex.objetos.Select(o => o.activeSelf));
        // Three clicks reach page four. The fourth hides Explicacion, sets timeScale back to 1,
        // gives the first pig its turn and lets the clock run.
        Engine.Click(siguiente);
        Assert.False(ex.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(n.cerdos[0].turno && !n.turnos.Pausa);
        Engine.Run(1);
        Assert.True(n.turnos.timeCount > 0.9f);
    }
}
