// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // ---------------------------------------------------------------- maths / value types
    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) => throw null;
        public static Vector2 zero => throw null;
        public static Vector2 operator +(Vector2 a, Vector2 b) => throw null;
        public static Vector2 operator -(Vector2 a, Vector2 b) => throw null;
        public static implicit operator Vector2(Vector3 v) => throw null;
        public static implicit operator Vector3(Vector2 v) => throw null;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) => throw null;
        public Vector3(float x, float y) => throw null;
        public static Vector3 zero => throw null;
        public static Vector3 up => throw null;
        public static Vector3 down => throw null;
        public static Vector3 left => throw null;
        public static Vector3 right => throw null;
        public static Vector3 forward => throw null;
        public static Vector3 back => throw null;
        public static float Angle(Vector3 from, Vector3 to) => throw null;
        public static float Dot(Vector3 lhs, Vector3 rhs) => throw null;
        public static Vector3 operator +(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator -(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator -(Vector3 a) => throw null;
        public static Vector3 operator *(Vector3 a, float d) => throw null;
        public static bool operator ==(Vector3 lhs, Vector3 rhs) => throw null;
        // STRUCTURAL: != is not used by the files but C# requires it with == (CS0216); Equals/GetHashCode avoid CS0660/CS0661.
        public static bool operator !=(Vector3 lhs, Vector3 rhs) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }

    public struct Vector4
    {
        public Vector4(float x, float y, float z, float w) => throw null;
    }

    public struct Color
    {
        public Color(float r, float g, float b) => throw null;
        public Color(float r, float g, float b, float a) => throw null;
        public static Color white => throw null;
        public static Color yellow => throw null;
        // STRUCTURAL: == is not used by the files but C# requires it with != (CS0216); Equals/GetHashCode avoid CS0660/CS0661.
        public static bool operator ==(Color lhs, Color rhs) => throw null;
        public static bool operator !=(Color lhs, Color rhs) => throw null;
        public static implicit operator Color(Vector4 v) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }

    public struct Quaternion
    {
        public static Quaternion identity => throw null;
        public static Quaternion Euler(float x, float y, float z) => throw null;
        public static Quaternion Euler(Vector3 euler) => throw null;
        public static Quaternion Inverse(Quaternion rotation) => throw null;
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => throw null;
    }

    public struct Matrix4x4 { }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) => throw null;
        public float height { get => throw null; set => throw null; }
    }

    public struct Mathf
    {
        public const float PI = 3.14159274F;
        public const float Deg2Rad = 0.0174532924F;
        public static float Abs(float f) => throw null;
        public static float Max(float a, float b) => throw null;
        public static int Min(int a, int b) => throw null;
        public static float Sin(float f) => throw null;
        public static float Cos(float f) => throw null;
        public static float Tan(float f) => throw null;
        public static float Acos(float f) => throw null;
    }

}
