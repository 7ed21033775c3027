// Stand-in for the Unity engine's objects and components: only the members that the game and its
// host use. The live objects of the scene are kept in GameObject.scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the original's GameObject with all its components into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.components.Clear();
            foreach (var c in from.components)
            {
                // Components are memberwise clones, so a field pointing at the original's own
                // object or components still points there. Unity redirects such references to the
                // copy.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }

        /// <summary>Takes the object out of the scene; the caller can still read it.</summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            if (GameObject.scene.Remove(go))
                go.SendMessage("OnDestroy");
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>Calls the method, public or not, on each script of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                var m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (m != null)
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // The stand-in has no parents, so local and world positions are one.
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 up => rotation * Vector3.up;
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { position += rotation * translation; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }
    public class Collider : Component { }
    public class Light : Behaviour { public Color color = Color.white; }
    public class Animator : Behaviour { }
    public class ParticleSystem : Component { }
    public class GUIText : Component { public string text = ""; }
    public class TextMesh : Component { public string text = ""; }
    public class AudioClip : Object { }

    public class Material
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material[] materials = { new Material() };
        public Material material => materials[0];
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }
}
