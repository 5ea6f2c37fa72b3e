// Stand-in for the Unity engine's physics (plain: spheres and axis-aligned boxes; written for this project, no Unity code).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public abstract class Collider : Component
{
    public bool isTrigger;
    public Rigidbody attachedRigidbody
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent) { Rigidbody rb = t.GetComponent<Rigidbody>(); if (rb != null) return rb; }
            return null;
        }
    }
    // Fills the world centre, extents (half size of the bounds) and, for spheres, the radius.
    internal abstract void Fill(ref Shape s);
}

public class SphereCollider : Collider
{
    public Vector3 center;
    public float radius = 0.5f;
    internal override void Fill(ref Shape s)
    {
        Vector3 k = transform.lossyScale;
        float m = MathF.Max(MathF.Abs(k.x), MathF.Max(MathF.Abs(k.y), MathF.Abs(k.z)));
        s.sphere = true;
        s.c = transform.TransformPoint(center);
        s.r = MathF.Abs(radius) * m;
        s.e = new Vector3(s.r, s.r, s.r);
    }
}

public class BoxCollider : Collider
{
    public Vector3 center;
    public Vector3 size = Vector3.one;
    /// <summary>
    /// The extents are taken along world axes and the object's rotation is ignored, so a turned box
    /// keeps world-aligned faces, while Unity's box collider turns with its object.
    /// </summary>
    internal override void Fill(ref Shape s)
    {
        Vector3 k = transform.lossyScale;
        s.c = transform.TransformPoint(center);
        s.e = new Vector3(MathF.Abs(size.x * k.x), MathF.Abs(size.y * k.y), MathF.Abs(size.z * k.z)) * 0.5f;
    }
}

[Flags]
public enum RigidbodyConstraints
{
    None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
    FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
}

public class Rigidbody : Component
{
    public float mass = 1;
    public bool useGravity = true;
    public bool isKinematic;
    public RigidbodyConstraints constraints;
    public bool freezeRotation;
    private Vector3 vel, angVel;
    private bool sleeping;
    public Vector3 velocity { get => vel; set => vel = value; }
    public Vector3 angularVelocity { get => angVel; set => angVel = value; }
    public void Sleep() { sleeping = true; vel = Vector3.zero; angVel = Vector3.zero; }
    public void WakeUp() { sleeping = false; }
    public bool IsSleeping() => sleeping;
    private float Mass => mass > 0 ? mass : 1;

    public void AddForce(Vector3 force)
    {
        BreakJoints(force.magnitude, false);
        vel += force * (Time.fixedDeltaTime / Mass); sleeping = false;
    }

    /// <summary>
    /// The torque is divided by mass rather than by an inertia tensor as in Unity; the cap of 7
    /// rad/s matches Unity's default maxAngularVelocity.
    /// </summary>
    public void AddTorque(Vector3 torque)
    {
        BreakJoints(torque.magnitude, true);
        angVel += torque * (Time.fixedDeltaTime / Mass); sleeping = false;
        if (angVel.sqrMagnitude > 49) angVel = angVel.normalized * 7;
    }

    public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
    {
        Vector3 p = transform.position;
        float d = (p - explosionPosition).magnitude;
        if (d > explosionRadius) return;
        Vector3 dir = (p - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
        float f = explosionForce * (explosionRadius > 0 ? 1 - d / explosionRadius : 1);
        AddForce(dir * f);
    }

    /// <summary>
    /// A joint breaks as soon as a single AddForce or AddTorque exceeds its limit, while Unity
    /// breaks joints from the forces its solver computes. OnJointBreak receives the joint's
    /// breakForce even when torque broke it, while Unity passes the force that broke the joint.
    /// </summary>
    private void BreakJoints(float amount, bool torque)
    {
        GameObject go = gameObject;
        foreach (Component c in go.comps.ToArray())
            if (c is Joint j && !j.destroyed && amount > (torque ? j.breakTorque : j.breakForce))
            { Engine.Message(go, "OnJointBreak", j.breakForce); Object.DestroyImmediate(j); }
    }

    internal bool Active => !sleeping && !isKinematic;

    internal void Integrate(float dt)
    {
        // No drag of any kind slows the body here, so a spinning body keeps its angular velocity,
        // while Unity applies a default angular drag of 0.05.
        if (useGravity) vel += Physics.gravity * dt;
        int f = (int)constraints; // bits: 2/4/8 position x/y/z, 16/32/64 rotation x/y/z
        if ((f & 2) != 0) vel.x = 0; if ((f & 4) != 0) vel.y = 0; if ((f & 8) != 0) vel.z = 0;
        if ((f & 16) != 0) angVel.x = 0; if ((f & 32) != 0) angVel.y = 0; if ((f & 64) != 0) angVel.z = 0;
        Transform t = transform;
        if (vel.sqrMagnitude > 0) t.position += vel * dt;
        if (!freezeRotation && (f & 112) != 112)
        {
            float w = angVel.magnitude;
            if (w > 1e-6f) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angVel / w) * t.rotation;
        }
    }

