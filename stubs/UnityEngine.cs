// A plain stand-in for the Unity engine, which can't run here: only the members the game calls.
// No graphics or sound are made, and no frames pass, so a coroutine runs through at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class GameObject
    {
        public string name;
        public Transform transform;
        public bool activeSelf = true;
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes here, while Unity also calls OnEnable or OnDisable on the
            // object's scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name, public or not, on each script of the object that has one.
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                // A missing method is passed over silently, while Unity by default logs an error
                // when no script receives the message.
                MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(script, null);
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Values yielded by the routine are ignored, so a nested coroutine is not run, as it
            // would be in Unity.
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Transform : Component
    {
        private List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localPosition;

        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            // The old parent keeps this transform among its children, unlike Unity, which removes
            // it when reparenting.
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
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
    }

    public class Camera : Behaviour { }
    public class AudioClip { }
    public class Sprite { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true, while in Unity it turns false once the clip ends.
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public enum FilterMode { Point }

    public class RenderTexture
    {
        public int width, height;
        public int[] pixels;
        public FilterMode filterMode;

        public RenderTexture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new int[width * height];
        }

        public static RenderTexture GetTemporary(int width, int height)
        {
            return new RenderTexture(width, height);
        }

        public static void ReleaseTemporary(RenderTexture texture) { }
    }

    public static class Graphics
    {
        // Copies source to dest, each dest pixel taking the nearest source pixel.
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
            {
                for (int x = 0; x < dest.width; x++)
                {
                    dest.pixels[y * dest.width + x] = source.pixels[y * source.height / dest.height * source.width + x * source.width / dest.width];
                }
            }
        }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects => true;
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class ExecuteInEditMode : Attribute { }
}
