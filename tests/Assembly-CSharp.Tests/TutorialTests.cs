// Job E1 (the tutorial): ControlTuto's steps through binoculars, weapons and the five targets, the
// end through PasarTutorial, the stop when the pig dies, and Ayuda's help panels.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the tutorial scene with simulated time, clicks and messages, and checks which text
/// panels, targets, weapon buttons and audio clips are active at each point. The first two tests
/// build the scene through Tutorial.Construir, whose result gives the tutorial controller, pig,
/// binoculars, weapons and ammo panel; the third fills an Ayuda component's fields inside
/// Engine.Build. Paired waits, such as 5.8 s then 0.3 s, put one assertion just before a timed step
/// and one just after it, so they fix when the step happens. The carpeta folder is checked at the
/// end to confirm that no datos.dat file is written.
/// </summary>
public class TutorialTests : Escena
{
    [Fact]
    public void E1_el_tutorial_avanza_con_anteojos_armas_y_cada_diana_hasta_PasarTutorial()
    {
        var t = Tutorial.Construir();
        var tuto = t.tuto;
        var audio = tuto.GetComponent<AudioSource>();
        var cerdo = t.cerdo;
        var ammo = t.n.municion;

        // The waits add up: texto2 is up by 2.1 s, and the binoculars are still hidden at 7.9 s
        // but shown by 8.2 s.
        Engine.Run(1.1f);
        Assert.True(tuto.texto1.activeSelf);
        Assert.Same(tuto.uno, audio.clip);
        Assert.True(audio.isPlaying);
        Engine.Run(1f);
        Assert.True(tuto.texto2.activeSelf);
        Assert.Same(tuto.dos, audio.clip);
        Engine.Run(5.8f);
        Assert.False(t.anteojos.gameObject.activeSelf);
        Engine.Run(0.3f);
        Assert.True(t.anteojos.gameObject.activeSelf);

        // The first click leaves estado at 0, though touch input is active after half a second;
        // only the second click moves estado, and it goes straight from 0 to 2.
        Engine.Click(t.anteojos);
        Engine.Run(0.5f);
        Assert.True(t.n.botones.ActivadoTouch);
        Assert.Equal(0, tuto.estado);
        Engine.Click(t.anteojos);
        Assert.Equal(2, tuto.estado);
        Engine.Run(1.1f);
        Assert.True(tuto.texto3.activeSelf);
        Assert.Same(tuto.cuatro, audio.clip);
        Engine.Run(1f);
        Assert.True(t.armas.gameObject.activeSelf);

        // Target 1: an acorn.
        Engine.Click(t.armas);
        // SetPiedra picks the acorn, and one frame lets that choice take effect before the throw.
        t.n.botones.SetPiedra();
        Engine.Frame();
        t.Lanzar(true);
        Engine.Run(3f);
        Assert.False(tuto.diana1.activeSelf);
        Assert.True(tuto.texto4.activeSelf);
        Assert.Same(tuto.seis, audio.clip);
        // The tuple checks count, button and label in one assertion; each target hit unlocks the
        // next weapon with 100 rounds.
        Assert.Equal((100, true, "100"), (cerdo.grenadeamount, ammo.botngranada.activeSelf, ammo.grenadeamount.text));
        Assert.True(tuto.diana2.activeSelf);

        // Target 2: a grenade, set off with the grenade button.
        t.EsperarTurno();
        t.Elegir(ammo.botngranada);
        t.Lanzar(true);
        // The grenade has landed by 2.5 s but target 2 is still up; only pressing botonGranada
        // takes it down, and the count drops from 100 to 99.
        Engine.Run(2.5f);
        Assert.True(tuto.diana2.activeSelf);
        Engine.Click(t.n.botonGranada);
        Engine.Run(0.6f);
        Assert.False(tuto.diana2.activeSelf);
        Assert.Equal(99, cerdo.grenadeamount);
        Assert.True(tuto.texto5.activeSelf);
        Assert.Same(tuto.siete, audio.clip);
        Assert.Equal((100, true, "100"), (cerdo.missilamount, ammo.botnmissil.activeSelf, ammo.missilamount.text));
        Assert.True(tuto.diana3.activeSelf);

        // Target 3: a missile, in hand one second after choosing it.
        t.EsperarTurno();
        t.Elegir(ammo.botnmissil);
        Engine.Run(1.1f);
        t.Lanzar(false);
        Engine.Run(1.5f);
        Assert.False(tuto.diana3.activeSelf);
        Assert.True(tuto.texto6.activeSelf);
        Assert.Same(tuto.ocho, audio.clip);
        Assert.Equal((100, true, "100"), (cerdo.radiomissilamount, ammo.botnradiomissil.activeSelf, ammo.radiomisslamount.text));
        Assert.True(tuto.diana4.activeSelf);

        // Target 4: the steerable missile, after CampoMinas' explanation (its clip tres) has played.
        t.EsperarTurno();
        Assert.Same(tuto.tres, audio.clip);
        t.Elegir(ammo.botnradiomissil);
        Engine.Run(1.1f);
        t.Lanzar(false);
        Engine.Run(2f);
        Assert.False(tuto.diana4.activeSelf);
        Assert.True(tuto.texto8.activeSelf);
        Assert.Same(tuto.nueve, audio.clip);
        Assert.Equal((100, true, "100"), (cerdo.rayoamount, ammo.botnrayo.activeSelf, ammo.rayoamount.text));
        Assert.True(tuto.diana5.activeSelf);

        // Target 5: lightning at the cross-hair, moved over the target with the scope button.
        t.EsperarTurno();
        t.Elegir(ammo.botnrayo);
        t.Lanzar(false);
        Assert.True(t.cruz.gameObject.activeSelf);
        // After "rigth" the cross-hair moves a frame at a time, so the loop steps frames until it
        // passes Tutorial.XDiana; "rigth2" is sent once it is there, before caerayo drops the
        // lightning.
        Engine.Send(t.mira, "rigth");
        while (t.cruz.transform.position.x < Tutorial.XDiana) Engine.Frame();
        Engine.Send(t.mira, "rigth2");
        Engine.Send(t.cruz, "caerayo");
        Engine.Run(0.1f);
        Assert.False(tuto.diana5.activeSelf);
        Assert.True(tuto.texto9.activeSelf);
        Assert.Same(tuto.diez, audio.clip);

        var final = t.n.turnos.canvasPrueba;
        // The end panel is still hidden 3.8 s after target 5 falls and is shown by 4.1 s, together
        // with the victory animation, the dance, the victory music and confetti.
        Engine.Run(3.8f);
        Assert.False(final.activeSelf);
        Engine.Run(0.3f);
        Assert.True(final.activeSelf);
        Assert.True(final.GetComponent<Animator>().GetBool("victoria"));
        Assert.True(cerdo.scriptcerdo.GetComponent<Animator>().GetBool("Baile"));
        Assert.Same(t.n.turnos.victoria, GameObject.FindWithTag("Musica").GetComponent<AudioSource>().clip);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("confeti"));
        Assert.False(tuto.anteojosbuton.activeSelf);
        // At the end of the tutorial the timer is zeroed, currentlevel is 1 with no medals, and
        // nothing is saved to disk.
        Assert.Equal(0f, t.n.turnos.timeCount);
        Assert.Equal((1, 0), (t.n.save.currentlevel, t.n.save.medals));
        Assert.False(File.Exists(Path.Combine(carpeta, "datos.dat")));
    }

    [Fact]
    public void E1_los_pasos_se_paran_cuando_muere_el_cerdo()
    {
        var t = Tutorial.Construir();
        var audio = t.tuto.GetComponent<AudioSource>();
        Engine.Run(1.5f);
        Assert.True(t.tuto.texto1.activeSelf);
        Assert.True(audio.isPlaying);

        // One frame after vida reaches 0, the text and audio stop, the players list is emptied and
        // the derrota flag is set.
        t.cerdo.vida = 0;
        Engine.Frame();
        Assert.False(t.tuto.texto1.activeSelf);
        Assert.False(audio.isPlaying);
        Assert.Empty(t.n.turnos.players);
        Assert.True(t.n.turnos.canvasPrueba.GetComponent<Animator>().GetBool("derrota"));

        // The 8 s run goes past the 8.2 s point where the binoculars would appear, which shows the
        // timed steps do not resume: the clip stays uno and nothing is shown.
        Engine.Run(8f);
        Assert.Same(t.tuto.uno, audio.clip);
        Assert.False(audio.isPlaying);
        Assert.False(t.tuto.texto2.activeSelf);
        Assert.False(t.anteojos.gameObject.activeSelf);
    }

    [Fact]
    public void E1_Ayuda_abre_y_cierra_sus_paneles_un_tema_cada_vez()
    {
        Ayuda ayuda = null;
        Engine.Build(() => ayuda = Inspector.Rellenar(new GameObject("Ayuda").AddComponent<Ayuda>()));
        // Reflection takes every public field except MenuAyuda as a topic panel; the cast assumes
        // that each of these fields holds a GameObject.
        var temas = typeof(Ayuda).GetFields().Where(f => f.Name != "MenuAyuda").Select(f => (GameObject)f.GetValue(ayuda)).ToList();
        Engine.Frame();
        // Exactly sixteen of the collected panels are hidden after the first frame.
        Assert.Equal(16, temas.Count(g => !g.activeSelf));

        Engine.Send(ayuda, "AbrirAyuda");
        Assert.True(ayuda.MenuAyuda.activeSelf);
        Engine.Send(ayuda, "Minasbot");
        // Opening Granada after Minas leaves only Granada active, so choosing a topic closes the
        // one that was open.
        Assert.Equal(new[] { ayuda.Minas }, temas.Where(g => g.activeSelf));
        Engine.Send(ayuda, "Granadabot");
        Assert.Equal(new[] { ayuda.Granada }, temas.Where(g => g.activeSelf));
        Engine.Send(ayuda, "CerrarAyuda");
        Assert.False(ayuda.MenuAyuda.activeSelf);
        Assert.DoesNotContain(temas, g => g.activeSelf);
    }
}
