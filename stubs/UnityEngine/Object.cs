// Stands in for the Unity engine: its objects, components and transforms, as far as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal virtual bool Alive => true;

    public static implicit operator bool(Object obj) => obj != null && obj.Alive;

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copies = new Dictionary<Object, Object>();
        var copy = Copy(original as GameObject ?? (original as Component).gameObject, null, copies);
        foreach (var component in copies.Values.OfType<MonoBehaviour>())
        {
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(component) is Object part && copies.TryGetValue(part, out var partCopy))
                {
                    field.SetValue(component, partCopy);
                }
            }
        }
        copy.SetActive(true);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return (T)copies[original];
    }

    private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.SetActive(original.activeSelf);
        copy.transform.parent = parent;
        copy.transform.localPosition = original.transform.localPosition;
        copies[original] = copy;
        copies[original.transform] = copy.transform;
        foreach (var component in original.components.Where(c => c != original.transform))
        {
            var componentCopy = component.Clone();
            componentCopy.gameObject = copy;
            copy.components.Add(componentCopy);
            copies[component] = componentCopy;
        }
        original.transform.children.ForEach(child => Copy(child.gameObject, copy.transform, copies));
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0f) => Engine.destroys.Add((obj, Engine.time + t));

    public static void DontDestroyOnLoad(Object target) => Engine.Root(target as GameObject ?? ((Component)target).gameObject).kept = true;

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool destroyed, kept;
    public string name;
    public string tag = "Untagged";

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    internal override bool Alive => !destroyed;

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;

    internal void SendMessage(string methodName, params object[] args) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send(methodName, args));

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal override bool Alive => gameObject.Alive;

    internal virtual Component Clone() => (Component)MemberwiseClone();

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(coroutine);
        coroutine.Step();
    }

    public void StopAllCoroutines() => Engine.coroutines.FindAll(c => c.owner == this).ForEach(c => c.stopped = true);

    internal void Send(string message, params object[] args)
    {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        var parameters = method?.GetParameters().Select(p => args.First(p.ParameterType.IsInstanceOfType)).ToArray();
        if (method?.Invoke(this, parameters) is IEnumerator routine)
        {
            StartCoroutine(routine);
        }
    }
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    internal Vector3 localPosition;
    private Transform parentTransform;

    public Quaternion rotation { get; set; }
    public int childCount => children.Count;

    public Vector3 position
    {
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            var keep = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = keep;
        }
    }

    public void Translate(Vector3 translation) => position += translation;
}
