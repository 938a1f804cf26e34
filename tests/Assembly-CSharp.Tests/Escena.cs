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

    /// <summary>An object in the scene with a tag and a component.</summary>
    protected static T Con<T>(string tag = "Untagged", string nombre = null) where T : Component, new()
    {
        var g = new GameObject(nombre ?? typeof(T).Name) { tag = tag };
        return g.AddComponent<T>();
    }
}
