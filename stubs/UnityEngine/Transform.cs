// Stand-in for the Unity engine (not the real library): the Transform tree with local and world placement, and RectTransform values.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        internal Transform() { }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value.Normalized(); }
        public Vector3 localScale { get => ls; set => ls = value; }
        /// <summary>
        /// Set-only here, whereas Unity's localEulerAngles can also be read back.
        /// </summary>
        public Vector3 localEulerAngles { set => lr = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = (parentT == null ? value.Normalized() : Quaternion.Inverse(parentT.rotation) * value.Normalized()).Normalized();
        }
        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? q : parentT.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = Quaternion.Inverse(lr) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - lp);
            return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public Transform parent { get => parentT; set => SetParent(value); }
        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetAsLastSibling()
        {
            if (parentT != null) { parentT.children.Remove(this); parentT.children.Add(this); }
            else if (gameObject.sceneData != null) { gameObject.sceneData.roots.Remove(gameObject); gameObject.sceneData.roots.Add(gameObject); }
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            var scene = root.gameObject.sceneData;
            if (parentT != null) parentT.children.Remove(this);
            else { scene?.roots.Remove(gameObject); gameObject.sceneData = null; }
            parentT = p;
            if (p != null) p.children.Add(this);
            else { gameObject.sceneData = scene; scene?.roots.Add(gameObject); }
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 s = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(ws.x, s.x), Div(ws.y, s.y), Div(ws.z, s.z));
            }
            Player.Refresh(gameObject);
        }

        // "a/b/c" below this transform; inactive children count too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { for (int i = 0; i < children.Count; i++) yield return children[i]; }

        internal void Link(Transform p) { parentT = p; p.children.Add(this); }

        internal virtual void CopyFrom(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// Kept apart from localPosition here, whereas in Unity setting anchoredPosition moves the
        /// transform's local position, and changing localPosition moves anchoredPosition.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        // Takes the place of an object's plain Transform, as adding a RectTransform does in Unity.
        internal RectTransform Replace(Transform old)
        {
            go = old.go;
            CopyFrom(old);
            parentT = old.parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform c in children) c.parentT = this;
            go.components[go.components.IndexOf(old)] = this;
            go.transform = this;
            old.destroyed = true;
            return this;
        }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            if (src is RectTransform r)
            {
                anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta;
                anchorMin = r.anchorMin; anchorMax = r.anchorMax;
            }
        }
    }
}
