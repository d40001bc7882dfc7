// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): a plain tree of GameObjects with their components, enough for the
// game's code to run outside the engine. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here; Unity also accepts a component and clones its
        /// whole object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject go = (GameObject)original;
            GameObject copy = go.Copy(null);
            copy.name = go.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// This takes effect at once and only unhooks the object from the tree; Unity destroys it
        /// at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            GameObject.s_roots.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        /// <summary>Missing art: a blank object that makes up any child or component asked of it.</summary>
        internal bool placeholder;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene)
            {
                s_roots.Add(this);
            }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return placeholder ? AddComponent<T>() : null;
        }

        /// <summary>Finds an active object by name, or by a path from a root ("Root/Child").</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject root in s_roots)
            {
                // A single name matches only a root here; Unity searches every active object in
                // the scene.
                if (root.name == parts[0] && root.activeInHierarchy)
                {
                    Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }

        /// <summary>Calls the named method on every component that has it, private ones too.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                FrameDriver.Invoke(c, methodName);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, parent == null);
            copy.placeholder = placeholder;
            copy.activeSelf = activeSelf;
            copy.transform.CopyFrom(transform);
            copy.transform.parent = parent;
            foreach (Component c in components)
            {
                if (!(c is Transform))
                {
                    Component cc = c.Clone();
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        internal bool m_started;
        internal bool m_enableSent;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
