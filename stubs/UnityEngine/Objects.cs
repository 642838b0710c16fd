// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, with only the
// members the game's scripts call. The frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object FindObjectOfType(Type type)
        {
            return Host.ActiveObjects().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject owner = target as GameObject ?? (target as Component)?.gameObject;
            owner.keep = true;
        }

        /// <summary>Destroys a GameObject: its scripts get no more callbacks.</summary>
        public static void Destroy(Object target) { ((GameObject)target).destroyed = true; }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, keep, destroyed;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            bool wake = value && !active;
            active = value;
            if (wake && !Host.building) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (active && !Host.building) Host.Awaken(this);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Calls the named method on each of the object's scripts, as a native plug-in's message does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Send(b, methodName, value);
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Animation animation { get { return gameObject.animation; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public enum Space { World, Self }

    public class Renderer : Behaviour { }

    /// <summary>Axis-aligned box of size around its object's position.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y
                && Math.Abs(d.z) * 2 < size.z + other.size.z;
        }
    }

    public class CharacterController : Collider
    {
        /// <summary>Set by the host: the height the controller stands on.</summary>
        public float groundHeight;
        public bool isGrounded { get; private set; }
        /// <summary>Hits are reported for the frames in which the controller moved, as Move reports them.</summary>
        internal bool moved;

        /// <summary>
        /// Unity's Move returns CollisionFlags and stops at colliders in the way, but this Move
        /// applies the whole motion and only clamps y at groundHeight. For example, from y 0.5 with
        /// motion y -1 and groundHeight 0, it ends at y 0 with isGrounded true.
        /// </summary>
        public void Move(Vector3 motion)
        {
            moved = true;
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= groundHeight;
            if (isGrounded) p.y = groundHeight;
            transform.position = p;
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
        public Collider collider;
        public CharacterController controller;
    }

    public class Collision { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = Color.black;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal float wakeTime;
        internal int stepFrame;
        internal bool done;
    }
}
