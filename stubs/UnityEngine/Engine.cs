// Stand-in for Unity's player loop (not Unity's code). The host-facing part: a host builds a
// scene's objects inside Engine.Build (Awake and OnEnable come when the whole scene is built),
// makes prefabs with Engine.Prefab, sets input and runs frames with Engine.Frame or Engine.Run.
// Messages, Invokes and coroutines that throw are written to the console and kept in Errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> escena = new List<GameObject>();
        static readonly List<(Object obj, float cuando)> porDestruir = new List<(Object, float)>();
        static bool construyendo;
        static readonly List<GameObject> pendientes = new List<GameObject>();
        internal static int cuadro;

        /// <summary>Exceptions thrown by the game's messages, Invokes and coroutines.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Builds the named scene's objects (runs inside Build); the build index comes with it.</summary>
        public static Action<string, int> SceneLoader;
        /// <summary>The build settings: scene names by build index.</summary>
        public static string[] SceneNames = new string[0];

        /// <summary>Clears the scene, time, input and every record, for a new run.</summary>
        public static void Reset()
        {
            escena.Clear(); porDestruir.Clear(); pendientes.Clear(); Errors.Clear();
            construyendo = false; cuadro = 0;
            Time.Reiniciar(); Input.Reiniciar(); Physics2D.Reiniciar();
            Application.Reiniciar(); SceneManagement.SceneManager.Reiniciar();
            Random.InitState(0);
            SceneLoader = null; SceneNames = new string[0];
        }

        /// <summary>Builds a scene: objects made inside get Awake, then OnEnable, once all are made.</summary>
        public static void Build(Action build)
        {
            bool antes = construyendo;
            construyendo = true;
            try { build(); }
            finally { construyendo = antes; }
            if (antes) return;
            var lista = new List<GameObject>(pendientes);
            pendientes.Clear();
            foreach (var g in lista)
                if (!g.destruido && g.activeInHierarchy)
                    foreach (var c in g.componentes.ToArray())
                        if (c is MonoBehaviour mb && !mb.despierto && !mb.destruido) DespertarUno(mb);
        }

        /// <summary>A template object that is not in the scene: not found by tag, no messages.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>Runs one frame of the given length (seconds, before timeScale).</summary>
        public static void Frame(float dt = 1f / 30f)
        {
            cuadro++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NuevoCuadro();
            var vivos = new List<GameObject>(escena);
            Recorrer(vivos, mb => { if (!mb.iniciado) { mb.iniciado = true; Mensaje(mb, "Start"); } });
            // FixedUpdate runs exactly once per frame, and physics takes one step of the frame's
            // scaled length. Unity instead runs FixedUpdate and physics on fixed time steps, so a
            // Unity frame may hold none, one or several of them.
            Recorrer(vivos, mb => Mensaje(mb, "FixedUpdate"));
            Physics2D.Paso(vivos, Time.deltaTime);
            foreach (var g in vivos) // Invokes run on disabled behaviours too, as in Unity
                if (!g.destruido && g.activeInHierarchy)
                    foreach (var c in g.componentes.ToArray()) if (c is MonoBehaviour mb && mb.despierto) Invocar(mb);
            Recorrer(vivos, mb => Mensaje(mb, "Update"));
            foreach (var g in vivos)
                foreach (var c in g.componentes.ToArray())
                    if (c is MonoBehaviour mb && !mb.destruido)
                        foreach (var co in mb.corrutinas.ToArray())
                            if (!co.terminada && co.cuadro < cuadro && Time.time >= co.despertar && g.activeInHierarchy) Avanzar(mb, co);
            Recorrer(vivos, mb => Mensaje(mb, "LateUpdate"));
            FinDeCuadro();
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        static void Recorrer(List<GameObject> objetos, Action<MonoBehaviour> accion)
        {
            foreach (var g in objetos)
            {
                if (g.destruido || !g.activeInHierarchy) continue;
                foreach (var c in g.componentes.ToArray())
                    if (c is MonoBehaviour mb && !mb.destruido && mb.despierto && mb.enabled && g.activeInHierarchy && !g.destruido)
                        accion(mb);
            }
        }

        static void Invocar(MonoBehaviour mb)
        {
            foreach (var inv in mb.invocaciones.ToArray())
            {
                if (mb.destruido || Time.time < inv.cuando - 1e-5f || !mb.invocaciones.Contains(inv)) continue;
                if (inv.repetir >= 0) inv.cuando += Math.Max(inv.repetir, 1e-4f);
                else mb.invocaciones.Remove(inv);
                Mensaje(mb, inv.metodo);
            }
        }

        static void FinDeCuadro()
        {
            foreach (var d in porDestruir.ToArray())
                if (Time.time >= d.cuando - 1e-5f) { porDestruir.Remove(d); Quitar(d.obj); }
            SceneManagement.SceneManager.CargarPendiente();
        }

        internal static void CargarEscena(string nombre, int indice)
        {
            foreach (var g in escena.ToArray()) Quitar(g);
            escena.Clear(); porDestruir.Clear();
            Physics2D.Reiniciar();
            if (SceneLoader != null) Build(() => SceneLoader(nombre, indice));
        }

        // ---- objects ----

        internal static void Registrar(GameObject g)
        {
            g.enEscena = true;
            escena.Add(g);
            if (construyendo) pendientes.Add(g);
        }

        internal static void ComponenteNuevo(Component c)
        {
            if (construyendo || !c.go.activeInHierarchy) return;
            if (c is MonoBehaviour mb) DespertarUno(mb);
        }

        internal static void CambioActivo(GameObject g, bool activo)
        {
            if (construyendo && activo) return;
            if (activo) Despertar(g);
            else
                foreach (var mb in Todos(g))
                {
                    foreach (var co in mb.corrutinas) co.terminada = true;
                    mb.corrutinas.Clear();
                    if (mb.despierto && mb.enabled) Mensaje(mb, "OnDisable");
                }
        }

        static IEnumerable<MonoBehaviour> Todos(GameObject g)
        {
            foreach (var c in g.componentes.ToArray()) if (c is MonoBehaviour mb) yield return mb;
            foreach (var h in g.transform.hijos.ToArray()) if (h.gameObject.activo) foreach (var mb in Todos(h.gameObject)) yield return mb;
        }

        static void Despertar(GameObject g)
        {
            foreach (var mb in Todos(g))
            {
                if (mb.destruido) continue;
                if (!mb.despierto) DespertarUno(mb);
                else if (mb.enabled) Mensaje(mb, "OnEnable");
            }
        }

        static void DespertarUno(MonoBehaviour mb)
        {
            mb.despierto = true;
            Mensaje(mb, "Awake");
            if (mb.enabled && !mb.destruido) Mensaje(mb, "OnEnable");
        }

        internal static void Destruir(Object obj, float t)
        {
            if (obj is GameObject g && !g.enEscena) { Quitar(g); return; }
            porDestruir.Add((obj, Time.time + t));
        }

        static void Quitar(Object obj)
        {
            if (obj.destruido) return;
            if (obj is GameObject g)
            {
                foreach (var h in g.transform.hijos.ToArray()) Quitar(h.gameObject);
                foreach (var c in g.componentes.ToArray()) QuitarComponente(c);
                g.destruido = true;
                g.transform.QuitarDelPadre();
                escena.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Quitar(c.go); return; }
                QuitarComponente(c);
                c.go.componentes.Remove(c);
            }
            else obj.destruido = true;
        }

        static void QuitarComponente(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.despierto && mb.enabled && c.go.activeInHierarchy) Mensaje(mb, "OnDisable");
                if (mb.despierto) Mensaje(mb, "OnDestroy");
                mb.invocaciones.Clear();
                foreach (var co in mb.corrutinas) co.terminada = true;
                mb.corrutinas.Clear();
            }
            c.destruido = true;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Buscar(Type tipo, string nombre)
        {
            if (metodos.TryGetValue((tipo, nombre), out var m)) return m;
            for (var t = tipo; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (var c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == nombre && c.GetParameters().Length <= 1) { m = c; if (c.GetParameters().Length == 0) break; }
            return metodos[(tipo, nombre)] = m;
        }

        /// <summary>Sends a message by name, as Unity does; true when the behaviour has it.</summary>
        internal static bool Mensaje(MonoBehaviour mb, string nombre, object argumento = null)
        {
            var m = Buscar(mb.GetType(), nombre);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { argumento });
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Fallo(ex.InnerException ?? ex); }
            return true;
        }

        internal static void Fallo(Exception ex)
        {
            Errors.Add(ex);
            Debug.Log("Exception: " + ex);
        }

        internal static void Avanzar(MonoBehaviour mb, Coroutine co)
        {
            try
            {
                if (!co.rutina.MoveNext()) { co.terminada = true; mb.corrutinas.Remove(co); return; }
            }
            catch (Exception ex) { co.terminada = true; mb.corrutinas.Remove(co); Fallo(ex); return; }
            co.cuadro = cuadro;
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, including a
            // nested coroutine, an IEnumerator or WaitForEndOfFrame, resumes it on the next frame.
            // Unity waits for the nested routine to finish, or for the end of the frame.
            co.despertar = co.rutina.Current is WaitForSeconds w ? Time.time + w.segundos - 1e-5f : 0;
        }

        // ---- Instantiate ----

        internal static T Clonar<T>(T original, Vector3? posicion, Quaternion? rotacion) where T : Object
        {
            GameObject raiz = original is Component oc ? oc.go : original as GameObject;
            var mapa = new Dictionary<Object, Object>();
            var nuevos = new List<GameObject>();
            var copia = CopiarArbol(raiz, null, mapa, nuevos);
            copia.name = raiz.name + "(Clone)";
            foreach (var par in mapa)
                if (par.Value is Component c && !(c is Transform)) Repuntar(c, mapa);
            if (posicion.HasValue) copia.transform.position = posicion.Value;
            if (rotacion.HasValue) copia.transform.rotation = rotacion.Value;
            foreach (var g in nuevos) Registrar(g);
            if (!construyendo && copia.activeInHierarchy) Despertar(copia);
            return (T)mapa[original];
        }

        static GameObject CopiarArbol(GameObject g, Transform padre, Dictionary<Object, Object> mapa, List<GameObject> nuevos)
        {
            var n = new GameObject(g.name, true) { tag = g.tag, layer = g.layer, activo = g.activo };
            nuevos.Add(n);
            mapa[g] = n;
            var t = n.transform;
            t.CopiarDe(g.transform);
            mapa[g.transform] = t;
            if (padre != null) t.SetParent(padre, false);
            foreach (var c in g.componentes)
            {
                if (c is Transform || c.destruido) continue;
                // Each component is copied field by field with MemberwiseClone, private and
                // unserialized fields included. Unity's Instantiate copies only serialized fields.
                // Repuntar gives arrays and generic lists their own copies, but any other
                // reference a field holds stays shared between the original and the clone.
                var k = (Component)Clon(c);
                k.go = n;
                k.destruido = false;
                k.TrasClonar();
                n.componentes.Add(k);
                mapa[c] = k;
            }
            foreach (var h in g.transform.hijos) CopiarArbol(h.gameObject, t, mapa, nuevos);
            return n;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object Clon(object o) => memberwise.Invoke(o, null);

        static void Repuntar(Component c, Dictionary<Object, Object> mapa)
        {
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o) { if (mapa.TryGetValue(o, out var n)) f.SetValue(c, n); }
                    else if (v is Array a && !f.IsInitOnly)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object e && mapa.TryGetValue(e, out var ne)) b.SetValue(ne, i);
                        f.SetValue(c, b);
                    }
                    else if (v is IList l && v.GetType().IsGenericType && !f.IsInitOnly)
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in l) nl.Add(e is Object eo && mapa.TryGetValue(eo, out var ne) ? ne : e);
                        f.SetValue(c, nl);
                    }
                }
        }

        // ---- host helpers ----

        /// <summary>A click on a UI button: the button becomes the selected object, then onClick runs.</summary>
        public static void Click(UI.Button button)
        {
            EventSystems.EventSystem.current.currentSelectedGameObject = button.gameObject;
            try { button.onClick.Invoke(); }
            catch (Exception ex) { Fallo(ex); }
        }

        /// <summary>Calls a public handler by name on a behaviour, as a scene's button or an animation event would.</summary>
        public static void Send(MonoBehaviour mb, string method, object argument = null)
        {
            if (!Mensaje(mb, method, argument)) throw new MissingMethodException(mb.GetType().Name, method);
        }
    }
}
