// The host's scenes: what Unity's scene files would hold, made as objects with their tags, and the
// fields that Unity's inspector would set. There is no art or sound: where a script needs one, the
// inspector's part gets a blank placeholder (Inspector.Rellenar).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Inspector
{
    /// <summary>
    /// Gives every public or [SerializeField] field of a behaviour that is still empty a blank
    /// placeholder: an object, ninety silent voice lines for an empty list of clips, a transform under the behaviour's own, a UI or audio component on
    /// an object of its own, a one-second silent clip, a sprite or a material.
    /// </summary>
    public static T Rellenar<T>(T mb) where T : MonoBehaviour
    {
        for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                if (f.GetValue(mb) is List<AudioClip> voces && voces.Count == 0)
                    for (int i = 0; i < 90; i++) voces.Add(AudioClip.Create("voz" + i, 44100, 1, 44100, false));
                if (f.GetValue(mb) is UnityEngine.Object o && o != null) continue;
                object valor = Placeholder(f.FieldType, f.Name, mb.transform);
                if (valor != null) f.SetValue(mb, valor);
            }
        return mb;
    }

    static object Placeholder(Type tipo, string nombre, Transform dueño)
    {
        if (tipo == typeof(GameObject)) return new GameObject(nombre);
        if (tipo == typeof(Transform))
        {
            var t = new GameObject(nombre).transform;
            t.SetParent(dueño, false);
            return t;
        }
        if (tipo == typeof(AudioClip)) return AudioClip.Create(nombre, 44100, 1, 44100, false);
        if (tipo == typeof(Sprite)) return new Sprite(nombre);
        if (tipo == typeof(Material)) return new Material(nombre);
        if (tipo == typeof(Renderer)) tipo = typeof(MeshRenderer);
        if (tipo == typeof(Text) || tipo == typeof(Image) || tipo == typeof(Animator) || tipo == typeof(AudioSource)
            || tipo == typeof(SpriteRenderer) || tipo == typeof(MeshRenderer) || tipo == typeof(Button))
        {
            var m = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo);
            return m.Invoke(new GameObject(nombre), null);
        }
        return null;
    }
}

public static class Escenas
{
    /// <summary>Build settings: 0 the splash, 1 the first menu, then level n at n + 1.</summary>
    public static readonly string[] Nombres = { "Splash", "FirstMenu", "Nivel1", "Nivel2", "Nivel3" };

    public static int EnemyLayer => LayerMask.NameToLayer("EnemyLayer");

