// A stand-in for the Unity engine, which can't run here: the values, static helpers, plain components
// and attributes that the scripts use. Nothing renders or sounds; Gizmos print a line instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float aX, float aY, float aZ)
        {
            x = aX;
            y = aY;
            z = aZ;
        }

        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);
        public static float Distance(Vector3 aA, Vector3 aB) => (aA - aB).magnitude;
        public static Vector3 operator +(Vector3 aA, Vector3 aB) => new Vector3(aA.x + aB.x, aA.y + aB.y, aA.z + aB.z);
        public static Vector3 operator -(Vector3 aA, Vector3 aB) => new Vector3(aA.x - aB.x, aA.y - aB.y, aA.z - aB.z);
        public static Vector3 operator *(Vector3 aV, float aF) => new Vector3(aV.x * aF, aV.y * aF, aV.z * aF);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float aR, float aG, float aB, float aA = 1f)
        {
            r = aR;
            g = aG;
            b = aB;
            a = aA;
        }

        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f);
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public static class Random
    {
        static readonly System.Random sRandom = new System.Random();
        // the max is left out
        public static int Range(int aMin, int aMax) => sRandom.Next(aMin, aMax);
        public static float Range(float aMin, float aMax) => aMin + (aMax - aMin) * sRandom.NextSingle();
        public static float value => sRandom.NextSingle();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(string aName) => Engine.sKeysDown.Contains(aName);
    }

    public static class Debug
    {
        public static void Log(object aMessage) => Console.WriteLine(aMessage);
        public static void LogError(object aMessage) => Console.Error.WriteLine(aMessage);
    }

    // Nothing renders here: each drawing prints what it would draw.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 aCenter, float aRadius) => Draw("sphere", aCenter, aRadius);
        public static void DrawWireSphere(Vector3 aCenter, float aRadius) => Draw("wire sphere", aCenter, aRadius);
        static void Draw(string aWhat, Vector3 aCenter, float aRadius) =>
            Console.WriteLine($"Gizmos: {aWhat} at {aCenter} radius {aRadius:0.00} {color}");
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> mIntegers = new Dictionary<string, int>();
        public int GetInteger(string aName) => mIntegers.GetValueOrDefault(aName);
        public void SetInteger(string aName, int aValue) => mIntegers[aName] = aValue;
    }

    public class Collider : Behaviour { }

    public class MeshRenderer : Behaviour { }

    // No sound here: it only keeps whether it plays.
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SerializeField : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float aMin, float aMax) { }
    }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type aType) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}
