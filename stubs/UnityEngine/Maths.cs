// Stand-in for the UnityEngine game engine, which cannot run here: its vector and colour types.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => default;
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(Dot(this, this));

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;

    // Equal within 1e-5, as the engine compares them.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && this == v;
    public override int GetHashCode() => (x, y, z).GetHashCode();

    // One frame of a critically damped spring toward target; it never passes the target.
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
    {
        // Unity raises smoothTime to at least 0.0001 first and can cap speed with an optional
        // maxSpeed; this stub does neither, so a smoothTime of 0 makes omega infinite.
        float omega = 2f / smoothTime, dt = Time.deltaTime, x = omega * dt;
        float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
        Vector3 change = current - target;
        Vector3 push = (currentVelocity + omega * change) * dt;
        currentVelocity = (currentVelocity - omega * push) * decay;
        Vector3 output = target + (change + push) * decay;
        if (Dot(target - current, output - target) > 0)
        {
            currentVelocity = zero;
            return target;
        }
        return output;
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

// Held as Euler angles in degrees, turned about z, then x, then y, as the engine applies them.
public struct Quaternion
{
    public Vector3 eulerAngles;

    /// <summary>
    /// Identity here is the default value, zero angles; in Unity default(Quaternion) has all four
    /// components zero and is not the identity.
    /// </summary>
    public static Quaternion identity => default;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        Turn(ref point.x, ref point.y, rotation.eulerAngles.z);
        Turn(ref point.y, ref point.z, rotation.eulerAngles.x);
        Turn(ref point.z, ref point.x, rotation.eulerAngles.y);
        return point;
    }

    static void Turn(ref float a, ref float b, float degrees)
    {
        float radians = degrees * MathF.PI / 180f, cos = MathF.Cos(radians), sin = MathF.Sin(radians);
        (a, b) = (a * cos - b * sin, a * sin + b * cos);
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a = 1f) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public struct Bounds
{
    public Vector3 size;
}
