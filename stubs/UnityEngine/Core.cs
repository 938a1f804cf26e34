// Stand-in for Unity's engine (not Unity's code): objects, components, behaviours and their
// messages, Instantiate and Destroy, Invoke and coroutines, as the game's scripts call them.
// Engine.cs beside this file runs the scene and its frames for a host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        private string nombre;

        public virtual string name { get => nombre; set => nombre = value; }

        static bool Vivo(Object o) => !ReferenceEquals(o, null) && !o.destruido;

        public static bool operator ==(Object a, Object b)
        {
            bool va = Vivo(a), vb = Vivo(b);
            if (!va || !vb) return va == vb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Vivo(o);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && !Vivo(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name here; Unity's ToString adds the type in parentheses, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Engine.Clonar(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clonar(original, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!Vivo(obj)) return;
            Engine.Destruir(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool enEscena;
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag that is not defined in its tag
        /// manager is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        /// <summary>Host side: a new object in the scene (or a prefab's part, see Engine.Prefab).</summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            componentes.Add(t);
            Engine.Registrar(this);
        }

        internal GameObject(string name, bool plantilla)
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            componentes.Add(t);
        }

        public Transform transform => (Transform)componentes[0];
        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (activo == value) return;
            bool antes = activeInHierarchy;
            activo = value;
            if (enEscena && antes != activeInHierarchy) Engine.CambioActivo(this, activeInHierarchy);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in componentes) if (c is T t && !c.destruido) return t;
            return null;
        }

        internal T[] GetComponents<T>() where T : class
        {
            var l = new List<T>();
            foreach (var c in componentes) if (c is T t && !c.destruido) l.Add(t);
            return l.ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            var t = GetComponent<T>();
            if (t != null) return t;
            foreach (var hijo in transform.hijos)
            {
                var h = hijo.gameObject.GetComponentInChildren<T>();
                if (h != null) return h;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var l = new List<T>();
            Recoger(l);
            return l.ToArray();
        }

        void Recoger<T>(List<T> l) where T : class
        {
            if (!activeInHierarchy) return;
            l.AddRange(GetComponents<T>());
            foreach (var hijo in transform.hijos) hijo.gameObject.Recoger(l);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.go = this;
            componentes.Add(c);
            if (c is MonoBehaviour) Serializados(c);
            c.Inicializar();
            if (enEscena) Engine.ComponenteNuevo(c);
            return c;
        }

        /// <summary>As in a scene that Unity loads, serialized lists and arrays start empty, not null.</summary>
        static void Serializados(Component c)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        /// <summary>
        /// A tag that no active object has gives null here, defined or not; Unity throws for a tag
        /// that is not defined and gives null only for a defined tag with no active object.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Engine.escena) if (!g.destruido && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// An undefined tag gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in Engine.escena) if (!g.destruido && g.tag == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : class => go.GetComponentsInChildren<T>();
        public bool CompareTag(string t) => go.tag == t;

        /// <summary>Called once the component belongs to its object.</summary>
        internal virtual void Inicializar() { }
        /// <summary>After a copy by Instantiate: give the copy its own containers.</summary>
        internal virtual void TrasClonar() { }
    }

    public class Behaviour : Component
    {
        private bool habilitado = true;
        public bool enabled
        {
            get => habilitado;
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (this is MonoBehaviour mb && mb.despierto && go.activeInHierarchy && go.enEscena)
                    Engine.Mensaje(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;
        internal List<Invocacion> invocaciones = new List<Invocacion>();
        internal List<Coroutine> corrutinas = new List<Coroutine>();

        internal override void TrasClonar()
        {
            despierto = iniciado = false;
            invocaciones = new List<Invocacion>();
            corrutinas = new List<Coroutine>();
        }

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => invocaciones.Add(new Invocacion(methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => invocaciones.Add(new Invocacion(methodName, Time.time + time, repeatRate));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            corrutinas.Add(c);
            Engine.Avanzar(this, c);
            return c;
        }
    }

    /// <summary>
    /// An empty body in this stub; Unity's ScriptableObject also has CreateInstance, which is not
    /// offered here.
    /// </summary>
    public class ScriptableObject : Object { }

    internal class Invocacion
    {
        public string metodo;
        public float cuando, repetir;
        public Invocacion(string metodo, float cuando, float repetir) { this.metodo = metodo; this.cuando = cuando; this.repetir = repetir; }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator rutina;
        internal float despertar;
        internal int cuadro;
        internal bool terminada;
        internal Coroutine(IEnumerator rutina) { this.rutina = rutina; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
