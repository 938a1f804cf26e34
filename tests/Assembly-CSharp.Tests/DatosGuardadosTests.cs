// Jobs A1, A2, A3 (saved data) and B2 (language), each through a scene that the stand-in builds.
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Saved-data tests. Each builds a scene in Engine.Build and writes through a component's Guardar.
/// It then calls Engine.Reset and builds again, so the second component can only get its values
/// from files in the per-test folder carpeta.
/// </summary>
public class DatosGuardadosTests : Escena
{
    /// <summary>
    /// Builds a scene holding only an SAveManager tagged GameController and returns it from the
    /// build lambda. Any load happens during that build, so the caller sees what the save file in
    /// carpeta held.
    /// </summary>
    static SAveManager NuevoSave()
    {
        SAveManager save = null;
        Engine.Build(() => save = Con<SAveManager>("GameController"));
        return save;
    }

    [Fact]
    public void A1_el_progreso_sobrevive_un_reinicio_y_sin_archivo_el_nivel_es_1()
    {
        var save = NuevoSave();
        // The folder is new for each test, so with no file yet the level must start at 1.
        Assert.Equal(1, save.currentlevel);
        save.medals = 7; save.currentlevel = 4; save.name2 = "Pepe"; save.skin3 = 2; save._skinarray[5] = 1;
        save.player1 = 3; save.player1Esp = 2; save.musicaactiva = false;
        save.Guardar();

        // carpeta is only deleted in Escena.Dispose, so datos.dat written above is still there for
        // the second build to read.
        Engine.Reset();
        var otra = NuevoSave();
        // One tuple covers the ints, the string and the array slot written above, so any field not
        // saved or not loaded fails here.
        Assert.Equal((7, 4, "Pepe", 2, 1), (otra.medals, otra.currentlevel, otra.name2, otra.skin3, otra._skinarray[5]));
        Assert.Equal((3, 2, false), (otra.player1, otra.player1Esp, otra.musicaactiva));
    }

    [Fact]
    public void A1_un_archivo_con_otro_tipo_no_se_carga()
    {
        savePoliticy ppv = null;
        Engine.Build(() => ppv = Con<savePoliticy>());
        ppv.ppv = 1;
        ppv.Guardar();
        // Gives the consent file's bytes the main save's name, so the next SAveManager meets a
        // file serialized as another type.
        File.Copy(Path.Combine(carpeta, "datosPPV.dat"), Path.Combine(carpeta, "datos.dat"));
        Engine.Build(() => Con<SAveManager>("GameController"));
        // The failure is expected as exactly one SerializationException recorded in Engine.Errors
        // rather than thrown; clearing the list keeps Dispose's empty-errors check from failing
        // the test.
        Assert.IsType<System.Runtime.Serialization.SerializationException>(Assert.Single(Engine.Errors));
        Engine.Errors.Clear();
    }

    /// <summary>
    /// The splash scene: a savePoliticy, a WelteNia with a disabled Animator and an AudioSource, an
    /// inactive pop-up, and one image object shared by all four image fields. The out parameters
    /// return objects created inside the build lambda.
    /// </summary>
    WelteNia Splash(out GameObject popup, out GameObject imagen)
    {
        WelteNia w = null; GameObject p = null, im = null;
        Engine.SceneNames = new[] { "Splash", "MenuCampaña" };
        Engine.Build(() =>
        {
            var save = Con<savePoliticy>();
            var g = new GameObject("Splash");
            g.AddComponent<Animator>().enabled = false;
            g.AddComponent<AudioSource>();
            p = new GameObject("popUPPPV"); p.SetActive(false);
            im = new GameObject("Imagen");
            w = g.AddComponent<WelteNia>();
            w.saveSc = save; w.popUPPPV = p; w.Imagen1 = w.Imagen2 = w.Imagen3 = w.Imagen4 = im;
        });
        popup = p; imagen = im;
        return w;
    }

    [Fact]
    public void A2_sin_consentimiento_muestra_el_aviso_y_aceptar_lo_guarda()
    {
        var w = Splash(out var popup, out var imagen);
        // Timing window: at 3.9 s the animator is on and the pop-up hidden; 0.2 s later the pop-up
        // is up, the image hidden and the animator off, and the active scene name is still empty
        // because nothing has loaded.
        Engine.Run(3.9f);
        Assert.True(w.anim.enabled);
        Assert.False(popup.activeSelf);
        Engine.Run(0.2f);
        Assert.True(popup.activeSelf);
        Assert.False(imagen.activeSelf);
        Assert.False(w.anim.enabled);
        Assert.Equal("", SceneManager.GetActiveScene().name);

        // The policy link records one opened URL without leaving the pop-up. Accepting then loads
        // FirstMenu on the next frame and writes datosPPV.dat.
        w.LinkPolitica();
        Assert.Single(Application.OpenedUrls);
        w.GoNextAcepted();
        Engine.Frame();
        Assert.Equal("FirstMenu", SceneManager.GetActiveScene().name);
        Assert.True(File.Exists(Path.Combine(carpeta, "datosPPV.dat")));

        Engine.Reset();
        // The consent file survives the reset, so by 4.1 s the splash goes to FirstMenu without
        // showing the pop-up.
        var otra = Splash(out var popup2, out _);
        Engine.Run(4.1f);
        Assert.False(popup2.activeSelf);
        Assert.Equal("FirstMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A3_la_recompensa_se_guarda_en_su_propio_archivo()
    {
        saverecompensa r = null;
        Engine.Build(() => r = Con<saverecompensa>("Respawn"));
        Assert.False(r.recompensa);
        r.recompensa = true;
        r.Guardar();
        // The reward is written to a file of its own: the main datos.dat still does not exist
        // after saving.
        Assert.False(File.Exists(Path.Combine(carpeta, "datos.dat")));

        Engine.Reset();
        Engine.Build(() => r = Con<saverecompensa>("Respawn"));
        Assert.True(r.recompensa);
    }

    [Fact]
    public void B2_el_idioma_elegido_se_guarda_y_se_muestra()
    {
        Idiomas idiomas = null;
        // SelectEspain needs the SAveManager in the same scene. Its choice must survive the reset
        // through the save file, since the second scene is built from scratch.
        Engine.Build(() => { Con<SAveManager>("GameController"); idiomas = Con<Idiomas>(); });
        idiomas.SelectEspain();

        Engine.Reset();
        TextoIdioma texto = null; Image imagen = null;
        var es = new Sprite("es"); var en = new Sprite("en");
        Engine.Build(() =>
        {
            Con<SAveManager>("GameController");
            var g = new GameObject("titulo");
            g.AddComponent<Text>();
            texto = g.AddComponent<TextoIdioma>();
            texto.ingles = "Play"; texto.espanol = "Jugar";
            var gi = new GameObject("bandera");
            imagen = gi.AddComponent<Image>();
            var ii = gi.AddComponent<ImageIdioma>();
            ii.ingles = en; ii.espanol = es;
            idiomas = Con<Idiomas>();
        });
        Engine.Frame();
        Assert.Equal("Jugar", texto.GetComponent<Text>().text);
        // After one frame both the Text and the Image switch to their Spanish variants, read from
        // the saved language.
        Assert.Same(es, imagen.sprite);

        idiomas.SelectInglish();
        // CambiarRapido refreshes the text straight away, without waiting for another frame.
        texto.CambiarRapido();
        Assert.Equal("Play", texto.GetComponent<Text>().text);
    }
}
