// Test helpers: a fresh stand-in engine and save folder for each test, and small builders for the
// objects that a scene's scripts find by tag.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
    protected readonly string carpeta;

    protected Escena()
    {
        carpeta = Path.Combine(Path.GetTempPath(), "pruebas-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", carpeta);
        Engine.Reset();
        GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        try { Directory.Delete(carpeta, true); } catch (IOException) { }
    }

    /// <summary>A save file written before the scene starts, as an earlier session would leave it.</summary>
    protected static void Guardado(Action<SAveManager> datos)
    {
        SAveManager save = null;
        Engine.Build(() => save = Con<SAveManager>("GameController"));
        datos(save);
        save.Guardar();
        Engine.Reset();
    }

    /// <summary>A campaign level from example/Escenas; extra sets more before it wakes.</summary>
    public static Escenas.Nivel Nivel(Action<Escenas.Nivel> extra = null, int jugadores = 2, int rivales = 1, int numero = 1)
    {
        Escenas.Nivel n = null;
        Engine.Build(() => { n = Escenas.Batalla(numero, jugadores, rivales); extra?.Invoke(n); });
        return n;
    }

    /// <summary>An object in the scene with a tag and a component.</summary>
    protected static T Con<T>(string tag = "Untagged", string nombre = null) where T : Component, new()
    {
        var g = new GameObject(nombre ?? typeof(T).Name) { tag = tag };
        return g.AddComponent<T>();
    }
}
