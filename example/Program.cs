// The start: this program does the engine's part. It builds each scene's objects as Unity would
// load them, presses and clicks as a player would, runs frames and prints what happens: the
// splash with the privacy pop-up, the first menu, the campaign map, then level 1, played until a
// side wins or the time runs out.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static WelteNia splash;
    static MenuScript menu;
    static MisionControl mapa;
    static Escenas.Nivel nivel;

    public static int Main()
    {
        var carpeta = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        if (string.IsNullOrEmpty(carpeta))
        {
            carpeta = Path.Combine(Path.GetTempPath(), "partida-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", carpeta);
        }
        Console.WriteLine("Saves in " + carpeta);
        Engine.SceneNames = Escenas.Nombres;
        Engine.SceneLoader = Cargar;
        UnityEngine.Random.InitState(7);

        Engine.Build(() => splash = Escenas.Splash());
        Console.WriteLine("Scene: splash");
        Engine.Run(4.5f);
        if (splash.popUPPPV.activeSelf)
        {
            Console.WriteLine("The privacy pop-up is shown; the player accepts it");
            splash.GoNextAcepted();
        }
        Engine.Frame();
        menu.campaign();
        Engine.Frame();
        Engine.Run(0.5f);
        Engine.Click(mapa.GetComponentsInChildren<UnityEngine.UI.Button>()[0]);
        Engine.Run(1f);
        if (nivel == null) { Console.WriteLine("Level 1 did not load"); return 1; }
        return Jugar();
    }

    static void Cargar(string nombre, int indice)
    {
        Console.WriteLine($"Scene loaded: {nombre} (build index {indice})");
        if (nombre == "FirstMenu") menu = Escenas.FirstMenu();
        else if (nombre == "MenuCampaña") mapa = Escenas.MenuCampana();
        else if (indice >= 2) nivel = Escenas.Batalla(indice - 1);
    }

    /// <summary>Plays level 1: the player throws the grenade, then acorns; the AI fires on its clip's event.</summary>
    static int Jugar()
    {
        var vidas = nivel.cerdos.Cast<Component>().Concat(nivel.enemigos).ToDictionary(c => c, Vida);
        bool turnoJugador = false, turnoRival = false;
        Engine.Run(4f);
        for (float t = 0; t < 300 && !Terminado(); t += 1f / 30f)
        {
            var cerdo = nivel.cerdos.FirstOrDefault(c => c != null && c.turno && c.vivo);
            if (cerdo != null && !turnoJugador && !nivel.turnos.corrutinaOn && nivel.turnos.noDisparo)
                Lanzar(cerdo);
            turnoJugador = cerdo != null;
            var rival = nivel.enemigos.FirstOrDefault(e => e != null && e.turno);
            if (rival != null && !turnoRival) Console.WriteLine("Turn: " + rival.name + " (AI)");
            turnoRival = rival != null;
            if (rival != null && rival.CerdoAnim.GetBool("Disparo"))
            {
                Console.WriteLine(rival.name + " fires");
                Engine.Send(rival.CerdoAnim.GetComponent<EventosEnemigos>(), "EventDisparo", 1);
            }
            Engine.Frame();
            foreach (var c in vidas.Keys.ToList())
                if (Vida(c) != vidas[c])
                {
                    Console.WriteLine($"Hit: {c.name} life {vidas[c]:0.#} -> {Vida(c):0.#}");
                    vidas[c] = Vida(c);
                }
        }
        var final = nivel.turnos.canvasPrueba.GetComponent<Animator>();
        Console.WriteLine("Outcome: " + (final.GetBool("victoria") ? "victory" : final.GetBool("derrota") ? "defeat" : "no winner in time"));
        Engine.Run(0.5f);
        Console.WriteLine($"Saved: medals {nivel.save.medals}, currentlevel {nivel.save.currentlevel}");
        foreach (var e in Engine.Errors) Console.WriteLine("Error: " + e);
        return Engine.Errors.Count == 0 ? 0 : 1;
    }

    static float Vida(Component c) => c is DisparoPlayer d ? d.vida : ((Enemigo)c).vida;

    static bool Terminado() => nivel.turnos.canvasPrueba.activeSelf;

    /// <summary>The pig on turn chooses a weapon, presses on it, drags up towards the nearest AI pig and lets go.</summary>
    static void Lanzar(DisparoPlayer cerdo)
    {
        bool granada = cerdo.grenadeamount > 0;
        Console.WriteLine($"Turn: {cerdo.gameObject.name} throws {(granada ? "a grenade" : "an acorn")}");
        nivel.botones.OpenArmas();
        if (granada) nivel.botones.SetGranada(); else nivel.botones.SetPiedra();
        Engine.Frame();
        var objetivo = nivel.enemigos.Where(e => e != null && e.vivo).OrderBy(e => Mathf.Abs(e.transform.position.x - cerdo.transform.position.x)).First();
        Arrastrar(cerdo, Pixeles(cerdo, objetivo.transform.position - cerdo.posInstancia.position + Vector3.up));
        Soltar();
        if (!granada) return;
        Engine.Run(2.5f);
        Console.WriteLine("The grenade button detonates it");
        Engine.Click(nivel.botonGranada);
    }

    /// <summary>The drag, in pixels up and along, that throws at 45 degrees from the muzzle to a point d away.</summary>
    public static Vector3 Pixeles(DisparoPlayer cerdo, Vector3 d)
    {
        float velocidad = Mathf.Sqrt(-Physics2D.gravity.y * d.x * d.x / (Mathf.Abs(d.x) - d.y));
        float pixeles = velocidad / cerdo.fuerza * Screen.width / 2f / Mathf.Sqrt(2);
        return new Vector3(Math.Sign(d.x) * pixeles, pixeles, 0);
    }

    /// <summary>Presses on the pig's weapon and drags by the given pixels, still held.</summary>
    public static void Arrastrar(DisparoPlayer cerdo, Vector3 arrastre)
    {
        var inicio = Camera.main.WorldToScreenPoint(cerdo.arma.transform.position);
        Input.mousePosition = inicio;
        Input.SetMouseButton(true);
        Engine.Frame();
        Input.mousePosition = inicio + arrastre;
        Engine.Frame();
    }

    /// <summary>Lets the mouse go: the pig throws.</summary>
    public static void Soltar()
    {
        Input.SetMouseButton(false);
        Engine.Frame();
    }
}