    internal void Hold() { vel = Vector3.zero; angVel = Vector3.zero; }
    internal void StopAxis(int axis) { if (axis == 0) vel.x = 0; else if (axis == 1) vel.y = 0; else vel.z = 0; }
}

public class Joint : Component
{
    public Rigidbody connectedBody;
    public Vector3 connectedAnchor;
    public float breakForce = Mathf.Infinity;
    public float breakTorque = Mathf.Infinity;
}

public class FixedJoint : Joint { }

public struct ContactPoint
{
    public Vector3 point { get; internal set; }
    public Vector3 normal { get; internal set; }
    public Collider thisCollider { get; internal set; }
    public Collider otherCollider { get; internal set; }
}

public class Collision
{
    public Collider collider { get; internal set; }
    public Rigidbody rigidbody { get; internal set; }
    public GameObject gameObject { get; internal set; }
    public Transform transform { get; internal set; }
    public ContactPoint[] contacts { get; internal set; }
}

public struct RaycastHit
{
    public Collider collider { get; internal set; }
    public Transform transform { get; internal set; }
    public Rigidbody rigidbody { get; internal set; }
    public Vector3 point { get; set; }
    public Vector3 normal { get; set; }
    public float distance { get; set; }
}

// Per-step world shape of a collider: a sphere (c, r) or an axis-aligned box (c, e); min/max are its bounds.
internal struct Shape
{
    public Collider col;
    public Rigidbody rb;
    public bool sphere, trigger;
    public Vector3 c, e, min, max;
    public float r;
    public void Shift(Vector3 d) { c += d; min += d; max += d; }
}

