// Stand-in for the UnityEngine game engine, which cannot run here: physics bodies, animation, sound
// and sprites. Nothing is drawn or heard; each part keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;

    public void AddForce(Vector3 force) => velocity += force;

    // Spin in degrees a second about each axis.
    public void AddTorque(Vector3 torque) => angularVelocity += torque;

    // Moves, spins and rolls the body, then slows it; once slow it stops dead, lying on a face.
    internal void Step(float dt)
    {
        if (velocity == Vector3.zero && angularVelocity == Vector3.zero) return;
        transform.position += velocity * dt;
        Vector3 turned = transform.rotation.eulerAngles + angularVelocity * dt;
        // A moving body rolls along its heading, one radian for each unit it travels.
        float roll = velocity.magnitude * dt * 180f / MathF.PI, heading = turned.y * MathF.PI / 180f;
        turned += new Vector3(roll * MathF.Cos(heading), 0, roll * MathF.Sin(heading));
        velocity *= 1f - 6f * dt;
        angularVelocity *= 1f - 6f * dt;
        if (velocity.magnitude < 0.05f && angularVelocity.magnitude < 0.05f)
        {
            velocity = angularVelocity = Vector3.zero;
            turned = new Vector3(OnFace(turned.x), OnFace(turned.y), OnFace(turned.z));
        }
        transform.rotation = Quaternion.Euler(turned.x, turned.y, turned.z);
    }

    static float OnFace(float degrees) => MathF.Round(degrees / 90f) * 90f;
}

public class Collider : Component { }

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    public void SetTrigger(string name) => parameters[name] = true;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    // The clips played once on this source, in order.
    public List<AudioClip> oneShots { get; } = new();
    public bool isPlaying { get; private set; }
    public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color;
}

public class Texture2D : Object
{
    public readonly int width, height;

    public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}

public class Sprite : Object
{
    public Texture2D texture { get; private set; }
    public Rect rect { get; private set; }

    // 100 pixels to a unit.
    public Bounds bounds => new Bounds { size = new Vector3(rect.width / 100f, rect.height / 100f, 0) };

    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
}
