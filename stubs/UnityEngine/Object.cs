// Stand-in for the Unity engine's object model: objects, components and the messages that the
// host sends to the scripts. Only the members that the scripts call, and what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        bool destroyed;

        /// <summary>
        /// Unity's objects test false once they are destroyed.
        /// </summary>
        public static implicit operator bool(Object obj) {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj) {
            obj.Release();
        }

        internal virtual void Release() {
            destroyed = true;
        }
    }

    public class GameObject : Object {
        public Transform transform { get; }
        List<Component> components = new List<Component>();
        List<IEnumerator> coroutines = new List<IEnumerator>();
        bool active = true;

        public GameObject() {
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value) {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method, private ones too, on every script of this object: how the host
        /// delivers Awake, Start, Update and NGUI's events. A method that returns IEnumerator runs as
        /// a coroutine: to its first yield now, then on by RunCoroutines.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            object[] args = value == null ? new object[0] : new[] { value };
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
                MethodInfo method = script.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null && method.GetParameters().Length == args.Length) {
                    if (method.Invoke(script, args) is IEnumerator routine && routine.MoveNext()) {
                        coroutines.Add(routine);
                    }
                }
            }
        }

        /// <summary>
        /// Resumes each coroutine whose wait is over: the host calls it once a frame, after Update.
        /// </summary>
        public void RunCoroutines() {
            foreach (IEnumerator routine in coroutines.ToList()) {
                bool waiting = routine.Current is AsyncOperation operation && !operation.isDone;
                if (!waiting && !routine.MoveNext()) {
                    coroutines.Remove(routine);
                }
            }
        }

        internal override void Release() {
            base.Release();
            foreach (Component component in components) {
                component.Release();
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Transform parent;
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type type) {
        }
    }
}
