// Stand-in for the Unity engine: objects, components, input, time and 2D physics, with no
// rendering. The host program builds the scene and calls Start and Update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject;

        public string name {
            get { return gameObject.name; }
        }
    }

    public class MonoBehaviour : Component {
    }

    public class Transform : Component {
        public Vector3 position;
    }

    public class GameObject {
        public string name;
        public Transform transform = new Transform();
        private List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            transform.gameObject = this;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }
    }

    // An Animator only keeps its parameters; nothing is animated.
    public class Animator : Component {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) {
            bools[name] = value;
        }

        public bool GetBool(string name) {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    // Orthographic: the screen's centre shows the camera's position, and orthographicSize is half
    // the screen's height in world units. The last camera made is the main one.
    public class Camera : Component {
        public static Camera main;
        public float orthographicSize = 5;
        public int pixelWidth = 800, pixelHeight = 600;

        public Camera() {
            main = this;
        }

        private float unit {
            get { return 2 * orthographicSize / pixelHeight; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return gameObject.transform.position + new Vector3((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 d = position - gameObject.transform.position;
            return new Vector3(d.x / unit + pixelWidth / 2f, d.y / unit + pixelHeight / 2f, d.z);
        }
    }

    // The host sets the mouse and the button's presses for each frame.
    public static class Input {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButtonUp;

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && mouseButtonDown;
        }

        public static bool GetMouseButtonUp(int button) {
            return button == 0 && mouseButtonUp;
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    // Every collider here is a box of its size around its object's position.
    public class Collider2D : Component {
        public Vector2 size = new Vector2(1, 1);

        public Collider2D() {
            Physics2D.colliders.Add(this);
        }

        public bool OverlapPoint(Vector2 point) {
            Vector3 p = gameObject.transform.position;
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D {
        public Collider2D collider;
    }

    // Only casts with a zero direction are done: they hit what holds the point.
    public static class Physics2D {
        internal static List<Collider2D> colliders = new List<Collider2D>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
            return new RaycastHit2D { collider = colliders.LastOrDefault(c => c.OverlapPoint(origin)) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class Header : Attribute {
        public Header(string header) {
        }
    }
}

namespace UnityEngine.SceneManagement {
    // A new scene replaces the one before it: the old one's colliders are no longer hit.
    public static class SceneManager {
        public static void CreateScene(string sceneName) {
            Physics2D.colliders.Clear();
        }
    }
}
