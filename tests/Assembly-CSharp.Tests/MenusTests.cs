// Jobs B1, B3, B4, B5, B6 and B7 (the menus), each through a scene that the stand-in builds.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Menu tests. Guardado writes a starting save, the scene is built with an SAveManager tagged
/// GameController, and Leida checks what was written by building a new SAveManager that loads the
/// file.
/// </summary>
public class MenusTests : Escena
{
    /// <summary>What the save file holds now: a new SAveManager loads it in its Awake.</summary>
    static SAveManager Leida() => Con<SAveManager>();

    /// <summary>A UI button (Image, Button) whose onClick calls the given handlers, as the scene wires it.</summary>
    static Button Boton(string nombre, Transform padre = null, params UnityAction[] acciones)
    {
        // worldPositionStays false keeps the button at its local position under padre. Handlers
        // are added in order, so one click runs them in that order.
        var g = new GameObject(nombre);
        if (padre != null) g.transform.SetParent(padre, false);
        g.AddComponent<Image>();
        var b = g.AddComponent<Button>();
        foreach (var a in acciones) b.onClick.AddListener(a);
        return b;
    }

    /// <summary>
    /// A throwaway button, clicked once, to run handlers as a scene's button would.
    /// </summary>
    static void Pulsar(params UnityAction[] acciones) => Engine.Click(Boton("boton", null, acciones));

    static GameObject Oculto(string nombre)
    {
        var g = new GameObject(nombre);
        // For parts that the code under test must show.
        g.SetActive(false);
        return g;
    }

    static string Activa => SceneManager.GetActiveScene().name;

    // ---- B1 ----

    static MenuScript MenuPrincipal()
    {
        // The main menu with its loading screen, a disabled Animator, an AudioSource and the
        // colour picker object.
        var m = Con<MenuScript>();
        m.Loading = new GameObject("Loading");
        m.anim = m.gameObject.AddComponent<Animator>();
        m.anim.enabled = false;
        m.audio = m.gameObject.AddComponent<AudioSource>();
        m.seleccionColor = new GameObject("seleccionColor");
        return m;
    }

    [Fact]
    public void B1_cada_boton_del_menu_principal_lleva_a_su_escena()
    {
        MenuScript menu = null;
        // Every scene load rebuilds the menu and reassigns menu, so handler(menu) below always
        // takes the handlers of the live MenuScript.
        Engine.SceneLoader = (n, i) => menu = MenuPrincipal();
        Engine.Build(() => menu = MenuPrincipal());
        Engine.Frame();
        // The loading screen is hidden after the first frame.
        Assert.False(menu.Loading.activeSelf);

        // Handlers that load their scene on the next frame, each paired with that scene's name.
        var directos = new (Func<MenuScript, UnityAction>, string)[]
        {
            (m => m.campaign, "MenuCampaña"), (m => m.misions, "MenuCampaña"), (m => m.tutorial, "Tutorial"),
            (m => m.GoToFacebook, "FacebookScene"), (m => m.AboutDev, "DeveloperScene"), (m => m.AbrirFirstMenu, "FirstMenu"),
        };
        foreach (var (handler, escena) in directos)
        {
            Pulsar(handler(menu));
            Engine.Frame();
            Assert.Equal(escena, Activa);
            Engine.Frame();
        }

        // Upgrade and skin start the animator and sound, and hide the colour picker. The scene
        // loads between 1.4 and 1.6 s later.
        foreach (var (handler, escena) in new (Func<MenuScript, UnityAction>, string)[] { (m => m.CambiartoUpgrade, "UpgradeMenu"), (m => m.CambiarToSkin, "SkinMenu") })
        {
            var antes = Activa;
            Pulsar(handler(menu));
            Assert.True(menu.anim.enabled && menu.audio.isPlaying);
            Assert.False(menu.seleccionColor.activeSelf);
            Engine.Run(1.4f);
            Assert.Equal(antes, Activa);
            Engine.Run(0.2f);
            Assert.Equal(escena, Activa);
        }

        Pulsar(menu.AbrirMultijugador);
        // Multiplayer shows the loading screen at once and lands in one of six scenes.
        Assert.True(menu.Loading.activeSelf);
        Engine.Frame();
        Assert.Contains(Activa, new[] { "EscenaMultijugador", "EscenaMultijugador1", "EscenaMultijugador2", "EscenaMultijugador3", "EscenaMultijugador4", "EscenaMultijugador5" });

        Engine.Frame();
        // Seven handlers in one click give six distinct URLs, the first a store details page.
        Pulsar(menu.ValoraEsteJuego, menu.OpenFacebookPage, menu.InstagramOpenning, menu.TwitterOpenning,
            menu.YoutubeOpenning, menu.TelegramOppening, menu.GooglePlusOppening);
        Assert.Equal(6, Application.OpenedUrls.Distinct().Count());
        Assert.StartsWith("market://details?id=", Application.OpenedUrls[0]);
        Assert.False(Application.QuitRequested);
        // Only CerrarJuego requests quitting; the link handlers do not.
        Pulsar(menu.CerrarJuego);
        Assert.True(Application.QuitRequested);
    }
    // ---- B3 ----

