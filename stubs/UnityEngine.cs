// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only the members that the
// game's scripts call, with the engine behaviour that they rely on. Components live on game
// objects, the host runs the frame loop one frame at a time (EngineLoop), a destroyed object
// compares equal to null, and the device's input and network state are plain values that the
// host sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using YamlDotNet.RepresentationModel;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // Takes the object, and a game object's components, out of the frame loop at once.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            var gameObject = obj as GameObject;
            if ((object)gameObject != null)
            {
                foreach (var component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly string name;
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
        }

        // Set by DontDestroyOnLoad: the object is kept across scene loads.
        public bool keptOnLoad { get; internal set; }

        // Fills the new component's null serializable fields as the serializer does, then runs its Awake.
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            Serializer.Fill(component);
            var behaviour = component as MonoBehaviour;
            if ((object)behaviour != null)
            {
                EngineLoop.behaviours.Add(behaviour);
                EngineLoop.Send(behaviour, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
            {
                if (component is T && component != null)
                {
                    return (T)component;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Quaternion localRotation = Quaternion.identity;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name on this behaviour once time seconds of game time have passed.
        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add((this, methodName, EngineLoop.time + time));
        }
    }

    public class ScriptableObject : Object
    {
    }

    // The host's handle on the frame loop, which the engine itself runs.
    public static class EngineLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;

        // One frame of deltaTime seconds: Start before a behaviour's first Update, then Update, then
        // each Invoke that has come due.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            behaviours.RemoveAll(behaviour => behaviour == null);
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour != null)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.ToArray())
            {
                if (behaviour != null)
                {
                    Send(behaviour, "Update");
                }
            }
            var due = invokes.FindAll(call => call.due <= time);
            invokes.RemoveAll(call => call.due <= time);
            foreach (var call in due)
            {
                if (call.target != null)
                {
                    Send(call.target, call.method);
                }
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        // The device's network state; reachable until the host says otherwise.
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit()
        {
            foreach (var behaviour in EngineLoop.behaviours.ToArray())
            {
                if (behaviour != null)
                {
                    EngineLoop.Send(behaviour, "OnApplicationQuit");
                }
            }
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    // The stand-in's input device: the host sets the axis values that the mouse would give.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        private System.Numerics.Quaternion value;

        private Quaternion(System.Numerics.Quaternion value)
        {
            this.value = value;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(System.Numerics.Quaternion.Identity); }
        }

        // Turns z degrees about z, then x about x, then y about y.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float radians = (float)(Math.PI / 180);
            return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(System.Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp(t, 0f, 1f)));
        }

        // The angles that Euler takes to give this rotation, each in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                var q = value;
                return new Vector3(
                    Degrees(Math.Asin(Mathf.Clamp(2f * (q.W * q.X - q.Y * q.Z), -1f, 1f))),
                    Degrees(Math.Atan2(2f * (q.W * q.Y + q.X * q.Z), 1f - 2f * (q.X * q.X + q.Y * q.Y))),
                    Degrees(Math.Atan2(2f * (q.W * q.Z + q.X * q.Y), 1f - 2f * (q.X * q.X + q.Z * q.Z))));
            }
        }

        private static float Degrees(double radians)
        {
            var degrees = (float)(radians * 180 / Math.PI);
            return degrees < 0f ? degrees + 360f : degrees;
        }
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message, Object context = null)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public static class Resources
    {
        // Reads path + ".asset" from the Resources folder beside the assemblies: the engine's YAML,
        // with the object's fields under the top mapping. A missing file gives null.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file))
            {
                return null;
            }
            var yaml = new YamlStream();
            using (var reader = File.OpenText(file))
            {
                yaml.Load(reader);
            }
            foreach (var top in ((YamlMappingNode)yaml.Documents[0].RootNode).Children)
            {
                return (T)Serializer.Read(top.Value, typeof(T));
            }
            return null;
        }
    }

    // What the engine's serializer does for these scripts: it fills null serializable fields and
    // reads an asset's values onto public fields (bools as 0 and 1, enums as numbers).
    internal static class Serializer
    {
        internal static void Fill(object target)
        {
            foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = field.FieldType;
                if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Object).IsAssignableFrom(type))
                {
                    var value = field.GetValue(target) ?? Activator.CreateInstance(type);
                    field.SetValue(target, value);
                    Fill(value);
                }
            }
        }

        internal static object Read(YamlNode node, Type type)
        {
            var mapping = node as YamlMappingNode;
            if (mapping != null)
            {
                var target = Activator.CreateInstance(type);
                foreach (var entry in mapping.Children)
                {
                    var field = type.GetField(((YamlScalarNode)entry.Key).Value, BindingFlags.Instance | BindingFlags.Public);
                    if (field != null)
                    {
                        field.SetValue(target, Read(entry.Value, field.FieldType));
                    }
                }
                Fill(target);
                return target;
            }
            var sequence = node as YamlSequenceNode;
            if (sequence != null)
            {
                var items = Array.CreateInstance(type.GetElementType(), sequence.Children.Count);
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Read(sequence.Children[i], type.GetElementType()), i);
                }
                return items;
            }
            var text = ((YamlScalarNode)node).Value;
            if (type.IsEnum)
            {
                return Enum.ToObject(type, int.Parse(text, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool))
            {
                return text == "1";
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
