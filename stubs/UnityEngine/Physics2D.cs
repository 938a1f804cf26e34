// Stand-in for Unity's 2D physics (not Unity's code, no physics engine): bodies move by velocity and
// gravity, colliders are boxes or circles, contacts raise the collision and trigger messages, a
// body that meets a solid collider without a body stops on it, and the queries test those shapes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        internal bool dormido;

        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            dormido = false;
            // Force mode changes velocity at once by force / mass × Time.deltaTime, whereas Unity
            // gathers the force and applies it during the next physics step.
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
        }
        public void Sleep() { dormido = true; velocity = Vector2.zero; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal Vector2 Centro
        {
            get { var s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
        }
        /// <summary>Half extents of the box; for a circle the radius in both.</summary>
        internal virtual Vector2 Medio => new Vector2(0.5f, 0.5f) * Escala;
        internal virtual bool EsCirculo => false;
        internal Vector2 Escala { get { var s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Medio => new Vector2(size.x * Escala.x, size.y * Escala.y) / 2;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        /// <summary>
        /// Overlaps, queries and push-outs treat this capsule as a plain box of its size, whereas
        /// Unity's capsule has rounded ends.
        /// </summary>
        internal override Vector2 Medio => new Vector2(size.x * Escala.x, size.y * Escala.y) / 2;
    }

    /// <summary>
    /// With no points of its own, it is taken as the inherited unit box scaled by the transform,
    /// whereas Unity uses the collider's polygon path.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool EsCirculo => true;
        internal override Vector2 Medio { get { float r = radius * Math.Max(Escala.x, Escala.y); return new Vector2(r, r); } }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Collider2D collider { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> capas = new Dictionary<string, int>
        { ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5 };
        public static int NameToLayer(string layerName)
        {
            // An unknown name gets the next number from 8 up and keeps it, so the first is 8 and
            // the next 9; Unity returns -1 for a name with no layer.
            if (!capas.TryGetValue(layerName, out int n)) capas[layerName] = n = 8 + capas.Count - 5;
            return n;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        const float Holgura = 0.02f, Friccion = 8f;
        static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reiniciar() { contactos = new HashSet<(Collider2D, Collider2D)>(); gravity = new Vector2(0, -9.81f); }

        static List<Collider2D> Colisionadores(List<GameObject> objetos)
        {
            var l = new List<Collider2D>();
            foreach (var g in objetos)
                if (!g.destruido && g.activeInHierarchy)
                    foreach (var c in g.componentes) if (c is Collider2D col && col.enabled && !col.destruido) l.Add(col);
            return l;
        }

        internal static void Paso(List<GameObject> objetos, float dt)
        {
            var cols = Colisionadores(objetos);
            foreach (var g in objetos)
            {
                var rb = g.GetComponent<Rigidbody2D>();
                if (rb == null || g.destruido || !g.activeInHierarchy || rb.dormido || dt <= 0) continue;
                rb.velocity += gravity * rb.gravityScale * dt;
                g.transform.position += (Vector3)(rb.velocity * dt);
                foreach (var propio in cols)
                {
                    if (propio.attachedRigidbody != rb || propio.isTrigger) continue;
                    foreach (var suelo in cols)
                    {
                        // Only colliders with no body push a body out, and the layer collision
                        // matrix is never consulted, so two bodies pass through each other; in
                        // Unity bodies collide with one another.
                        if (suelo.isTrigger || suelo.attachedRigidbody != null) continue;
                        var mtv = Separacion(propio, suelo, 0);
                        if (mtv == null) continue;
                        g.transform.position += (Vector3)mtv.Value;
                        if (mtv.Value.x != 0) rb.velocity.x = 0;
                        if (mtv.Value.y != 0) rb.velocity.y = 0;
                        if (mtv.Value.y > 0) rb.velocity.x *= Math.Max(0, 1 - Friccion * dt); // resting on it: friction
                    }
                }
            }
            var ahora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    var ra = a.attachedRigidbody; var rbb = b.attachedRigidbody;
                    if ((ra == null && rbb == null) || ra == rbb) continue;
                    if (Separacion(a, b, Holgura) != null) ahora.Add((a, b));
                }
            foreach (var par in ahora)
                Avisar(par.Item1, par.Item2, contactos.Contains(par) ? "Stay" : "Enter");
            foreach (var par in contactos)
                if (!ahora.Contains(par)) Avisar(par.Item1, par.Item2, "Exit");
            contactos = ahora;
        }

        static void Avisar(Collider2D a, Collider2D b, string fase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            // OnCollisionStay2D is never sent here, whereas Unity sends it on each step of a
            // lasting contact.
            if (!trigger && fase == "Stay") return;
            Enviar(a, b, trigger, fase);
            Enviar(b, a, trigger, fase);
        }

        static void Enviar(Collider2D propio, Collider2D otro, bool trigger, string fase)
        {
            if (propio.destruido || propio.go.destruido) return;
            object arg = trigger ? otro : (object)new Collision2D { gameObject = otro.go, collider = otro };
            string nombre = trigger ? "OnTrigger" + fase + "2D" : "OnCollision" + fase + "2D";
            foreach (var c in propio.go.componentes.ToArray())
                if (c is MonoBehaviour mb && mb.despierto && !mb.destruido) Engine.Mensaje(mb, nombre, arg);
        }

        /// <summary>How far a must move to leave b, or null when they do not overlap (grown by margen).</summary>
        static Vector2? Separacion(Collider2D a, Collider2D b, float margen)
        {
            Vector2 ca = a.Centro, cb = b.Centro, ma = a.Medio, mb = b.Medio;
            if (a.EsCirculo && b.EsCirculo)
            {
                var d = ca - cb; float r = ma.x + mb.x + margen, m = d.magnitude;
                if (m >= r) return null;
                return m < 1e-5f ? new Vector2(0, r) : d / m * (ma.x + mb.x - m);
            }
            if (a.EsCirculo || b.EsCirculo)
            {
                bool circA = a.EsCirculo;
                Vector2 cc = circA ? ca : cb, cajaC = circA ? cb : ca, cajaM = circA ? mb : ma;
                float r = circA ? ma.x : mb.x;
                var p = new Vector2(Math.Clamp(cc.x, cajaC.x - cajaM.x, cajaC.x + cajaM.x), Math.Clamp(cc.y, cajaC.y - cajaM.y, cajaC.y + cajaM.y));
                var d = cc - p; float m = d.magnitude;
                if (m >= r + margen) return null;
                Vector2 fuera;
                if (m > 1e-5f) fuera = d / m * (r - m);
                else
                {
                    float dx = cajaM.x + r - Math.Abs(cc.x - cajaC.x), dy = cajaM.y + r - Math.Abs(cc.y - cajaC.y);
                    fuera = dx < dy ? new Vector2(Math.Sign(cc.x - cajaC.x + 1e-6f) * dx, 0) : new Vector2(0, Math.Sign(cc.y - cajaC.y + 1e-6f) * dy);
                }
                return circA ? fuera : -fuera;
            }
            float px = ma.x + mb.x - Math.Abs(ca.x - cb.x), py = ma.y + mb.y - Math.Abs(ca.y - cb.y);
            if (px <= -margen || py <= -margen) return null;
            if (px <= 0 || py <= 0) return Vector2.zero;
            return px < py ? new Vector2(Math.Sign(ca.x - cb.x + 1e-6f) * px, 0) : new Vector2(0, Math.Sign(ca.y - cb.y + 1e-6f) * py);
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var l = new List<Collider2D>();
            foreach (var c in Colisionadores(new List<GameObject>(Engine.escena)))
            {
                if ((layerMask & (1 << c.go.layer)) == 0) continue;
                Vector2 cc = c.Centro, m = c.Medio;
                float d = c.EsCirculo ? (point - cc).magnitude - m.x
                    : new Vector2(Math.Max(Math.Abs(point.x - cc.x) - m.x, 0), Math.Max(Math.Abs(point.y - cc.y) - m.y, 0)).magnitude;
                if (d <= radius) l.Add(c);
            }
            return l.ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var dir = direction.normalized;
            var mejor = new RaycastHit2D();
            float mejorT = float.MaxValue;
            // Every layer is tested, Ignore Raycast included, whereas Unity's overload without a
            // mask skips that layer.
            foreach (var c in Colisionadores(new List<GameObject>(Engine.escena)))
            {
                float? t = Cortar(c, origin, dir);
                if (t.HasValue && t.Value <= distance && t.Value < mejorT)
                {
                    mejorT = t.Value;
                    mejor = new RaycastHit2D { collider = c, point = origin + dir * t.Value };
                }
            }
            return mejor;
        }

        static float? Cortar(Collider2D c, Vector2 o, Vector2 d)
        {
            Vector2 cc = c.Centro, m = c.Medio;
            if (c.EsCirculo)
            {
                var f = o - cc; float b = Vector2.Dot(f, d), q = Vector2.Dot(f, f) - m.x * m.x;
                if (q <= 0) return 0;
                float disc = b * b - q;
                if (disc < 0) return null;
                float t = -b - (float)Math.Sqrt(disc);
                return t >= 0 ? t : (float?)null;
            }
            float tmin = 0, tmax = float.MaxValue;
            for (int eje = 0; eje < 2; eje++)
            {
                float oo = eje == 0 ? o.x : o.y, dd = eje == 0 ? d.x : d.y, lo = (eje == 0 ? cc.x - m.x : cc.y - m.y), hi = (eje == 0 ? cc.x + m.x : cc.y + m.y);
                if (Math.Abs(dd) < 1e-8f) { if (oo < lo || oo > hi) return null; continue; }
                float t1 = (lo - oo) / dd, t2 = (hi - oo) / dd;
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return null;
            }
            return tmin;
        }
    }

    // 3D physics: there are no 3D colliders here, so a ray finds nothing.
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// This is typed Collider2D here, whereas Unity's RaycastHit holds a 3D Collider.
        /// </summary>
        public Collider2D collider { get; internal set; }
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default; return false; }
    }
}
