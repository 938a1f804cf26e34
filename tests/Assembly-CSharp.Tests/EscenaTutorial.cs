// Test helper: the tutorial scene (job E1), built on Escenas.Batalla with one player pig and no AI
// pig, plus the tutorial's parts: ControlTuto with its texts and clips, five Diana targets, the
// weapon prefabs that the tutorial hands out (missile, steerable missile, lightning) and the
// buttons that a scene wires to Botones' handlers. Also the throw, as a player drags it.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Tutorial
{
    public Escenas.Nivel n;
    public ControlTuto tuto;
    public DisparoPlayer cerdo;
    public Diana[] dianas = new Diana[5];
    public croosScript cruz;
    public scopescript mira;
    public Button anteojos, armas;

    public const float XDiana = 4;

    /// <summary>Builds the tutorial scene; the targets stand one after another at x = XDiana.</summary>
    public static Tutorial Construir()
    {
        var t = new Tutorial();
        Engine.Build(() =>
        {
            var n = t.n = Escenas.Batalla(1, 1, 0);
            n.turnos.Tutorial = true;
            n.turnos.confetis.tag = "confeti";
            t.cerdo = n.cerdos[0];
            t.cerdo.cerdoTutorial = true;
            t.cerdo.fuerzaMisil = 15;
            t.cerdo.misil = Cohete("Misil");
            t.cerdo.misil.AddComponent<MissilBehav>().exploefx = Explosion("ExplosionMisil", 2);
            t.cerdo.misil.GetComponent<MissilBehav>().autoprefab = t.cerdo.misil;
            t.cerdo.radiomisil = Cohete("RadioMisil");
            var rm = t.cerdo.radiomisil.AddComponent<RadioMisil>();
            rm.exploefx = Explosion("ExplosionRadioMisil", 2);
            rm.autoprefab = t.cerdo.radiomisil;
            rm.bulletSpeed = 10;

            t.cruz = GameObject.FindWithTag("cross").GetComponent<croosScript>();
            t.cruz.rayo = Explosion("Rayo", 7);
            t.mira = GameObject.FindWithTag("botscopes").GetComponent<scopescript>();
            t.mira.velocity = 10;

            var g = new GameObject("ControlTuto");
            g.AddComponent<AudioSource>();
            t.tuto = g.AddComponent<ControlTuto>();
            for (int i = 0; i < 5; i++)
            {
                var d = new GameObject("Diana" + (i + 1)) { tag = "diana", layer = Escenas.EnemyLayer };
                d.transform.position = new Vector3(XDiana, 1, 0);
                d.AddComponent<Rigidbody2D>().gravityScale = 0;
                d.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
                t.dianas[i] = d.AddComponent<Diana>();
                t.dianas[i].controltuto = t.tuto;
                t.dianas[i].type = i + 1;
                typeof(ControlTuto).GetField("diana" + (i + 1)).SetValue(t.tuto, d);
            }
            t.tuto.player = t.cerdo;
            Inspector.Rellenar(t.tuto);
            n.botones.controltuto = t.tuto;

            t.anteojos = Boton(GameObject.FindWithTag("Anteojos"), n.botones.AbrirAnteojos);
            t.armas = Boton(GameObject.FindWithTag("seleccion"), n.botones.OpenArmas);
            Boton(n.municion.botngranada, n.botones.SetGranada);
            Boton(n.municion.botnmissil, n.botones.SetMisil);
            Boton(n.municion.botnradiomissil, n.botones.SetRadioMisil);
            Boton(n.municion.botnrayo, n.botones.SetRayo);
        });
        return t;
    }

    static Button Boton(GameObject g, UnityAction accion)
    {
        var b = g.AddComponent<Button>();
        b.onClick.AddListener(accion);
        return b;
    }

    static GameObject Cohete(string nombre)
    {
        var g = Escenas.Municion(nombre);
        g.GetComponent<Rigidbody2D>().gravityScale = 0;
        return g;
    }

    static GameObject Explosion(string nombre, float radio)
    {
        var g = Engine.Prefab(nombre);
        g.AddComponent<RadiusDamage>().expRadius = radio;
        return g;
    }

    /// <summary>Clicks a weapon button that AmmoAdmin shows, after opening the weapons menu.</summary>
    public void Elegir(GameObject botonArma)
    {
        Engine.Click(armas);
        Engine.Click(botonArma.GetComponent<Button>());
    }

    /// <summary>Runs frames until the pig has its turn again after a shot (at most 20 s).</summary>
    public void EsperarTurno()
    {
        Engine.Frame();
        for (int i = 0; i < 600 && !(cerdo.turno && cerdo.oneTime && !n.turnos.corrutinaOn); i++) Engine.Frame();
    }

    /// <summary>
    /// Presses on the pig's weapon, drags and lets go: a hand weapon thrown at 45 degrees to land
    /// on the target; a missile dragged straight towards it.
    /// </summary>
    public void Lanzar(bool aMano)
    {
        var arrastre = aMano ? Program.Pixeles(cerdo, new Vector3(XDiana, 1, 0) - cerdo.posInstancia.position) : new Vector3(300, 0, 0);
        Program.Arrastrar(cerdo, arrastre);
        Program.Soltar();
    }
}
