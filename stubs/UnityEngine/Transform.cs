// Stand-in for UnityEngine.Transform and RectTransform (not Unity): a real parent/child tree with sibling order;
// positions, rotations, scales and sizes are held as values (a world position is the parent's plus the local one).
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        [SerializeField] private Vector3 m_LocalEulerAngles;
        public Vector3 localEulerAngles { get => m_LocalEulerAngles; set => m_LocalEulerAngles = value; }

        /// <summary>The world rotation (the parents' angles added to the local ones).</summary>
        public Quaternion rotation
        {
            get => Quaternion.Euler(parentTransform == null ? m_LocalEulerAngles : parentTransform.rotation.eulerAngles + m_LocalEulerAngles);
            set => m_LocalEulerAngles = parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.rotation.eulerAngles;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => m_LocalEulerAngles = m_LocalEulerAngles + eulers;

        public Vector3 position
        {
            get => parentTransform == null ? m_LocalPosition : parentTransform.position + m_LocalPosition;
            set => m_LocalPosition = parentTransform == null ? value : value - parentTransform.position;
        }


        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform) return;
            var world = position;
            if (parentTransform != null)
            {
                gameObject.inScene = gameObject.RootScene;
                parentTransform.children.Remove(this);
            }
            else SceneManagement.Scenes.RootRemoved(gameObject);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            else SceneManagement.Scenes.RootAdded(gameObject);
            if (worldPositionStays) position = world;
            Engine.ActiveChanged(gameObject);
        }

        internal List<Transform> Siblings => parentTransform != null ? parentTransform.children : SceneManagement.Scenes.RootsOf(gameObject);
        public int GetSiblingIndex() => Siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            var list = Siblings;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>The descendant at that path of names ("a/b/c"), active or not. Under a blank object (a prefab
        /// that isn't there) a missing part is made as a blank child, as the prefab would have held it.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children) if (c.gameObject.name == part) { next = c; break; }
                if (next == null && t.gameObject.blank) next = Blanks.Child(t.gameObject, part, t.gameObject.depth).transform;
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }

        /// <summary>The rectangle in its own space: its size, centred on the pivot.</summary>
        public Rect rect => new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y);
    }
}