    static readonly Color Verde = new Color32(111, 199, 112, 255), Azul = new Color32(47, 109, 255, 255);

    [Fact]
    public void B3_el_mapa_numera_colorea_y_abre_los_niveles_alcanzados()
    {
        // Level 3 reached, colour 2, five medals.
        Guardado(s => { s.currentlevel = 3; s.color = 2; s.medals = 5; });
        MisionControl mision = null; MapaScript mapa = null; Colores colores = null; CamMove cam = null;
        Text medallas = null; GameObject camara = null, botonDer = null;
        // A one-second clip: 44100 samples at 44100 Hz.
        var acelera = AudioClip.Create("aceleracion", 44100, 1, 44100, false);
        Engine.Build(() =>
        {
            Con<SAveManager>("GameController");
            camara = new GameObject("Main Camera") { tag = "MainCamera" };
            camara.AddComponent<Camera>();
            camara.AddComponent<BoxCollider2D>();
            // A collider and a zero-gravity body on the camera let it meet the trigger at the
            // right edge.
            camara.AddComponent<Rigidbody2D>().gravityScale = 0;
            cam = Con<CamMove>();
            cam.tf = camara.transform; cam.camara = camara;
            mision = Con<MisionControl>();
            mision.gameObject.AddComponent<AudioSource>();
            mision.camara = cam; mision.aceleracion = acelera; mision.canvasLoading = new GameObject("Loading");
            for (int i = 0; i < 10; i++)
                new GameObject("Text").AddComponent<Text>().transform.SetParent(Boton("Nivel", mision.transform).transform, false);
            mapa = Con<MapaScript>();
            for (int i = 0; i < 5; i++) new GameObject("punto").AddComponent<SpriteRenderer>().transform.SetParent(mapa.transform, false);
            colores = Con<Colores>();
            colores.panelColor = new GameObject("panelColor"); colores.mapa = mapa; colores.misioncontrol = mision;
            medallas = Con<Text>();
            Con<TextMedals>().medalCount = medallas;
            var limite = Con<BoxCollider2D>(nombre: "limite derecho");
            limite.isTrigger = true;
            limite.transform.position = new Vector3(6, 0, 0);
            var ls = limite.gameObject.AddComponent<LimitScript>();
            // Right edge: a trigger at x 6 whose LimitScript can hide the right arrow and stop the
            // CamMove.
            ls.boton = botonDer = new GameObject("boton derecha"); ls.cammove = cam;
        });
        Engine.Frame();
        var botones = mision.GetComponentsInChildren<Button>();
        var numeros = Enumerable.Range(1, 10).Select(i => "" + i).ToArray();
        Assert.Equal(numeros, botones.Select(b => b.name));
        Assert.Equal(numeros, botones.Select(b => b.GetComponentInChildren<Text>().text));
        // With level 3 reached, buttons 1 to 3 are green and 4 is white. Only two map dots are
        // green, the third white.
        Assert.Equal(new[] { Verde, Verde, Verde, Color.white }, botones.Take(4).Select(b => b.image.color));
        var puntos = mapa.GetComponentsInChildren<SpriteRenderer>();
        Assert.Equal(new[] { Verde, Verde, Color.white }, puntos.Take(3).Select(p => p.color));
        Assert.Equal("5", medallas.text);

        Pulsar(colores.OpenColours);
        Assert.True(colores.panelColor.activeSelf);
        Pulsar(colores.Azul);
        Assert.False(colores.panelColor.activeSelf);
        // Choosing blue closes the panel, saves colour 1 and recolours the same buttons and dots.
        Assert.Equal(1, Leida().color);
        Assert.Equal(new[] { Azul, Azul, Azul, Color.white }, botones.Take(4).Select(b => b.image.color));
        Assert.Equal(new[] { Azul, Azul, Color.white }, puntos.Take(3).Select(p => p.color));

        // The arrows' pointer-down and pointer-up events, as the scene's EventTriggers send them.
        Engine.Send(cam, "Derecha");
        Engine.Run(0.1f);
        Engine.Send(cam, "Parar");
        Engine.Run(0.1f);
        // A press of 0.1 s followed by Parar leaves the camera at x 2.
        Assert.Equal(2f, camara.transform.position.x, 2);
        Engine.Send(cam, "Derecha");
        Engine.Run(1f);
        Assert.False(cam.Der);
        Assert.False(botonDer.activeSelf);
        // Held 1 s, the camera hits the trigger: Der is cleared, the right arrow hidden, and x
        // settles between 4.9 and 5.7.
        Assert.InRange(camara.transform.position.x, 4.9f, 5.7f);
        Engine.Send(cam, "Izquierda");
        Engine.Run(0.2f);
        // Moving left again shows the right arrow.
        Assert.True(botonDer.activeSelf);
        Engine.Send(cam, "Parar");

        Engine.Click(botones[3]);
        Engine.Run(1f);
        // Level 4 is not reached: its button loads nothing and plays no sound.
        Assert.Equal((-1, false), (SceneManager.GetActiveScene().buildIndex, mision.audio.isPlaying));
        Engine.Click(botones[2]);
        Assert.Same(acelera, mision.audio.clip);
        Assert.True(mision.audio.isPlaying && cam.animamosCamara);
        Engine.Run(0.6f);
        Assert.NotEqual(0f, camara.transform.eulerAngles.z);
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.1f);
        // Level 3 plays the acceleration clip and tilts the camera. Build index 4 loads between
        // 0.6 and 0.7 s after the click.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
    // ---- B4 ----

