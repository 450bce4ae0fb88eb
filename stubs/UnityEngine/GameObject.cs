// Stands in for Unity's UnityEngine.Object, GameObject, Component and Transform: the scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Unity defers destruction to the end of the frame and destroys components too; here
            // only a GameObject is removed, at once and with its children, and any other object is
            // ignored.
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                go.Remove();
            }
        }

        // 这里从不卸载场景, 所有对象都一直留着
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Add(new T());
            // Unity wakes only the new component; here every script on this object and its active
            // children that has not yet been woken wakes now.
            if (activeInHierarchy) Awake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Awake();
        }

        // 激活时: 先唤醒自己的脚本, 再唤醒子物体的
        void Awake()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.awoken && activeInHierarchy)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy) child.gameObject.Awake();
            }
        }

        internal IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

        internal IEnumerable<Component> Components() => components;

        internal void Remove()
        {
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.Remove();
        }

        public void SendMessage(string methodName)
        {
            // Unity logs an error when no script has the method; here nothing happens.
            foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Call(methodName);
        }

        // 只找激活的物体
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 eulerAngles { get; set; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        // 路径 "a/b" 逐级找子物体, 未激活的也找
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(child => child.name == part);
            }
            return found;
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class ScriptableObject : Object
    {
        // 和 Unity 的序列化一样, List 字段不会是 null
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            foreach (var field in typeof(T).GetFields())
            {
                if (field.GetValue(instance) == null && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(instance, Activator.CreateInstance(field.FieldType));
                }
            }
            return instance;
        }
    }

    public class SerializeFieldAttribute : Attribute { }

    public class HideInInspectorAttribute : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
