/*
 * Starts a scene on preference text written to one temp file, feeds the host commands in order and
 * reads scene state back for assertions; TapAt aims a tap at a world point, so tests need no fixed
 * pixels.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene the way the example does and drives it with the player's commands.
public abstract class Play
{
    /// <summary>
    /// Every test rewrites this one shared file, which is one reason the assembly runs tests one at
    /// a time.
    /// </summary>
    protected static readonly string Prefs = Path.Combine(Path.GetTempPath(), "tests.prefs");

    protected static void Start(string scene, string prefs = "")
    {
        File.WriteAllText(Prefs, prefs);
        Host.Start(scene, Prefs);
    }

    protected static void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static int Count(string name) { return Engine.SceneObjects.Count(go => go.name == name); }
    protected static bool Logged(string line) { return Engine.Log.Contains(line); }
    protected static object Field(object o, string name)
    {
        // GetField never returns private fields declared on a base class, so the loop climbs the
        // type chain until a type declares the name.
        for (System.Type t = o.GetType(); ; t = t.BaseType)
        {
            var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (f != null) return f.GetValue(o);
        }
    }
    protected static T[] All<T>(GameObject go)
    {
        return ((System.Collections.Generic.List<Component>)Field(go, "comps")).OfType<T>().ToArray();
    }
    protected static float W { get { return Screen.width / 2f; } }
    protected static float H { get { return Screen.height / 2f; } }

    // Taps the screen point under a world point (raised by the drop of a bomb of that speed).
    protected static void TapAt(Vector3 world, float bombSpeed = 0f)
    {
        Camera cam = Camera.main;
        // A bomb at speed s takes t = distance / s and falls 4.905 * t * t meanwhile, so the point
        // is raised by that drop; 40 units at speed 20 gives t = 2 and a lift of 19.62.
        float t = bombSpeed > 0 ? (world - cam.transform.position).magnitude / bombSpeed : 0;
        world.y += 4.905f * t * t;
        Vector3 v = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
        float tan = Mathf.Sin(cam.fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(cam.fieldOfView * Mathf.Deg2Rad / 2);
        // Camera-space x/z and y/z over the half-field tangent (x also over the aspect ratio) give
        // -1..1, then pixels; a point dead ahead lands at the screen centre.
        float x = (v.x / (v.z * tan * Screen.width / Screen.height) + 1) / 2 * Screen.width, y = (v.y / (v.z * tan) + 1) / 2 * Screen.height;
        Run("tap " + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + y.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
}
