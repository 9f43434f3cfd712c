// Stand-in for Unity's scene objects: GameObject, Component, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene: a name, a tag, its components and whether it is shown.
    /// </summary>
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Makes an object in the scene being loaded, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Hiding an object also hides its children and stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Engine.StopHidden();
            }
        }

        /// <summary>The first shown object of the scene with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script. The engine calls its Awake, Start, FixedUpdate, Update, OnDestroy and trigger
    /// methods by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        /// <summary>Runs the coroutine up to its first yield now, and the rest as the engine steps.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    /// <summary>
    /// Where an object stands and how it is turned. A parent serves Find and hides its children;
    /// positions are all in the world.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        // The turn as a matrix whose columns are the object's own x, y and z axes in the world.
        double[,] turn = Axis(0, 0);

        public Vector3 position { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>A direct child by name, shown or hidden.</summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(child => child.name == name);
        }

        /// <summary>Moves along the object's own axes, as it is turned.</summary>
        public void Translate(float x, float y, float z)
        {
            float[] step = new float[3];
            for (int i = 0; i < 3; i++)
            {
                step[i] = (float)(turn[i, 0] * x + turn[i, 1] * y + turn[i, 2] * z);
            }
            position += new Vector3(step[0], step[1], step[2]);
        }

        /// <summary>Turns about the object's own axes: z first, then x, then y, as Unity does.</summary>
        public void Rotate(float x, float y, float z)
        {
            turn = Multiply(Multiply(Multiply(turn, Axis(1, y)), Axis(0, x)), Axis(2, z));
        }

        /// <summary>The turn in degrees, as Unity's angles about x, y and z.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(Math.Asin(Math.Clamp(-turn[1, 2], -1, 1))),
            Degrees(Math.Atan2(turn[0, 2], turn[2, 2])),
            Degrees(Math.Atan2(turn[1, 0], turn[1, 1])));

        static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }

        /// <summary>A turn about one axis (0 x, 1 y, 2 z); quarter turns come out exact.</summary>
        static double[,] Axis(int axis, float degrees)
        {
            double angle = degrees * Math.PI / 180, cos = Math.Round(Math.Cos(angle), 15), sin = Math.Round(Math.Sin(angle), 15);
            int i = (axis + 1) % 3, j = (axis + 2) % 3;
            double[,] m = new double[3, 3];
            m[axis, axis] = 1;
            m[i, i] = cos;
            m[j, j] = cos;
            m[i, j] = -sin;
            m[j, i] = sin;
            return m;
        }

        static double[,] Multiply(double[,] a, double[,] b)
        {
            double[,] m = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        m[i, j] += a[i, k] * b[k, j];
                    }
                }
            }
            return m;
        }
    }
}
