// Stand-in for the Unity engine, not the engine itself: objects, components and scripts, with the
// hierarchy, activity and the messages that follow from it. Positions are not passed down to children.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() => Engine.All().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).transform.root.gameObject.keep = true;

        public static void DestroyObject(Object obj)
        {
            var g = (GameObject)obj;
            g.SetActive(false);
            g.transform.SetParent(null);
            Engine.roots.Remove(g);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool keep;
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Engine.roots.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains(this));

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour s)
            {
                Engine.scripts.Add(s);
                if (!Engine.building && activeInHierarchy) Engine.Wake(s, true);
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Scripts in this object and below that turn on or off get OnEnable (Awake first, once) or OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var scripts = Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            var was = scripts.Select(s => s.gameObject.activeInHierarchy).ToArray();
            activeSelf = value;
            for (int i = 0; i < scripts.Length; i++)
                if (!Engine.building && was[i] != scripts[i].gameObject.activeInHierarchy) Engine.Wake(scripts[i], !was[i]);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var s in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(s, methodName, value);
        }

        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        internal List<Transform> children = new();

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
        }

        public void DetachChildren()
        {
            foreach (var c in children.ToArray()) c.SetParent(null);
        }

        public void Rotate(Vector3 eulers) => rotation.eulerAngles = rotation.eulerAngles + eulers;

        /// <summary>Turns the object's forward (z) axis toward the target.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, steps = routine });

        public void Invoke(string methodName, float time) => StartCoroutine(Call(methodName, time));

        IEnumerator Call(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