    [Fact]
    public void B4_el_carrusel_gira_y_la_skin_elegida_se_guarda_para_el_cerdo_en_pantalla()
    {
        // Skin 2 is unlocked and a name is saved for player 4.
        Guardado(s => { s._skinarray[2] = 1; s.name4 = "Lola"; });
        SkinMov mov = null; SkinSelection[] selecciones = null; Text[] nombres = null;
        var materiales = Enumerable.Range(0, 4).Select(i => new Material("skin" + i)).ToList();
        Engine.Build(() =>
        {
            Con<SAveManager>("GameController");
            Con<SkinRepo>("skinRepository").listamateriales = materiales;
            mov = Con<SkinMov>();
            // Four slots 3 units apart, with each pig starting on its own slot.
            mov.positions = Enumerable.Range(0, 4).Select(i => new GameObject("pos" + i) { transform = { position = new Vector3(3 * i, 0, 0) } }.transform).ToList();
            var cerdos = Enumerable.Range(0, 4).Select(i => new GameObject("cerdo" + (i + 1)) { transform = { position = new Vector3(3 * i, 0, 0) } }).ToArray();
            foreach (var c in cerdos) c.AddComponent<MeshRenderer>();
            (mov.cerdo1, mov.cerdo2, mov.cerdo3, mov.cerdo4) = (cerdos[0], cerdos[1], cerdos[2], cerdos[3]);
            (mov.ligth1, mov.ligth2, mov.ligth3, mov.ligth4) = (new GameObject("luz1"), new GameObject("luz2"), new GameObject("luz3"), new GameObject("luz4"));
            // Selection buttons for skins 0, 2 and 3, each wired to CambioSkin.
            selecciones = new[] { 0, 2, 3 }.Select(n =>
            {
                var b = Boton("skin" + n);
                var sel = b.gameObject.AddComponent<SkinSelection>();
                sel.numeroskin = n; sel.scriptSkin = mov;
                (sel.objCerdo1, sel.objCerdo2, sel.objCerdo3, sel.objCerdo4) = (cerdos[0], cerdos[1], cerdos[2], cerdos[3]);
                b.onClick.AddListener(sel.CambioSkin);
                return sel;
            }).ToArray();
            nombres = Enumerable.Range(1, 4).Select(n =>
            {
                var ns = Con<NamesSkin>();
                ns.playernum = n;
                return ns.nametext = ns.gameObject.AddComponent<Text>();
            }).ToArray();
        });
        Engine.Frame();
        Assert.Equal(new[] { "John", "Lola", "Donald", "Charles" }, nombres.Select(t => t.text));
        // Skins 0 and 2 are available; skin 3 is locked, so its button is hidden.
        Assert.Equal(new[] { true, true, false }, selecciones.Select(s => s.gameObject.activeSelf));

        GameObject[] Luces() => new[] { mov.ligth1, mov.ligth2, mov.ligth3, mov.ligth4 };
        // Presses a direction, waits 3 s, then checks the pig on screen, that exactly one light
        // matches it, and that cerdo1 stands within 0.11 of slot posCerdo1.
        void Girar(UnityAction sentido, int enPantalla, int posCerdo1)
        {
            Pulsar(sentido);
            Engine.Run(3f);
            Assert.Equal(enPantalla, mov.cerdoEnPantalla);
            Assert.Equal(enPantalla, Array.FindIndex(Luces(), l => l.activeSelf) + 1);
            Assert.Single(Luces(), l => l.activeSelf);
            Assert.InRange(Vector3.Distance(mov.cerdo1.transform.position, mov.positions[posCerdo1].position), 0f, 0.11f);
        }
        // Left shows pig 2 with cerdo1 in slot 3. Right returns to pig 1 (slot 0), right again
        // wraps to pig 4 (slot 1), and left returns to pig 1.
        Girar(mov.MoverIZquierda, 2, 3);
        Engine.Click(selecciones[1].GetComponent<Button>());
        Assert.Same(materiales[2], mov.cerdo2.GetComponent<Renderer>().sharedMaterial);
        // Choosing skin 2 while pig 2 is on screen dresses cerdo2 in materials[2] and saves skin2
        // = 2.
        Assert.Equal(2, Leida().skin2);
        Girar(mov.MoverDErecha, 1, 0);
        Girar(mov.MoverDErecha, 4, 1);
        Girar(mov.MoverIZquierda, 1, 0);
    }
    // ---- B5 ----

