// A stand-in for Unity 4's 2D physics, not Unity's code: bodies under gravity and axis-aligned boxes,
// only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float mass = 1;
    public float gravityScale = 1;

    public void AddForce(Vector2 force)
    {
        velocity += force * (Time.deltaTime / mass);
    }
}

// A box of the given size centred on its object, solid or a trigger.
public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;
}

/// <summary>
/// Empty here, so collision handlers get no data; Unity's Collision2D carries the other collider,
/// its body and the contact points.
/// </summary>
public class Collision2D
{
}

public struct RaycastHit2D
{
    public Collider2D collider;
}

public struct LayerMask
{
    // Unity's built-in layer names; the project's own are project settings.
    public static string[] names = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }.Concat(new string[26]).ToArray();

    public static string LayerToName(int layer)
    {
        return names[layer];
    }
}

public static class Physics2D
{
    static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

    // Moves the bodies, pushes solid boxes apart and sends the enter and exit messages.
    internal static void Step()
    {
        foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
        {
            body.velocity += new Vector2(0, -9.81f) * (body.gravityScale * Time.deltaTime);
            body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
        }
        Collider2D[] all = Engine.Live<Collider2D>();
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < all.Length; i++)
            for (int j = i + 1; j < all.Length; j++)
            {
                Collider2D a = all[i], b = all[j];
                Rigidbody2D ra = a.rigidbody2D, rb = b.rigidbody2D;
                if (a.gameObject == b.gameObject || (ra == null && rb == null))
                    continue;
                float dx = b.transform.position.x - a.transform.position.x, dy = b.transform.position.y - a.transform.position.y;
                float ox = (a.size.x + b.size.x) / 2 - Math.Abs(dx), oy = (a.size.y + b.size.y) / 2 - Math.Abs(dy);
                if (ox < -0.001f || oy < -0.001f)
                    continue;
                now.Add((a, b));
                bool trigger = a.isTrigger || b.isTrigger;
                if (!trigger && ox > 0 && oy > 0)
                {
                    bool moveA = rb == null || (ra != null && Vector2.Distance(ra.velocity, Vector2.zero) > Vector2.Distance(rb.velocity, Vector2.zero));
                    Rigidbody2D mover = moveA ? ra : rb;
                    float away = moveA ? -1 : 1;
                    if (ox < oy)
                    {
                        mover.transform.position.x += away * (dx < 0 ? -ox : ox);
                        mover.velocity.x = 0;
                    }
                    else
                    {
                        mover.transform.position.y += away * (dy < 0 ? -oy : oy);
                        mover.velocity.y = 0;
                    }
                }
                if (!contacts.Contains((a, b)))
                {
                    a.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D());
                    b.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D());
                }
            }
        // Only trigger exits are sent, and no Stay messages at all, where Unity also sends
        // OnCollisionExit2D and the Stay ones.
        foreach ((Collider2D a, Collider2D b) in contacts)
            if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger))
            {
                a.gameObject.SendMessage("OnTriggerExit2D", b);
                b.gameObject.SendMessage("OnTriggerExit2D", a);
            }
        contacts = now;
    }

    // The nearest box the ray crosses within distance, leaving out those that hold its origin.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
    {
        RaycastHit2D hit = new RaycastHit2D();
        foreach (Collider2D c in Engine.Live<Collider2D>())
        {
            float x = origin.x - c.transform.position.x, y = origin.y - c.transform.position.y, near = 0, far = distance;
            // A box holding the origin is skipped and layers are not filtered; Unity's Raycast by
            // default reports a collider the ray starts in and leaves out the Ignore Raycast
            // layer.
            if (Math.Abs(x) < c.size.x / 2 && Math.Abs(y) < c.size.y / 2)
                continue;
            if (Slab(x, direction.x, c.size.x / 2, ref near, ref far) && Slab(y, direction.y, c.size.y / 2, ref near, ref far))
            {
                hit.collider = c;
                distance = near;
            }
        }
        return hit;
    }

    static bool Slab(float origin, float direction, float half, ref float near, ref float far)
    {
        if (direction == 0)
            return Math.Abs(origin) <= half;
        float t1 = (-half - origin) / direction, t2 = (half - origin) / direction;
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
        return near <= far;
    }
}
