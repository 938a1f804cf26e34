// Stand-in for Unity's animation, audio, rendering, camera, time, input, application and debug
// types (not Unity's code). Nothing is drawn or heard: each keeps the state that the scripts set,
// for a host or a test to read back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parametros = new Dictionary<string, object>();
        Dictionary<int, float> capas = new Dictionary<int, float>();
        internal override void TrasClonar()
        {
            parametros = new Dictionary<string, object>(parametros);
            capas = new Dictionary<int, float>(capas);
        }
        public void SetBool(string name, bool value) => parametros[name] = value;
        public bool GetBool(string name) => parametros.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => parametros[name] = value;
        public int GetInteger(string name) => parametros.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetLayerWeight(int layerIndex, float weight) => capas[layerIndex] = weight;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>How many times Play was called.</summary>
        public int PlayCount { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause is called. In Unity it turns false once a clip
        /// that does not loop has played to its end.
        /// </summary>
        public void Play() { isPlaying = true; PlayCount++; }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class Material : Object
    {
        Dictionary<string, Vector2> desplazamientos = new Dictionary<string, Vector2>();
        public Material(string name = "Material") { this.name = name; }
        public void SetTextureOffset(string name, Vector2 value) => desplazamientos[name] = value;
        public Vector2 GetTextureOffset(string name) => desplazamientos.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class Sprite : Object { public Sprite(string name = "Sprite") { this.name = name; } }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var g in Engine.escena)
                    if (!g.destruido && g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        var c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        /// <summary>
        /// The camera is taken as orthographic and its rotation is not used. Unity's conversion
        /// goes through the camera's projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        /// <summary>The inverse of ScreenToWorldPoint, for a host that presses on a world point.</summary>
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
    }

    public static class Screen
    {
        /// <summary>Host side: 1920x1080 unless the host sets them.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal static void Reiniciar() { deltaTime = time = 0; timeScale = 1; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool boton, botonAntes, bajo, subio;
        static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>(), teclasPulsadas = new HashSet<KeyCode>();

        /// <summary>Host side: holds mouse button 0 down (true) or lets it go (false) from the next frame.</summary>
        public static void SetMouseButton(bool held) => boton = held;
        /// <summary>Host side: a key pressed in the next frame.</summary>
        public static void PressKey(KeyCode key) => teclas.Add(key);

        internal static void NuevoCuadro()
        {
            bajo = boton && !botonAntes;
            subio = !boton && botonAntes;
            botonAntes = boton;
            teclasPulsadas.Clear();
            teclasPulsadas.UnionWith(teclas);
            teclas.Clear();
        }
        internal static void Reiniciar() { boton = botonAntes = bajo = subio = false; teclas.Clear(); teclasPulsadas.Clear(); mousePosition = Vector3.zero; }

        public static bool GetMouseButtonDown(int button) => button == 0 && bajo;
        public static bool GetMouseButton(int button) => button == 0 && botonAntes;
        public static bool GetMouseButtonUp(int button) => button == 0 && subio;
        public static bool GetKeyDown(KeyCode key) => teclasPulsadas.Contains(key);
        /// <summary>
        /// Only Fire1 is known here, and it answers only to mouse button 0; any other name gives
        /// false. Unity throws for a name missing from the input settings, and by default also
        /// binds Fire1 to left Ctrl.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && bajo;
    }

    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>Saves go here: the folder that the UNITY_PERSISTENT_DATA_PATH variable names, else one under the user's data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                var ruta = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(ruta))
                    ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>Host side: the URLs opened, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Host side: set when the game asked to quit; the host ends its loop.</summary>
        public static bool QuitRequested { get; private set; }
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Quit only sets QuitRequested and frames keep running, unlike a Unity player, which
        /// closes.
        /// </summary>
        public static void Quit() => QuitRequested = true;
        internal static void Reiniciar() { OpenedUrls.Clear(); QuitRequested = false; }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message?.ToString() ?? "Null");
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