    /// <summary>A pig of the upgrade menu: its DisparoPlayer is switched off (no battle here), it only dances and wears its marks.</summary>
    static DisparoPlayer CerdoDeMenu()
    {
        var g = new GameObject("cerdo1");
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>();
        var sc = g.AddComponent<ScriptCerdo>();
        sc.Paracaidas = Oculto("paracaidas");
        var dp = g.AddComponent<DisparoPlayer>();
        // Disabled and not interactive, so no battle logic runs in the menu.
        dp.enabled = false;
        dp.CerdoInteractivo = false;
        dp.prefPlayer = g; dp.scriptcerdo = sc; sc.playersc = dp;
        (dp.rango1, dp.rango2, dp.rango3, dp.rango4) = (Oculto("rango1"), Oculto("rango2"), Oculto("rango3"), Oculto("rango4"));
        (dp.cascoArt, dp.mochila, dp.cascoMed, dp.cascoGra) = (Oculto("cascoArt"), Oculto("mochila"), Oculto("cascoMed"), Oculto("cascoGra"));
        return dp;
    }

    /// <summary>
    /// Set by MenuMejoras inside the build lambda and read by the B5 tests.
    /// </summary>
    UpgradeControl up; DisparoPlayer cerdo; Button esp2, confirmar, mejorar;