    static GameObject Con(string tag, string nombre = null, float x = 0, float y = 0)
    {
        var g = new GameObject(nombre ?? tag) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>The splash (build index 0): the privacy consent and the logo animation.</summary>
    public static WelteNia Splash()
    {
        var save = new GameObject("Politica").AddComponent<savePoliticy>();
        var g = new GameObject("Splash");
        g.AddComponent<Animator>().enabled = false;
        g.AddComponent<AudioSource>();
        var w = g.AddComponent<WelteNia>();
        w.saveSc = save;
        w.popUPPPV = new GameObject("popUPPPV");
        w.popUPPPV.SetActive(false);
        return Inspector.Rellenar(w);
    }

    /// <summary>The first menu: the save and the main menu's handlers.</summary>
    public static MenuScript FirstMenu()
    {
        Con("GameController").AddComponent<SAveManager>();
        var menu = new GameObject("Menu");
        menu.AddComponent<Animator>();
        menu.AddComponent<AudioSource>();
        return Inspector.Rellenar(menu.AddComponent<MenuScript>());
    }

    /// <summary>The campaign map: ten level buttons, the map's points and the medals.</summary>
    public static MisionControl MenuCampana()
    {
        Con("GameController").AddComponent<SAveManager>();
        var cam = Con("MainCamera", "Camara");
        cam.AddComponent<Camera>();
        var mover = cam.AddComponent<CamMove>();
        mover.tf = cam.transform;
        mover.camara = cam;
        var mision = new GameObject("Misiones");
        mision.AddComponent<AudioSource>();
        var mapa = new GameObject("Mapa").AddComponent<MapaScript>();
        for (int i = 0; i < 10; i++)
        {
            var b = Hijo(mision, "Nivel", 0, 0).gameObject;
            b.AddComponent<Image>();
            b.AddComponent<Button>();
            Hijo(b, "Texto", 0, 0).gameObject.AddComponent<Text>();
            Hijo(mapa.gameObject, "Punto", 0, 0).gameObject.AddComponent<SpriteRenderer>();
        }
        var mc = mision.AddComponent<MisionControl>();
        mc.camara = mover;
        Inspector.Rellenar(new GameObject("Medallas").AddComponent<TextMedals>());
        return Inspector.Rellenar(mc);
    }

    /// <summary>What a battle scene holds, for a host or a test to play it.</summary>
    public class Nivel
    {
        public SistemaTurnos turnos;
        public Botones botones;
        public AmmoAdmin municion;
        public SAveManager save;
        public List<DisparoPlayer> cerdos = new List<DisparoPlayer>();
        public List<Enemigo> enemigos = new List<Enemigo>();
        public Button botonGranada;
        public GameObject granada, bellota;
    }

    /// <summary>
    /// A campaign level (build index numero + 1): the managers, panels and buttons that the scripts
    /// find by tag, a ground, player pigs on the left and AI pigs on the right, an acorn and a
    /// grenade. Build it inside Engine.Build; fields can still be set before the scene wakes.
    /// </summary>
    public static Nivel Batalla(int numero, int jugadores = 2, int rivales = 1)
    {
        var n = new Nivel();
        n.save = Con("GameController").AddComponent<SAveManager>();
        Con("Respawn").AddComponent<saverecompensa>();
        Inspector.Rellenar(Con("Finish").AddComponent<GoogleMobileAdsDemoScript>()).btVideo = null;
        // The camera's height: its lower edge at -6.37, as DisparoPlayer's aiming sums expect.
        Con("Alturacam", "Alturacam", 0, 3.4f);
        var cam = Con("MainCamera", "Camara");
        cam.transform.position = new Vector3(0, 3.4f, -10);
        cam.AddComponent<Camera>().orthographicSize = 9.726628f;
        var seguir = cam.AddComponent<CamaraSeguimiento>();
        foreach (var plano in new[] { "plano1", "plano2", "plano3", "plano4" })
        {
            var p = new GameObject(plano);
            p.AddComponent<MeshRenderer>().sharedMaterial = new Material(plano);
            typeof(CamaraSeguimiento).GetField(plano).SetValue(seguir, p);
        }

        var suelo = Con("ground", "Suelo", 0, -1);
        suelo.AddComponent<BoxCollider2D>().size = new Vector2(200, 2);

        foreach (var tag in new[] { "botnMovIZ", "botnMovDE", "botnJump", "Anteojos", "scopeIZ", "scopeDE", "seleccion",
                                    "ajustes", "camaraIZ", "camaraDE", "MenuArmas", "MenuPausa" })
            Con(tag).AddComponent<Image>();
        n.botonGranada = Con("botongranada").AddComponent<Button>();
        Con("rotarup").AddComponent<Button>();
        Con("rotardown").AddComponent<Button>();
        Con("Musica").AddComponent<AudioSource>();
        var crono = Con("crono");
        crono.AddComponent<Animator>();
        var cronoRender = crono.AddComponent<SpriteRenderer>();
        Inspector.Rellenar(Con("Indicator").AddComponent<IndicadorPoer>());
        Con("Movimientos").AddComponent<MovimientoPlayer>();
        Inspector.Rellenar(Con("botscopes").AddComponent<scopescript>());
        var skins = Con("skinRepository").AddComponent<SkinRepo>();
        skins.listamateriales = new List<Material>();
        for (int i = 0; i < 16; i++) skins.listamateriales.Add(new Material("skin" + i));

        // The pigs come before the turn manager, so that their Start reads the save before its Start gives the first turn.
        n.bellota = Municion("Bellota");
        var db = n.bellota.AddComponent<DestroyBalls>();
        db.esBellota = true;
        db.particulas = Engine.Prefab("Particulas");
        n.granada = Municion("Granada");
        var pr = n.granada.AddComponent<Proyectil>();
        pr.chispas = Engine.Prefab("Chispas");
        pr.metralla = Engine.Prefab("Explosion");
        pr.metralla.AddComponent<RadiusDamage>().expRadius = 4;

        for (int i = 0; i < jugadores; i++) n.cerdos.Add(CerdoJugador(n, i + 1, -8 + 3 * i));
        for (int i = 0; i < rivales; i++) n.enemigos.Add(CerdoRival(n, 8 + 3 * i));

        var gt = Con("turnos", "SistemaTurnos");
        gt.AddComponent<AudioSource>();
        n.turnos = gt.AddComponent<SistemaTurnos>();
        n.turnos.numeroFase = numero;
        n.turnos.cronoRender = cronoRender;
        n.turnos.canvasPrueba = new GameObject("Final");
        n.turnos.canvasPrueba.AddComponent<Animator>();
        n.turnos.canvasPrueba.SetActive(false);
        n.turnos.Angel = Angel();
        n.turnos.confetis = Engine.Prefab("Confeti");
        n.municion = Inspector.Rellenar(Con("ammoadmin").AddComponent<AmmoAdmin>());
        var canvas = new GameObject("Canvas");
        n.botones = canvas.AddComponent<Botones>();
        n.botones.Camara1 = cam;
        Inspector.Rellenar(n.botones);
        n.turnos.scriptBotones = n.botones;
        Inspector.Rellenar(n.turnos);
        var cruz = Con("cross", "Cruz", 0, 8);
        Inspector.Rellenar(cruz.AddComponent<croosScript>());

        return n;
    }

    static GameObject Angel()
    {
        var a = Engine.Prefab("Angel");
        a.AddComponent<Angel>().prefabAngel = a;
        return a;
    }

    /// <summary>A thrown weapon's prefab: a small body tagged Bala.</summary>
    public static GameObject Municion(string nombre)
    {
        var g = Engine.Prefab(nombre);
        g.tag = "Bala";
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CircleCollider2D>().radius = 0.2f;
        return g;
    }

    static GameObject Cuerpo(string tag, string nombre, float x)
    {
        var g = Con(tag, nombre, x, 3);
        g.layer = EnemyLayer;
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 2);
        var pies = g.AddComponent<CircleCollider2D>();
        pies.isTrigger = true;
        pies.radius = 0.3f;
        pies.offset = new Vector2(0, -1.1f);
        g.AddComponent<AudioSource>();
        return g;
    }

