// Stand-in for Unity's UI, events, event system and scene manager (not Unity's code): UI elements
// hold their state, events call their listeners, and a scene load is handed to the host's
// Engine.SceneLoader at the end of the frame.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> oyentes = new List<UnityAction>();
        public void AddListener(UnityAction call) => oyentes.Add(call);
        public void RemoveListener(UnityAction call) => oyentes.Remove(call);
        public void Invoke() { foreach (var o in oyentes.ToArray()) if (Vivo(o)) o(); }
        /// <summary>As in Unity, a listener whose object has been destroyed is not called.</summary>
        internal static bool Vivo(System.Delegate d) => !(d.Target is UnityEngine.Object t) || t;
        internal UnityEvent Copia() { var c = (UnityEvent)MemberwiseClone(); c.oyentes = new List<UnityAction>(oyentes); return c; }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> oyentes = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => oyentes.Add(call);
        public void Invoke(T0 arg0) { foreach (var o in oyentes.ToArray()) if (UnityEvent.Vivo(o)) o(arg0); }
        internal UnityEvent<T0> Copia() { var c = (UnityEvent<T0>)MemberwiseClone(); c.oyentes = new List<UnityAction<T0>>(oyentes); return c; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem actual;
        /// <summary>The scene's event system; one is made when the scene has none.</summary>
        public static EventSystem current
        {
            get
            {
                // Unity gives null here when the scene has no event system.
                if (actual == null) actual = new GameObject("EventSystem").AddComponent<EventSystem>();
                return actual;
            }
            set => actual = value;
        }
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public Image image;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        internal override void Inicializar() { if (image == null) image = GetComponent<Image>(); }
        internal override void TrasClonar() { onClick = (ButtonClickedEvent)onClick.Copia(); }
    }

    public class InputField : Selectable
    {
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public class SubmitEvent : UnityEvent<string> { }

        public string text = "";
        public int characterLimit;
        public CharacterValidation characterValidation;
        public SubmitEvent onEndEdit = new SubmitEvent();
        internal override void TrasClonar() { onEndEdit = (SubmitEvent)onEndEdit.Copia(); }

        /// <summary>Host side: a player types these characters (the validation and the limit apply), then ends the edit.</summary>
        public void Type(string typed)
        {
            var sb = new StringBuilder(text);
            foreach (char ch in typed)
            {
                if (characterLimit > 0 && sb.Length >= characterLimit) break;
                if (characterValidation == CharacterValidation.Alphanumeric && !(char.IsAsciiLetterOrDigit(ch))) continue;
                // Only these two validations filter. Decimal, Name and EmailAddress let every
                // character through here, and Integer refuses the leading minus sign that Unity's
                // Integer validation allows.
                if (characterValidation == CharacterValidation.Integer && !char.IsAsciiDigit(ch)) continue;
                sb.Append(ch);
            }
            text = sb.ToString();
            onEndEdit.Invoke(text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activa = new Scene { name = "", buildIndex = -1 };
        static Scene? pendiente;

        public static Scene GetActiveScene() => activa;
        /// <summary>
        /// An unknown name still queues a scene, with build index -1, whereas Unity logs an error
        /// and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) => pendiente = new Scene { name = sceneName, buildIndex = Array.IndexOf(Engine.SceneNames, sceneName) };
        public static void LoadScene(int sceneBuildIndex) => pendiente = new Scene
        {
            buildIndex = sceneBuildIndex,
            name = sceneBuildIndex >= 0 && sceneBuildIndex < Engine.SceneNames.Length ? Engine.SceneNames[sceneBuildIndex] : "#" + sceneBuildIndex
        };

        internal static void CargarPendiente()
        {
            if (pendiente == null) return;
            activa = pendiente.Value;
            pendiente = null;
            Engine.CargarEscena(activa.name, activa.buildIndex);
        }
        internal static void Reiniciar() { activa = new Scene { name = "", buildIndex = -1 }; pendiente = null; }
    }
}
