// Stand-in for Unity's Transform and RectTransform: a 2D hierarchy (position, scale, rotation about z),
// every object's transform being a RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float localAngle;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>The direct child of that name, active or not; a path "a/b" goes down.</summary>
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (var part in name.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.gameObject.name == part)) == null) return null;
            return t;
        }
        public Transform Find(string name) => FindChild(name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal float angle => localAngle + (_parent?.angle ?? 0);
        internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + Turn(Vector3.Scale(_parent.lossyScale, localPosition), _parent.angle);
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 d = Turn(value - _parent.position, -_parent.angle), s = _parent.lossyScale;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => Quaternion.AngleAxis(angle, Vector3.forward);
            set => localAngle = value.eulerAngles.z - (_parent?.angle ?? 0);
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        /// <summary>
        /// Only the z angle is applied and xAngle and yAngle are ignored, whereas Unity rotates
        /// about all three axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localAngle += zAngle;
        public void Rotate(Vector3 eulers) => localAngle += eulers.z;

        /// <summary>Moves under a new parent keeping the world position, rotation and scale.</summary>
        public void SetParent(Transform p)
        {
            if (p != null && p.gameObject.isAsset && !gameObject.isAsset) p = null; // an asset takes no scene child
            Vector3 pos = position, scale = lossyScale;
            float a = angle;
            SetParentRaw(p);
            position = pos;
            localAngle = a - (p?.angle ?? 0);
            Vector3 ps = p?.lossyScale ?? Vector3.one;
            localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            if (gameObject.activeInHierarchy && !gameObject.isAsset) World.AwakeTree(gameObject);
        }
        internal void SetParentRaw(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