    static Transform Hijo(GameObject padre, string nombre, float x, float y)
    {
        var t = new GameObject(nombre).transform;
        t.SetParent(padre.transform, false);
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    /// <summary>A player pig: DisparoPlayer on the body, ScriptCerdo on its model, a weapon in hand.</summary>
    public static DisparoPlayer CerdoJugador(Nivel n, int numero, float x, string tag = "Player")
    {
        var g = Cuerpo(tag, "Cerdo" + numero, x);
        var dp = g.AddComponent<DisparoPlayer>();
        var modelo = Hijo(g, "Modelo", 0, 0).gameObject;
        modelo.AddComponent<Animator>();
        modelo.AddComponent<AudioSource>();
        var sc = modelo.AddComponent<ScriptCerdo>();
        sc.playersc = dp;
        Inspector.Rellenar(sc);
        dp.scriptcerdo = sc;
        dp.prefPlayer = g;
        dp.playernum = numero;
        dp.fuerza = 20;
        dp.arma = Hijo(g, "Arma", 0.6f, 0.2f).gameObject;
        dp.posInstancia = Hijo(dp.arma, "Salida", 0.5f, 0.5f);
        dp.piedra = n.bellota;
        dp.granada = n.granada;
        Inspector.Rellenar(dp);
        foreach (var casco in new[] { dp.cascoArt, dp.mochila, dp.cascoMed, dp.cascoGra }) casco.SetActive(false);
        return dp;
    }

    /// <summary>An AI pig: Enemigo on the body, EventosEnemigos on its animated model.</summary>
    public static Enemigo CerdoRival(Nivel n, float x)
    {
        var g = Cuerpo("Enemy", "Rival", x);
        var modelo = Hijo(g, "Modelo", 0, 0).gameObject;
        var anim = modelo.AddComponent<Animator>();
        modelo.AddComponent<AudioSource>();
        var e = g.AddComponent<Enemigo>();
        var ev = modelo.AddComponent<EventosEnemigos>();
        ev.ScriptEnemigo = e;
        Inspector.Rellenar(ev);
        e.CerdoAnim = anim;
        e.CerdoModelTransform = modelo.transform;
        e.prefEnemigo = g;
        e.cerdoSkin = new List<GameObject>();
        e.arma = Hijo(g, "Arma", -0.6f, 0.2f).gameObject;
        e.posInstancia = Hijo(e.arma, "Salida", 0, 1.5f);
        e.municion = n.bellota;
        return Inspector.Rellenar(e);
    }
}
