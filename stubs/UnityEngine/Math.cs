// A stand-in for Unity 4's math types, not Unity's code: only the members the game's scripts call.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero { get { return new Vector2(0, 0); } }
    public static Vector2 up { get { return new Vector2(0, 1); } }
    public static Vector2 right { get { return new Vector2(1, 0); } }

    public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
    public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public override string ToString()
    {
        return string.Format("({0:F1}, {1:F1})", x, y);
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

    public static Vector3 right { get { return new Vector3(1, 0, 0); } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b + -a) * Mathf.Clamp(t, 0, 1);
    }

    public override string ToString()
    {
        return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
}

public struct Quaternion
{
    public float x, y, z, w;

    public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        float half = angle * (float)Math.PI / 360, s = (float)Math.Sin(half);
        return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
    }

    // Turns v: v + 2w(q × v) + 2q × (q × v).
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Cross(u, v);
        return v + q.w * t + Cross(u, t);
    }

    static Vector3 Cross(Vector3 a, Vector3 b)
    {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }
}

public static class Mathf
{
    public static float Abs(float f) { return Math.Abs(f); }
    public static float Max(float a, float b) { return Math.Max(a, b); }
    public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

    public static float SmoothStep(float from, float to, float t)
    {
        t = Clamp(t, 0, 1);
        t = t * t * (3 - 2 * t);
        return from + (to - from) * t;
    }
}

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int max) { return random.Next(min, max); }
    /// <summary>
    /// Never returns max, since NextDouble stays below 1, while Unity's float Range can return max.
    /// </summary>
    public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white { get { return new Color(1, 1, 1, 1); } }

    public static Color Lerp(Color a, Color b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}
