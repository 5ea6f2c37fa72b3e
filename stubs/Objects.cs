// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours and
// transforms. Plain, written for this project (no Unity code); the messages themselves run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string m_Name = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool bolANull = a is null || a.destroyed, bolBNull = b is null || b.destroyed;
            if (bolANull || bolBNull) return bolANull && bolBNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.ScheduleDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        /// <summary>
        /// Called on a child, this climbs to the root and keeps the whole hierarchy, while Unity
        /// only honours DontDestroyOnLoad on root objects (or components on them) and warns
        /// otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            Transform tfm = obj is GameObject go ? go.transform : ((Component)obj).transform;
            while (!(tfm.parent is null)) tfm = tfm.parent;
            Engine.MarkKept(tfm.gameObject);
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] internal bool prefab, kept, activeSelfFlag = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Engine.Attach(this, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            Engine.objects.Add(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfFlag && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (value == activeSelfFlag || destroyed) return;
            bool bolWas = activeInHierarchy;
            activeSelfFlag = value;
            Engine.ActiveChanged(this, bolWas);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t) { return Engine.AddComponent(this, t); }
        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Message(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public static GameObject Find(string name)
        {
            foreach (bool bolKept in new[] { false, true })
                foreach (GameObject go in Engine.objects)
                    if (go.kept == bolKept && !go.prefab && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken, onEnabled, started;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled != value) { m_Enabled = value; Engine.EnabledChanged(this); } }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && go.activeInHierarchy; } }
    }

    public class Coroutine { internal IEnumerator routine; internal float wakeAt; internal int frame; internal MonoBehaviour owner; }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(r => r.routine == routine); }
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        [SerializeField] Vector3 m_Position;
        [SerializeField] Quaternion m_Rotation = Quaternion.identity;
        [SerializeField] Vector3 m_Scale = Vector3.one;
        [NonSerialized] internal Transform par;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_Position; } set { m_Position = value; } }
        public Quaternion localRotation { get { return m_Rotation; } set { m_Rotation = value; } }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
        public Transform parent { get { return par; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// World position and rotation are kept across the reparent, but localScale is left
        /// untouched, so the world scale changes with the new parent's scale; Unity's SetParent
        /// also adjusts localScale to keep the world scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 v3World = position;
            Quaternion qWorld = rotation;
            if (!(par is null)) par.children.Remove(this);
            par = newParent;
            if (!(par is null)) par.children.Add(this);
            position = v3World;
            rotation = qWorld;
            if (!(par is null) && par.go.prefab && Engine.mode != Engine.Mode.Play) Engine.MarkPrefab(go);
        }
        public Vector3 position
        {
            get { return par is null ? m_Position : par.TransformPoint(m_Position); }
            set { m_Position = par is null ? value : par.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return par is null ? m_Rotation : par.rotation * m_Rotation; }
            set { m_Rotation = par is null ? value : Quaternion.Inverse(par.rotation) * value; }
        }
        public Vector3 lossyScale { get { return par is null ? m_Scale : Vector3.Scale(par.lossyScale, m_Scale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 v3Local = Quaternion.Inverse(rotation) * (point - position), v3Scale = lossyScale;
            return new Vector3(v3Scale.x == 0 ? 0 : v3Local.x / v3Scale.x, v3Scale.y == 0 ? 0 : v3Local.y / v3Scale.y, v3Scale.z == 0 ? 0 : v3Local.z / v3Scale.z);
        }
        public void Rotate(Vector3 eulers) { m_Rotation = m_Rotation * Quaternion.Euler(eulers); }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// These are plain fields that nothing reads, so setting anchors or anchoredPosition does
        /// not move the object, unlike Unity, where they place the rect relative to its parent.
        /// </summary>
        public Vector2 pivot = new Vector2(0.5f, 0.5f), anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), anchoredPosition;
    }
}
