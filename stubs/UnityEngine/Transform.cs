// Stand-in for UnityEngine.Transform: a real parent/child tree with local and world position, scale
// and rotation (world position follows the parents' positions and scales). Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform m_parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.Euler(0, 0, 0);

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null)
                {
                    m_parent.children.Remove(this);
                }
                else
                {
                    GameObject.s_roots.Remove(gameObject);
                }
                // Only the links change here, and the local values stay as they were, so the world
                // position moves with the new parent, unlike Unity, whose parent setter keeps the
                // world position.
                m_parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else
                {
                    GameObject.s_roots.Add(gameObject);
                }
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_parent == null ? Vector3.one : m_parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (m_parent == null)
                {
                    return localPosition;
                }
                // Rotation plays no part here, unlike Unity, where the parents' rotations also
                // turn the child's offset.
                Vector3 p = m_parent.position, s = m_parent.lossyScale;
                return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
            }
            set
            {
                if (m_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 p = m_parent.position, s = m_parent.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
            }
        }

        /// <summary>Finds a child by name or by a path ("a/b"); null if absent, except under missing art.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.children.Find(c => c.gameObject.name == part);
                if (next == null && t.gameObject.placeholder)
                {
                    GameObject child = new GameObject(part, false);
                    child.placeholder = true;
                    child.transform.parent = t;
                    next = child.transform;
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            localRotation = other.localRotation;
        }
    }
}
