// Stand-in for the Unity engine: the scene objects (Object, GameObject, Component, MonoBehaviour, Coroutine).
// There is no scene file: objects live in Engine's lists until destroyed; the frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // Destroys at once (Unity waits for the end of the frame); a destroyed object compares equal to null.
        public static void Destroy(Object obj)
        {
            if ((object)obj != null)
            {
                obj.Release();
            }
        }

        internal virtual void Release()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return _active; }
        }

        // Active itself and every parent active (the objects made for a controller's fields are its children).
        public bool activeInHierarchy
        {
            get { return _active && !destroyed && (parent == null || parent.activeInHierarchy); }
        }

        /// <summary>
        /// This only sets the flag. Unlike Unity, SetActive(false) calls no OnDisable and
        /// SetActive(true) no OnEnable, and deactivating an object stops none of its coroutines.
        /// Its behaviours are just skipped by the frame loop while inactive in the hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return Engine.AddComponent(this, componentType);
        }

        internal override void Release()
        {
            if (destroyed)
            {
                return;
            }
            base.Release();
            foreach (GameObject child in children.ToArray())
            {
                child.Release();
            }
            foreach (Component c in components.ToArray())
            {
                c.Release();
            }
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject != null ? gameObject.name : base.name; }
            set
            {
                if (gameObject != null) gameObject.name = value;
                else base.name = value;
            }
        }

        internal override void Release()
        {
            if (destroyed)
            {
                return;
            }
            base.Release();
            gameObject.components.Remove(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine at once up to its first yield, then one step per frame (see Engine.RunFrame).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.owner == this)
                {
                    c.done = true;
                }
            }
        }

        // Called by the frame loop at the end of each frame while active: where a widget would be drawn.
        internal virtual void Draw()
        {
        }

        /// <summary>
        /// Unlike Unity, destroying a behaviour here calls no OnDisable or OnDestroy on it; it only
        /// stops its coroutines and leaves the frame loop's list.
        /// </summary>
        internal override void Release()
        {
            if (destroyed)
            {
                return;
            }
            base.Release();
            StopAllCoroutines();
            Engine.behaviours.Remove(this);
        }
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitFor;
        internal bool done;
        internal int lastStepFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _stack.Push(routine);
        }

        internal void Step()
        {
            lastStepFrame = Time.frameCount;
            if (_waitFor is WWW www && !www.isDone)
            {
                return;
            }
            if (_waitFor is Coroutine other && !other.done)
            {
                return;
            }
            _waitFor = null;
            while (!done && _stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                // Any yielded value other than a WWW, a Coroutine or an IEnumerator is only held
                // until the next frame's step. Unity instead gives wait instructions such as
                // WaitForSeconds their own timing.
                _waitFor = top.Current;
                return;
            }
            done = true;
        }
    }
}
