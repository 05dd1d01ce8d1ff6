// Stand-in for Unity's engine: the members that the scripts, example and tests call.
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine;

public class Object {
    public string name;

    public static implicit operator bool(Object o) => o is Component c ? c.gameObject : o is GameObject g && !g.dead;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        // Unlike Unity, the copy keeps the original's name without "(Clone)" and starts active
        // whatever the original's state. Rotation is ignored, so children are placed by position
        // plus local offset.
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.transform.position = position;
        copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject, position + child.localPosition, rotation).transform.SetParent(copy.transform);
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => Engine.StartCoroutine(null, Later(obj, t));

    static IEnumerator Later(GameObject obj, float t) {
        yield return new WaitForSeconds(t);
        obj.transform.SetParent(null);
        Engine.Remove(obj, true);
    }
}

public class GameObject : Object {
    public string tag;
    public int layer;
    public Transform transform;
    internal List<Component> components = new();
    internal bool active = true, dead;

    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);
    /// <summary>
    /// Only sets the flag; Unity would also call OnEnable or OnDisable on the scripts.
    /// </summary>
    public void SetActive(bool value) => active = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name && g.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new() {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
    public Transform parent { get; private set; }
    internal List<Transform> children = new();
    public Vector3 localPosition, localScale = new(1, 1);

    /// <summary>
    /// Adds the parents' positions only; Unity also applies their rotation and scale.
    /// </summary>
    public Vector3 position {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void SetParent(Transform p) {
        var world = position;
        parent?.children.Remove(this);
        (parent = p)?.children.Add(this);
        position = world;
    }

    public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
}

public class MonoBehaviour : Component {
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
}

public record WaitForSeconds(float seconds);
public class SerializeField : Attribute { }

// The host's loop, in steps of 0.02 s.
public static class Engine {
    public static List<GameObject> objects = new();
    public static bool quit;
    static List<Routine> routines = new();

    record Routine(MonoBehaviour owner, IEnumerator body) { public float wait; }

    public static void Run(float seconds) {
        for (int i = 0; i < Math.Round(seconds / 0.02f) && !quit; i++) {
            Each("Start");
            if (Time.timeScale > 0) {
                Each("FixedUpdate");
                Physics2D.Simulate();
            }
            Each("Update");
            foreach (var r in routines.ToArray())
                if (r.owner != null && !r.owner) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) < 1e-4f) Resume(r);
        }
    }

    // Takes an object out of the scene: a prefab, or a destroyed object.
    public static void Remove(GameObject root, bool destroy = false) {
        root.dead = destroy;
        objects.Remove(root);
        root.transform.children.ForEach(c => Remove(c.gameObject, destroy));
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
        routines.Add(new Routine(owner, body));
        Resume(routines[^1]);
    }

    static void Resume(Routine r) {
        if (r.body.MoveNext()) r.wait = (r.body.Current as WaitForSeconds)?.seconds ?? 0;
        else routines.Remove(r);
    }

    static void Each(string method) {
        foreach (var g in objects.ToArray())
            if (g.activeInHierarchy) Send(g, method);
    }

    // Calls scripts' methods by name, as Unity does; Start once.
    internal static void Send(GameObject g, string method, params object[] args) {
        foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
            if (g && b.started == (method != "Start")) {
                b.started = true;
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
    }
}

public static class Time {
    public static float timeScale = 1;
    public static float deltaTime => 0.02f * timeScale;
}

public static class Input {
    public static Dictionary<string, float> held = new();
    /// <summary>
    /// Any held entry counts as pressed, whatever its value, while Unity reads the input device.
    /// </summary>
    public static bool GetButton(string name) => held.ContainsKey(name);
    public static float GetAxisRaw(string name) => held.GetValueOrDefault(name);
}

public static class Debug {
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Application {
    public static string dataPath = AppContext.BaseDirectory + "Assets";
    public static void Quit() => Engine.quit = true;
}

public static class Resources {
    /// <summary>
    /// Reads only the name, tag and trigger flag from the prefab text into a single box collider,
    /// and a missing file throws. Unity returns the full prefab, or null when none is found.
    /// </summary>
    public static Object Load(string path, Type type) {
        var text = File.ReadAllText($"{Application.dataPath}/Resources/{path}.prefab");
        string Value(string key) => Regex.Match(text, key + @": (\S+)").Groups[1].Value;
        var prefab = new GameObject(Value("m_Name")) { tag = Value("m_TagString") };
        prefab.AddComponent<BoxCollider2D>().isTrigger = Value("m_IsTrigger") == "1";
        Engine.Remove(prefab);
        return prefab;
    }
}

public class AsyncOperation { public bool isDone; }
public class AudioSource : Component { public bool mute; }
public class Collider2D : Component { public bool isTrigger; }
public class BoxCollider2D : Collider2D { public Vector2 size = new(1, 1); }
public class Rigidbody2D : Component { public Vector2 velocity; public float gravityScale = 1; }

public class Animator : Component { public string trigger; public void SetTrigger(string name) => trigger = name; }

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(MathF.Pow(a.x - b.x, 2) + MathF.Pow(a.y - b.y, 2) + MathF.Pow(a.z - b.z, 2));

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        float d = Distance(current, target);
        return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
    }
}

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
}

public struct Quaternion { public static Quaternion identity; }

public static class Mathf {
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Random {
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}

public struct LayerMask {
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
}

public static class Physics2D {
    static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

    /// <summary>
    /// Tests the box grown by the radius on each side, so its corners count as inside, unlike
    /// Unity's exact circle.
    /// </summary>
    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Boxes().FirstOrDefault(b =>
        (layerMask & 1 << b.gameObject.layer) != 0 && Touch((Vector3)point - b.transform.position, b.size.x + 2 * radius, b.size.y + 2 * radius));

    static bool Touch(Vector3 d, float width, float height) => Math.Abs(d.x) < width / 2 && Math.Abs(d.y) < height / 2;

    static List<BoxCollider2D> Boxes() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();

    internal static void Simulate() {
        var boxes = Boxes();
        foreach (var box in boxes)
            if (box.GetComponent<Rigidbody2D>() is { } body) {
                var from = box.transform.position;
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                var to = from + (Vector3)body.velocity * Time.deltaTime;
                // Only landing from above on a solid box stops a body here; Unity also resolves
                // sideways and upward contact.
                foreach (var solid in boxes.Where(b => !b.isTrigger && b != box)) {
                    float rest = solid.transform.position.y + (solid.size.y + box.size.y) / 2;
                    if (body.velocity.y <= 0 && from.y >= rest - 1e-3f && to.y < rest && Touch(to - solid.transform.position, solid.size.x + box.size.x, 1e9f)) {
                        to.y = rest;
                        body.velocity.y = 0;
                    }
                }
                box.transform.position = to;
            }
        // Any pair with a trigger, in both orders, gets enter and exit messages here, while Unity
        // also needs a Rigidbody2D on one of the two.
        var now = (from a in boxes from b in boxes where a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
            && Touch(a.transform.position - b.transform.position, a.size.x + b.size.x, a.size.y + b.size.y) select (a, b)).ToHashSet();
        foreach (var (a, b) in now.Except(contacts)) Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
        foreach (var (a, b) in contacts.Except(now)) Engine.Send(a.gameObject, "OnTriggerExit2D", b);
        contacts = now;
    }
}
