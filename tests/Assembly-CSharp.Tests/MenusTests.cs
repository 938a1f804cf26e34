// Jobs B1, B3, B4, B5, B6 and B7 (the menus), each through a scene that the stand-in builds.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenusTests : Escena
{
    /// <summary>A save file written before the scene starts, as an earlier session would leave it.</summary>
    static void Partida(Action<SAveManager> ajustar)
    {
        SAveManager s = null;
        Engine.Build(() => s = Con<SAveManager>("GameController"));
        ajustar(s);
        s.Guardar();
        Engine.Reset();
    }

    /// <summary>What the save file holds now: a new SAveManager loads it in its Awake.</summary>
    static SAveManager Leida() => Con<SAveManager>();

    /// <summary>A UI button (Image, Button) whose onClick calls the given handlers, as the scene wires it.</summary>
    static Button Boton(string nombre, Transform padre = null, params UnityAction[] acciones)
    {
        var g = new GameObject(nombre);
        if (padre != null) g.transform.SetParent(padre, false);
        g.AddComponent<Image>();
        var b = g.AddComponent<Button>();
        foreach (var a in acciones) b.onClick.AddListener(a);
        return b;
    }

    static void Pulsar(params UnityAction[] acciones) => Engine.Click(Boton("boton", null, acciones));

    static GameObject Oculto(string nombre)
    {
        var g = new GameObject(nombre);
        g.SetActive(false);
        return g;
    }

    static string Activa => SceneManager.GetActiveScene().name;

    // ---- B1 ----

    static MenuScript MenuPrincipal()
    {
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
        Engine.SceneLoader = (n, i) => menu = MenuPrincipal();
        Engine.Build(() => menu = MenuPrincipal());
        Engine.Frame();
        Assert.False(menu.Loading.activeSelf);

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
        Assert.True(menu.Loading.activeSelf);
        Engine.Frame();
        Assert.Contains(Activa, new[] { "EscenaMultijugador", "EscenaMultijugador1", "EscenaMultijugador2", "EscenaMultijugador3", "EscenaMultijugador4", "EscenaMultijugador5" });

        Engine.Frame();
        Pulsar(menu.ValoraEsteJuego, menu.OpenFacebookPage, menu.InstagramOpenning, menu.TwitterOpenning,
            menu.YoutubeOpenning, menu.TelegramOppening, menu.GooglePlusOppening);
        Assert.Equal(6, Application.OpenedUrls.Distinct().Count());
        Assert.StartsWith("market://details?id=", Application.OpenedUrls[0]);
        Assert.False(Application.QuitRequested);
        Pulsar(menu.CerrarJuego);
        Assert.True(Application.QuitRequested);
    }
}
