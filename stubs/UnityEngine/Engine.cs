// A plain stand-in for the Unity engine: the scene, the frame loop, Invoke and Destroy, Time, Input and
// Application. The example hands Engine.Load the builder of its scene and steps the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Half the side of the square floor at y = 0.
		public static float floorHalfSize;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<(Object obj, double due)> destroys = new List<(Object obj, double due)>();
		static Action builder;
		static int frame;
		internal static bool loadPending;

		internal class Invocation
		{
			public MonoBehaviour script;
			public string method;
			public double due;
			public float every;
		}

		internal static double Now => frame * 0.02;

		// Every object in the scene, parents before their children, inactive ones included.
		public static IEnumerable<GameObject> Objects => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject obj) => new[] { obj }.Concat(obj.transform.children.SelectMany(c => Tree(c.gameObject)));

		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			roots.Remove(prefab);
			return prefab;
		}

		public static void Load(Action build)
		{
			builder = build;
			frame = 0;
			Build();
		}

		static void Build()
		{
			roots.ToList().ForEach(Remove);
			destroys.Clear();
			Physics.touches.Clear();
			builder();
			roots.ToList().ForEach(Awake);
		}

		public static void Step()
		{
			frame++;
			Run("FixedUpdate");
			Physics.Step();
			Run("Update");
			for(Invocation next = Due(); next != null; next = Due())
			{
				if(next.every > 0F)
				{
					next.due += next.every;
				}
				else
				{
					invokes.Remove(next);
				}
				Call(next.script, next.method);
			}
			foreach(var d in destroys.Where(d => d.due <= Now + 1E-6).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			if(loadPending)
			{
				loadPending = false;
				Build();
			}
		}

		static Invocation Due() => invokes.Where(i => i.due <= Now + 1E-6).OrderBy(i => i.due).FirstOrDefault();

		// The components of type T on the active objects among these.
		internal static List<T> Components<T>(IEnumerable<GameObject> objects) => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		internal static void Awake(GameObject root) => Components<MonoBehaviour>(Tree(root)).ForEach(s => Call(s, "Awake"));

		static void Run(string method)
		{
			foreach(MonoBehaviour script in Components<MonoBehaviour>(Objects))
			{
				if(script.enabled && script.gameObject.activeInHierarchy)
				{
					if(!script.started)
					{
						script.started = true;
						Call(script, "Start");
					}
					Call(script, method);
				}
			}
		}

		// Sends a message by name to a script, private methods included; a script without it ignores it.
		internal static void Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
		}

		internal static void AddInvoke(MonoBehaviour script, string method, float time, float every)
		{
			invokes.Add(new Invocation { script = script, method = method, due = Now + time, every = every });
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, Now + t));

		static void Remove(Object obj)
		{
			if(obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
			else
			{
				GameObject gameObject = (GameObject)obj;
				roots.Remove(gameObject);
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				foreach(GameObject o in Tree(gameObject))
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
				}
			}
			invokes.RemoveAll(i => i.script.destroyed);
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02F;

		public static float time => (float)Engine.Now;
	}

	public static class Application
	{
		public static int loadedLevel => 0;

		// The scene is cleared at the end of the frame and built again.
		public static void LoadLevel(int index) => Engine.loadPending = true;
	}

	public static class Input
	{
		static Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> down = new HashSet<string>();

		public static bool anyKeyDown => down.Count > 0;

		public static float GetAxisRaw(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0F;

		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

		// Set by the example before each frame: the names held now and their values.
		public static void SetKeys(Dictionary<string, float> keys)
		{
			down = new HashSet<string>(keys.Keys.Where(k => !held.ContainsKey(k)));
			held = new Dictionary<string, float>(keys);
		}
	}
}
