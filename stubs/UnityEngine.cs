// Stand-in for the Unity engine (not rebuilt): only the types and members that the plug-in uses.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        /// <summary>
        /// Unlike Unity, which names a new GameObject "New Game Object", this stub leaves name
        /// null.
        /// </summary>
        public GameObject() => transform = AddComponent<Transform>();

        public Transform transform { get; }

        public T GetComponent<T>() where T : Component => _components.OfType<T>().FirstOrDefault();

        // As in Unity, the new component's Awake runs at once.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            component.Awake();
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual void Awake() { }
    }

    public class Transform : Component { }

    public class MonoBehaviour : Component { }

    public record struct Color(float r, float g, float b, float a);

    public class Texture2D : Object
    {
        public byte[] data;
    }

    public class Sprite : Object
    {
        /// <summary>
        /// In Unity this is read-only and a sprite comes from Sprite.Create; here it is a plain
        /// field.
        /// </summary>
        public Texture2D texture;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite;
        public Type type;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public bool preserveAspect;
    }
}