// Unordered pair of objects compared by reference.
internal readonly struct Pair : IEquatable<Pair>
{
    public readonly object a, b;
    public Pair(object a, object b) { this.a = a; this.b = b; }
    public bool Equals(Pair o) => (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
    public override bool Equals(object o) => o is Pair p && Equals(p);
    public override int GetHashCode() => RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);

    const float ContactOffset = 0.01f;
    static Dictionary<Pair, bool> pairs = new Dictionary<Pair, bool>();
    static Shape[] shapes = new Shape[64];

    static float Get(Vector3 v, int k) => k == 0 ? v.x : k == 1 ? v.y : v.z;
    static Vector3 Axis(int k, float s) => k == 0 ? new Vector3(s, 0, 0) : k == 1 ? new Vector3(0, s, 0) : new Vector3(0, 0, s);

    static Shape Make(Collider col)
    {
        Shape s = new Shape { col = col, rb = col.attachedRigidbody, trigger = col.isTrigger };
        col.Fill(ref s);
        s.min = s.c - s.e; s.max = s.c + s.e;
        return s;
    }

    static bool Mask(Collider c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

    static Vector3 Closest(in Shape s, Vector3 p)
    {
        Vector3 d = p - s.c;
        if (s.sphere) return d.sqrMagnitude <= s.r * s.r ? p : s.c + d.normalized * s.r;
        return new Vector3(Math.Clamp(p.x, s.min.x, s.max.x), Math.Clamp(p.y, s.min.y, s.max.y), Math.Clamp(p.z, s.min.z, s.max.z));
    }

    static bool BoundsMeet(in Shape a, in Shape b, float m) =>
        a.min.x <= b.max.x + m && b.min.x <= a.max.x + m &&
        a.min.y <= b.max.y + m && b.min.y <= a.max.y + m &&
        a.min.z <= b.max.z + m && b.min.z <= a.max.z + m;

    // True when the shapes are within m of each other (m < 0 asks for a real penetration).
    static bool Touch(in Shape a, in Shape b, float m)
    {
        if (!BoundsMeet(a, b, m)) return false;
        if (a.sphere && b.sphere) { float r = a.r + b.r + m; return (a.c - b.c).sqrMagnitude <= r * r; }
        if (a.sphere) return SphereMeets(b, a.c, a.r + m);
        if (b.sphere) return SphereMeets(a, b.c, b.r + m);
        return true;
    }

    static bool SphereMeets(in Shape s, Vector3 p, float r)
    {
        if (r < 0) return false;
        float lim = s.sphere ? s.r + r : r;
        Vector3 q = s.sphere ? s.c : Closest(s, p);
        return (q - p).sqrMagnitude <= lim * lim;
    }

    // Axis (0..2) with the least overlap of the two bounds; sign says which way pushes a away from b.
    static int LeastAxis(in Shape a, in Shape b, out float sign)
    {
        int best = 0; float bestO = float.MaxValue;
        for (int k = 0; k < 3; k++)
        {
            float o = MathF.Min(Get(a.max, k), Get(b.max, k)) - MathF.Max(Get(a.min, k), Get(b.min, k));
            if (o < bestO) { bestO = o; best = k; }
        }
        sign = Get(a.c, best) >= Get(b.c, best) ? 1 : -1;
        return best;
    }

    static Collision MakeCollision(in Shape self, in Shape other)
    {
        Vector3 p = Closest(other, self.c), n;
        float sign;
        if (!self.sphere && !other.sphere) n = Axis(LeastAxis(self, other, out sign), 1) * sign;
        else
        {
            Vector3 d = self.c - p;
            if (d.sqrMagnitude > 1e-12f) n = d.normalized;
            else if (!self.sphere || !other.sphere) n = Axis(LeastAxis(self, other, out sign), 1) * sign;
            else n = Vector3.up;
        }
        Rigidbody rb = other.rb;
        GameObject go = rb != null ? rb.gameObject : other.col.gameObject;
        return new Collision
        {
            collider = other.col, rigidbody = rb, gameObject = go, transform = go.transform,
            contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = self.col, otherCollider = other.col } }
        };
    }

    static bool RayShape(in Shape s, Vector3 o, Vector3 d, out float t, out Vector3 n)
    {
        // When the ray starts inside a sphere or box, the hit is reported at distance 0 with the
        // normal opposite the ray; Unity's raycasts do not detect colliders that contain the ray's
        // origin.
        t = 0; n = -d;
        if (s.sphere)
        {
            Vector3 m = o - s.c;
            float b = Vector3.Dot(m, d), cc = m.sqrMagnitude - s.r * s.r;
            if (cc <= 0) return true;
            if (b > 0) return false;
            float disc = b * b - cc;
            if (disc < 0) return false;
            t = -b - MathF.Sqrt(disc); n = (o + d * t - s.c).normalized;
            return true;
        }
        float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1;
        for (int k = 0; k < 3; k++)
        {
            float ok = Get(o, k), dk = Get(d, k), lo = Get(s.min, k), hi = Get(s.max, k);
            if (MathF.Abs(dk) < 1e-9f) { if (ok < lo || ok > hi) return false; continue; }
            float t1 = (lo - ok) / dk, t2 = (hi - ok) / dk;
            if (t1 > t2) (t1, t2) = (t2, t1);
            if (t1 > tmin) { tmin = t1; axis = k; }
            if (t2 < tmax) tmax = t2;
        }
        if (tmax < tmin || tmax < 0) return false;
        if (tmin > 0 && axis >= 0) { t = tmin; n = Axis(axis, Get(d, axis) > 0 ? -1 : 1); }
        return true;
    }

    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        Vector3 o = ray.origin, d = ray.direction;
        float best = float.PositiveInfinity; bool found = false;
        foreach (Collider c in Engine.Live<Collider>())
        {
            if (!Mask(c, layerMask)) continue;
            Shape s = Make(c);
            if (!RayShape(s, o, d, out float t, out Vector3 n) || t > maxDistance || t >= best) continue;
            best = t; found = true;
            hitInfo = new RaycastHit
            {
                collider = c, rigidbody = s.rb, transform = s.rb != null ? s.rb.transform : c.transform,
                point = o + d * t, normal = n, distance = t
            };
        }
        return found;
    }

    public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, -1);

    public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
    {
        var list = new List<Collider>();
        foreach (Collider c in Engine.Live<Collider>())
            if (Mask(c, layerMask) && SphereMeets(Make(c), position, radius)) list.Add(c);
        return list.ToArray();
    }

    public static bool CheckSphere(Vector3 position, float radius, int layerMask)
    {
        foreach (Collider c in Engine.Live<Collider>())
            if (Mask(c, layerMask) && SphereMeets(Make(c), position, radius)) return true;
        return false;
    }

    internal static void Clear() => pairs.Clear();

    static readonly string[] Names = { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit", "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" };

    struct Event { public string msg; public bool trigger; public int a, b; }

    internal static void Step()
    {
        float dt = Time.fixedDeltaTime;
        List<Collider> cols = Engine.Live<Collider>();
        int n = cols.Count;
        if (shapes.Length < n) shapes = new Shape[Math.Max(n, shapes.Length * 2)];
        var index = new Dictionary<Collider, int>(n, ReferenceEqualityComparer.Instance);
        var statics = new List<int>();
        var owned = new Dictionary<Rigidbody, List<int>>(ReferenceEqualityComparer.Instance);
        for (int i = 0; i < n; i++)
        {
            Shape s = shapes[i] = Make(cols[i]);
            index[cols[i]] = i;
            if (s.rb == null) { if (!s.trigger) statics.Add(i); continue; }
            if (!owned.TryGetValue(s.rb, out var l)) owned[s.rb] = l = new List<int>();
            l.Add(i);
        }

        // 1. Move.
        foreach (Rigidbody rb in Engine.Live<Rigidbody>())
        {
            if (!rb.Active) continue;
            // Any body whose object carries a Joint is frozen in place with its velocities
            // cleared, while a Unity FixedJoint lets the body move together with its connected
            // body.
            if (rb.gameObject.GetComponent<Joint>() != null) { rb.Hold(); continue; }
            rb.Integrate(dt);
            if (!owned.TryGetValue(rb, out var mine)) continue;
            foreach (int i in mine) shapes[i] = Make(shapes[i].col);
            foreach (int i in mine)
            {
                if (shapes[i].trigger) continue;
                // Bodies are pushed out only against colliders that have no rigidbody, along the
                // single axis of least overlap, and that velocity component is zeroed. Two
                // rigidbodies that touch only get contact messages and pass through each other,
                // unlike in Unity, where both are resolved.
                foreach (int j in statics)
                {
                    if (!Touch(shapes[i], shapes[j], -1e-5f)) continue;
                    int k = LeastAxis(shapes[i], shapes[j], out float sign);
                    float push = sign > 0 ? Get(shapes[j].max, k) - Get(shapes[i].min, k) : Get(shapes[j].min, k) - Get(shapes[i].max, k);
                    Vector3 delta = Axis(k, push);
                    rb.transform.position += delta;
                    foreach (int m in mine) shapes[m].Shift(delta);
                    rb.StopAxis(k);
                }
            }
        }

        // 2. Contacts: sweep along x, then exact tests.
        var keys = new float[n];
        var order = new int[n];
        for (int i = 0; i < n; i++) { keys[i] = shapes[i].min.x; order[i] = i; }
        Array.Sort(keys, order);

        var joined = new HashSet<Pair>();
        foreach (Joint j in Engine.Live<Joint>())
        {
            Rigidbody own = j.GetComponent<Rigidbody>();
            if (own != null && j.connectedBody != null) joined.Add(new Pair(own, j.connectedBody));
        }

        var now = new Dictionary<Pair, bool>(pairs.Count + 16);
        var events = new List<Event>();
        for (int p = 0; p < n; p++)
        {
            int i = order[p];
            float reach = shapes[i].max.x + ContactOffset;
            for (int q = p + 1; q < n; q++)
            {
                int j = order[q];
                if (shapes[j].min.x > reach) break;
                ref Shape a = ref shapes[i], b = ref shapes[j];
                if ((a.rb == null && b.rb == null) || ReferenceEquals(a.rb, b.rb) || !Touch(a, b, ContactOffset)) continue;
                bool trig = a.trigger || b.trigger;
                var key = new Pair(a.col, b.col);
                bool had = pairs.TryGetValue(key, out bool wasTrig);
                if (!trig && (!(Active(a.rb) || Active(b.rb)) || (a.rb != null && b.rb != null && joined.Contains(new Pair(a.rb, b.rb)))))
                {
                    if (had && !wasTrig) now[key] = false; // still touching: kept quietly
                    continue;
                }
                if (had && wasTrig != trig) events.Add(new Event { msg = Names[wasTrig ? 5 : 2], trigger = wasTrig, a = i, b = j });
                events.Add(new Event { msg = Names[(trig ? 3 : 0) + (had && wasTrig == trig ? 1 : 0)], trigger = trig, a = i, b = j });
                now[key] = trig;
            }
        }
        foreach (var kv in pairs)
        {
            if (now.ContainsKey(kv.Key)) continue;
            if (!index.TryGetValue((Collider)kv.Key.a, out int ia) || !index.TryGetValue((Collider)kv.Key.b, out int ib)) continue;
            events.Add(new Event { msg = Names[kv.Value ? 5 : 2], trigger = kv.Value, a = ia, b = ib });
        }
        pairs = now;

        foreach (Event e in events)
        {
            ref Shape a = ref shapes[e.a], b = ref shapes[e.b];
            Send(e.msg, a, b, e.trigger);
            Send(e.msg, b, a, e.trigger);
        }
    }

    static bool Active(Rigidbody rb) => rb != null && rb.Active;

    // To the collider's object and its body's object; the argument is only built when a script can receive it.
    static void Send(string name, in Shape self, in Shape other, bool trigger)
    {
        GameObject go = self.col.gameObject, rgo = self.rb != null ? self.rb.gameObject : null;
        if (ReferenceEquals(rgo, go) || (rgo != null && rgo.GetComponent<MonoBehaviour>() == null)) rgo = null;
        if (go.GetComponent<MonoBehaviour>() == null) go = null;
        if (go is null && rgo is null) return;
        object arg = trigger ? other.col : MakeCollision(self, other);
        if (!(go is null)) Engine.Message(go, name, arg);
        if (!(rgo is null)) Engine.Message(rgo, name, arg);
    }
}
