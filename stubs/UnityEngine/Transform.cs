// Stand-in for Unity's Transform (not Unity's code): local position, rotation and scale under a
// parent, world values derived from the parent chain, so a child moves with its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        private Transform padre;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => padre; set => SetParent(value, true); }

        /// <summary>Host side as well: puts this transform under a parent, keeping its world place when asked.</summary>
        public void SetParent(Transform nuevo, bool worldPositionStays = true)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            QuitarDelPadre();
            padre = nuevo;
            if (nuevo != null) nuevo.hijos.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        internal void QuitarDelPadre()
        {
            if (padre != null) padre.hijos.Remove(this);
            padre = null;
        }

        internal void CopiarDe(Transform t)
        {
            localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
        }

        public Vector3 lossyScale => padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale);

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, localPosition);
            set
            {
                if (padre == null) { localPosition = value; return; }
                var l = Quaternion.Inverse(padre.rotation) * (value - padre.position);
                var s = padre.lossyScale;
                localPosition = new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
            }
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Setting right only turns about the z axis and keeps forward, whereas Unity sets rotation
        /// to Quaternion.FromToRotation(Vector3.right, value).
        /// </summary>
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.LookRotation(Vector3.forward, Vector3.Cross(Vector3.forward, value)); }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }
    }
}