    /// <summary>The upgrade menu's parts that pig 1's upgrades use.</summary>
    void MenuMejoras()
    {
        Con<SAveManager>("GameController");
        Con<Camera>("MainCamera");
        Con<SkinRepo>("skinRepository");
        cerdo = CerdoDeMenu();
        up = Con<UpgradeControl>();
        up.player1 = cerdo;
        up.prefabMedalla = Engine.Prefab("medalla");
        // Tagged so the flying medals can be counted.
        up.prefabMedalla.tag = "medalla";
        up.prefabMedalla.AddComponent<MedalsUpgrade>();
        up.prefabConfetis = Engine.Prefab("confetis");
        up.medalCount = Con<Text>();
        (up.input1, up.input2, up.input3, up.input4) = (Con<InputField>(), Con<InputField>(), Con<InputField>(), Con<InputField>());
        (up.name1, up.name2, up.name3, up.name4) = (Con<Text>(), Con<Text>(), Con<Text>(), Con<Text>());
        up.especialmenu1 = Oculto("especialmenu1");
        up.confirmation1 = Oculto("confirmation1");
        // Buttons named 1 to 4 under the speciality menu all call the same handler; button 2 is
        // kept for clicking.
        for (int i = 1; i <= 4; i++)
        {
            var b = Boton("" + i, up.especialmenu1.transform, up.chooseespeciality1);
            if (i == 2) esp2 = b;
        }
        confirmar = Boton("confirmar", up.confirmation1.transform, up.confirm);
        mejorar = Boton("mejorar1", null, up.upgradepig1);
    }

    [Fact]
    public void B5_especialidad_y_rango_por_medallas_nombre_y_salida()
    {
        // Three medals to spend.
        Guardado(s => s.medals = 3);
        Button salir = null, ayuda = null;
        GameObject botones = null; AyudaUpgrade ayudaUp = null; Eff_Upgrade efecto = null;
        Engine.Build(() =>
        {
            MenuMejoras();
            salir = Boton("salir", null, up.exitmenu);
            botones = new GameObject("botones de mejora") { tag = "botones" };
            ayudaUp = Con<AyudaUpgrade>();
            ayudaUp.ayudaPanel = new GameObject("ayuda");
            ayuda = Boton("ayuda", null, ayudaUp.AbrirPanel);
            efecto = Con<Eff_Upgrade>();
            efecto.lista = new System.Collections.Generic.List<GameObject> { new GameObject("brillo") };
        });
        Engine.Frame();
        Assert.Equal(("John", "3"), (up.name1.text, up.medalCount.text));
        Assert.False(ayudaUp.ayudaPanel.activeSelf || efecto.lista[0].activeSelf);
        Engine.Click(ayuda);
        Assert.True(ayudaUp.ayudaPanel.activeSelf);
        Engine.Run(2f);
        // The upgrade glow appears within 2 s.
        Assert.True(efecto.lista[0].activeSelf);

        int Medallas() => GameObject.FindGameObjectsWithTag("medalla").Length;
        // With no speciality, upgrading opens the speciality menu first, and the upgrade buttons
        // stay hidden.
        Engine.Click(mejorar);
        Assert.True(up.especialmenu1.activeSelf);
        Assert.False(up.confirmation1.activeSelf || botones.activeSelf);
        Engine.Click(esp2);
        Assert.True(up.confirmation1.activeSelf);
        // Pattern: choose, confirm, then choose again to apply.
        Engine.Click(confirmar);
        Engine.Click(esp2);
        Assert.False(up.especialmenu1.activeSelf || up.confirmation1.activeSelf);
        // Speciality 2 costs one medal (3 → 2) and shows the backpack; one medal effect flies and
        // is gone 1.5 s later.
        Assert.Equal((2, 2, "2"), (Leida().player1Esp, Leida().medals, up.medalCount.text));
        Assert.True(cerdo.mochila.activeSelf);
        Assert.Equal(1, Medallas());
        Engine.Run(1.5f);
        Assert.Equal(0, Medallas());

        Engine.Click(mejorar);
        Assert.True(up.confirmation1.activeSelf);
        Assert.Equal(0, Leida().player1);
        Engine.Click(confirmar);
        Engine.Click(mejorar);
        // Rank 1 costs 2: medals 2 → 0. Rank 1 and the backpack show, and two medal effects
        // appear.
        Assert.Equal((1, 0), (Leida().player1, Leida().medals));
        Assert.Equal(new[] { true, false, true }, new[] { cerdo.rango1, cerdo.rango2, cerdo.mochila }.Select(o => o.activeSelf));
        Engine.Run(0.15f);
        Assert.Equal(2, Medallas());

        Engine.Click(mejorar);
        Engine.Click(confirmar);
        Engine.Click(mejorar);
        // Rank 2 needs more medals than the 0 left: no confirmation stays open and nothing is
        // saved.
        Assert.False(up.confirmation1.activeSelf || cerdo.rango2.activeSelf);
        Assert.Equal((1, 0), (Leida().player1, Leida().medals));

        up.input1.Type("Pepe Grillo_2024");
        // Spaces, the underscore and the digits are dropped; the field hides and the name is
        // saved.
        Assert.Equal("PepeGrillo", up.name1.text);
        Assert.False(up.input1.gameObject.activeSelf);
        Assert.Equal("PepeGrillo", Leida().name1);

        Engine.Click(salir);
        Engine.Frame();
        // Leaving the menu loads build index 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
    [Fact]
    public void B5_cada_rango_cuesta_una_medalla_mas_hasta_el_cuarto()
    {
        Guardado(s => { s.medals = 13; s.player1Esp = 3; });
        Engine.Build(MenuMejoras);
        Engine.Frame();
        // Speciality 3 shows the medic helmet.
        Assert.True(cerdo.cascoMed.activeSelf);
        // Costs 2, 3, 4: 13 → 11 → 8 → 4. The fourth attempt needs 5 for rank 4, so it stays at
        // (3, 4).
        foreach (var (rango, quedan) in new[] { (1, 11), (2, 8), (3, 4), (3, 4) })
        {
            Engine.Click(mejorar);
            Engine.Click(confirmar);
            Engine.Click(mejorar);
            Assert.Equal((rango, quedan), (Leida().player1, Leida().medals));
        }
        Assert.Equal(new[] { true, true, true, false }, new[] { cerdo.rango1, cerdo.rango2, cerdo.rango3, cerdo.rango4 }.Select(o => o.activeSelf));
        // A fresh save at rank 3 with 10 medals: 10 − 5 = 5 buys rank 4.
        Guardado(s => { s.medals = 10; s.player1 = 3; s.player1Esp = 3; });
        Engine.Build(MenuMejoras);
        Engine.Frame();
        Engine.Click(mejorar);
        Engine.Click(confirmar);
        Engine.Click(mejorar);
        Assert.Equal((4, 5), (Leida().player1, Leida().medals));
        Assert.True(cerdo.rango4.activeSelf);
        Engine.Click(mejorar);
        Engine.Click(confirmar);
        Engine.Click(mejorar);
        Assert.False(up.confirmation1.activeSelf || up.especialmenu1.activeSelf);
        // Rank 4 is the top: no menu opens and nothing is spent.
        Assert.Equal((4, 5), (Leida().player1, Leida().medals));
    }

    // ---- B6 ----

    static BotonVideo VideoBoton()
    {
        var recompensa = new GameObject("recompensa activa");
        var boton = Boton("ver video").gameObject;
        var bv = Con<BotonVideo>();
        (bv.botonRecompensa, bv.recompensaActiva) = (boton, recompensa);
        return bv;
    }

    [Fact]
    public void B6_el_video_da_la_recompensa_que_la_escena_siguiente_muestra_y_borra_y_otro_en_el_mapa_paga_a_ese_mapa()
    {
        // Empties the interstitial record so the counts below start at zero.
        InterstitialAd.Created.Clear();
        GoogleMobileAdsDemoScript ads = null; BotonVideo bv = null; Recompensas rec = null; publicidadadmob pub = null;
        saverecompensa guarda = null;
        // The map: a Respawn saverecompensa, a video button, and an ads script in map mode whose
        // button plays the rewarded video.
        void Mapa()
        {
            guarda = Con<saverecompensa>("Respawn");
            bv = VideoBoton();
            ads = Con<GoogleMobileAdsDemoScript>();
            ads.estoyenmapa = true; ads.btVideo = bv;
            bv.botonRecompensa.GetComponent<Button>().onClick.AddListener(ads.ShowRewardBasedVideo);
        }
        // Index 1 rebuilds the map. Any other index builds a level with Recompensas, its own video
        // button, publicidadadmob, and an ads script without a video button.
        Engine.SceneLoader = (n, i) =>
        {
            if (i == 1) { Mapa(); return; }
            Con<saverecompensa>("Respawn");
            rec = Con<Recompensas>();
            rec.rewardObj = new GameObject("premio");
            bv = VideoBoton();
            pub = Con<publicidadadmob>();
            pub.debug = pub.gameObject.AddComponent<Text>();
            Con<GoogleMobileAdsDemoScript>(); // a level's, without a video button
        };
        Engine.Build(Mapa);
        Engine.Frame();
        var video = RewardBasedVideoAd.Instance;
        Assert.False(video.IsLoaded());
        Assert.False(bv.recompensaActiva.activeSelf);
        Engine.Run(1f);
        // The video is not ready after the first frame but is by 1 s.
        Assert.True(video.IsLoaded());
        Engine.Click(bv.botonRecompensa.GetComponent<Button>());
        Assert.Equal(1, video.Shown);
        // One view saves the reward, which a new saverecompensa reads back, and swaps the button
        // for the active-reward marker.
        Assert.True(Con<saverecompensa>().recompensa);
        Assert.Equal((false, true), (bv.botonRecompensa.activeSelf, bv.recompensaActiva.activeSelf));

        Engine.Run(3f);
        var primero = Assert.Single(InterstitialAd.Created);
        Assert.True(primero.IsLoaded());
        ads.ShowInterstitial();
        Assert.Equal(1, primero.Shown);
        // By 3 s one interstitial exists. Showing it creates and loads the next one.
        Assert.Equal(2, InterstitialAd.Created.Count);
        Assert.True(InterstitialAd.Created[1].IsLoaded());

        MobileAds.Initialized.Clear();
        SceneManager.LoadScene(2);
        Engine.Frame();
        Engine.Frame();
        // The level shows the reward; 2 s later the file is cleared, and on the next frame the
        // button returns.
        Assert.True(rec.rewardObj.activeSelf);
        Assert.Equal((false, true), (bv.botonRecompensa.activeSelf, bv.recompensaActiva.activeSelf));
        Engine.Run(2f);
        Assert.False(Con<saverecompensa>().recompensa);
        Engine.Frame();
        Assert.Equal((true, false), (bv.botonRecompensa.activeSelf, bv.recompensaActiva.activeSelf));

        var anuncio = InterstitialAd.Created.Last();
        Assert.True(anuncio.IsLoaded() && anuncio.AdUnitId.StartsWith("ca-app-pub-"));
        // Initialization is cleared before the load, then two initialize calls are recorded in the
        // new scene.
        Assert.Equal(new[] { "YOUR_ADMOB_APP_ID", "YOUR_ADMOB_APP_ID" }, MobileAds.Initialized);
        pub.showinterstitial();
        // Showing through publicidadadmob writes its debug text and shows the last interstitial
        // once.
        Assert.Equal(("yacargue", 1), (pub.debug.text, anuncio.Shown));

        // Back on the map, a second video pays that map: the scenes gone no longer hear the video.
        SceneManager.LoadScene(1);
        Engine.Frame();
        Engine.Run(1.1f);
        Engine.Click(bv.botonRecompensa.GetComponent<Button>());
        Assert.Equal(2, video.Shown);
        // Only the new map's saverecompensa gets the reward; the level's objects no longer
        // respond.
        Assert.True(guarda.recompensa);
        Assert.False(bv.botonRecompensa.activeSelf);
        ads.ShowInterstitial(); // within 4 s of Start, before the first request: it starts one
        Assert.True(InterstitialAd.Created.Last().IsLoaded() && InterstitialAd.Created.Last().AdUnitId.StartsWith("YOUR_"));
        Assert.Empty(Engine.Errors);
    }
    // ---- B7 ----

    static (AudioSource musica, GameObject objeto) Musicas()
    {
        AudioSource musica = null; GameObject objeto = null;
        Engine.Build(() =>
        {
            Con<SAveManager>("GameController");
            musica = Con<AudioSource>("Musica");
            musica.Play(); // playOnAwake
            musica.gameObject.AddComponent<MusicaOnOff>();
            objeto = Con<MusicaOnOff>().gameObject;
            objeto.GetComponent<MusicaOnOff>().esGameObject = true;
        });
        Engine.Frame();
        // One frame applies the saved music setting to the playing source and to the plain object.
        return (musica, objeto);
    }

    [Fact]
    public void B7_la_musica_sigue_el_ajuste_guardado_y_los_sonidos_sus_tiempos()
    {
        var (musica, objeto) = Musicas();
        Assert.True(musica.isPlaying && objeto.activeSelf);
        Engine.Reset();
        // Reset first, since Guardado builds and saves its own scene.
        Guardado(s => s.musicaactiva = false);
        (musica, objeto) = Musicas();
        Assert.False(musica.isPlaying || objeto.activeSelf);

        SonidoDeFondo fondo = null; marchmusic marcha = null;
        var viento = AudioClip.Create("viento", 44100, 1, 44100, false);
        Engine.Build(() =>
        {
            fondo = Con<AudioSource>().gameObject.AddComponent<SonidoDeFondo>();
            fondo.clip = viento;
            marcha = Con<marchmusic>();
            (marcha.crash, marcha.crash2, marcha.crash3, marcha.crash4) = (Con<AudioSource>(), Con<AudioSource>(), Con<AudioSource>(), Con<AudioSource>());
        });
        int[] Golpes() => new[] { marcha.crash, marcha.crash2, marcha.crash3, marcha.crash4 }.Select(a => a.PlayCount).ToArray();
        Engine.Run(3.1f);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Golpes());
        Engine.Run(0.2f);
        // Nothing before 3.1 s; the first crash plays by 3.3 s.
        Assert.Equal(new[] { 1, 0, 0, 0 }, Golpes());
        Engine.Run(1.0f);
        Assert.Equal(new[] { 1, 0, 1, 1 }, Golpes());
        Engine.Run(6.9f);
        // crash3 and crash4 follow by 4.3 s. By 11.2 s crash and crash4 have played a second time,
        // while crash2 never plays.
        Assert.Equal(new[] { 2, 0, 1, 2 }, Golpes());

        Assert.Same(viento, fondo.source.clip);
        Assert.Equal(0, fondo.source.PlayCount);
        Engine.Run(14.8f - Time.time);
        // No wind sound before 14.8 s of game time.
        Assert.Equal(0, fondo.source.PlayCount);
        while (fondo.source.PlayCount == 0) Engine.Frame();
        float primera = Time.time;
        Assert.InRange(primera, 15f, 30.1f);
        // The second play is expected one interval after the first. If primera is 20, there is
        // still one play at 39.9 s and two by 40.1 s.
        Engine.Run(primera - 0.1f);
        Assert.Equal(1, fondo.source.PlayCount);
        Engine.Run(0.2f);
        Assert.Equal(2, fondo.source.PlayCount);
    }
}
