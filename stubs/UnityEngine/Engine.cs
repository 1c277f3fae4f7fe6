// Stand-in for the Unity engine: the player loop. Scenes are built by builders that the start registers; frames run at a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public Call(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
		}

		/// <summary>
		/// Each frame advances time by exactly this step, so engine time equals frameCount divided
		/// by 30 and one second takes 30 frames, unlike Unity, where time follows the real clock.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Call> invokes = new List<Call>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static object pendingScene;
		static Vector3? nextMouse;
		static KeyCode? nextKey;
		internal static bool mouseDown;
		internal static KeyCode? keyDown;
		internal static Vector3 mousePosition;
		internal static float time;
		internal static int frameCount;

		public static bool Building { get; private set; }
		public static bool HasQuit { get; internal set; }
		public static string LoadedLevelName { get; private set; }

		public static IEnumerable<GameObject> Objects { get { return all.Where(g => !g.destroyed && !g.IsPrefab).ToArray(); } }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void LoadLevel(string name) { pendingScene = name; }
		public static void LoadLevel(int index) { pendingScene = index; }
		public static void SetMouseDown(Vector3 screenPixels) { nextMouse = screenPixels; }
		public static void PressKey(KeyCode key) { nextKey = key; }

		public static void Reset()
		{
			ClearScene();
			scenes.Clear();
			pendingScene = null; nextMouse = null; nextKey = null; mouseDown = false; keyDown = null;
			time = 0; frameCount = 0; HasQuit = false; LoadedLevelName = null;
		}

		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		public static void Wait(float seconds)
		{
			float end = time + seconds - FrameTime / 2;
			while (time < end && !HasQuit) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			time = frameCount * FrameTime;
			mouseDown = nextMouse.HasValue;
			if (nextMouse.HasValue) mousePosition = nextMouse.Value;
			keyDown = nextKey;
			nextMouse = null; nextKey = null;

			for (List<MonoBehaviour> ready; (ready = Live().Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToList()).Count > 0; )
				foreach (MonoBehaviour b in ready)
					if (!b.started && !b.destroyed) { b.started = true; b.Send("Start"); }
			foreach (MonoBehaviour b in Live().ToList())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) b.Send("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c)) c.Step();
			foreach (Call c in invokes.Where(c => c.time <= time + 1e-4f).ToList())
			{
				invokes.Remove(c);
				if (c.target != null) c.target.Send(c.method);
			}
			mouseDown = false; keyDown = null;

			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingScene != null) LoadPending();
		}

		static IEnumerable<MonoBehaviour> Live() { return Objects.SelectMany(g => g.components).OfType<MonoBehaviour>(); }

		// Every object of the scene goes, with what was waiting on it.
		static void ClearScene()
		{
			foreach (GameObject g in all) g.destroyed = true;
			all.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
		}

		static void LoadPending()
		{
			object which = pendingScene;
			pendingScene = null;
			int index = which is int ? (int)which : scenes.FindIndex(s => s.Key == (string)which);
			if (index < 0 || index >= scenes.Count) { Debug.Log("Scene not found: " + which); return; }
			ClearScene();
			LoadedLevelName = scenes[index].Key;
			Building = true;
			try { scenes[index].Value(); }
			finally { Building = false; }
			foreach (GameObject g in all.ToList())
				if (!g.IsPrefab && g.activeInHierarchy) Awaken(g);
		}

		/// <summary>
		/// Destroyed objects and components get no OnDisable or OnDestroy here, unlike Unity, which
		/// sends both to an enabled behaviour it destroys.
		/// </summary>
		static void DestroyNow(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			MarkDestroyed(g.transform);
		}

		static void MarkDestroyed(Transform t)
		{
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components) c.destroyed = true;
			all.Remove(t.gameObject);
			coroutines.RemoveAll(c => c.owner.gameObject == t.gameObject);
			foreach (Transform child in t.children) MarkDestroyed(child);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !Building && !c.gameObject.IsPrefab && c.gameObject.activeInHierarchy) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			b.Send("Awake");
			if (b.enabled && b.gameObject.activeInHierarchy) b.Send("OnEnable");
		}

		static void Awaken(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Awake(b);
			foreach (AudioSource a in g.components.OfType<AudioSource>()) if (a.playOnAwake && a.enabled) a.Play();
		}

		// Objects that come to life get their Awake; enabled behaviours hear OnEnable or OnDisable.
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (Building || g.IsPrefab) return;
			foreach (GameObject x in Hierarchy(g.transform))
			{
				if (x != g && !x.activeSelf) continue;
				foreach (MonoBehaviour b in x.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive && !b.awoken) Awake(b);
					else if (b.awoken && b.enabled) b.Send(nowActive ? "OnEnable" : "OnDisable");
				}
			}
		}

		static IEnumerable<GameObject> Hierarchy(Transform t)
		{
			yield return t.gameObject;
			foreach (Transform c in t.children.ToList())
				if (c.gameObject.activeSelf)
					foreach (GameObject g in Hierarchy(c)) yield return g;
		}

		// A component class by its name, as AddComponent(string) finds it among the game's scripts.
		internal static Type FindType(string name)
		{
			Type t = typeof(Engine).Assembly.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			if (t == null) throw new ArgumentException("No component class named " + name);
			return t;
		}

		// Instantiate: a deep copy whose components get their serialised fields copied, references into the copied tree pointed at the copy.
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool building = Building;
			Building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			}
			finally { Building = building; }
			if (!building && copy.activeInHierarchy)
				foreach (GameObject g in Hierarchy(copy.transform)) Awaken(g);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = copy.AddComponent(c.GetType());
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (!Serialisable(f.FieldType)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
				}
		}

		static bool Serialisable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serialisable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
			return t.Namespace == "UnityEngine" && t.IsValueType || t.IsSerializable && !t.FullName.StartsWith("System.");
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (o != null) return map.ContainsKey(o) ? map[o] : o;
			if (type.IsPrimitive || type.IsEnum || type.IsValueType || type == typeof(string)) return value;
			if (type.IsArray)
			{
				Array a = (Array)value, b = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), type.GetElementType(), map), i);
				return b;
			}
			if (value is IList)
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)value) list.Add(CopyValue(x, type.GetGenericArguments()[0], map));
				return list;
			}
			object copy = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, copy, value.GetType(), map);
			return copy;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		float resumeAt = -1;
		int steppedFrame = -1;
		WWW waitingFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Step()
		{
			// Only destroying the owner's object ends a coroutine here; deactivating that object
			// leaves it stepping, whereas Unity stops a behaviour's coroutines when its object is
			// deactivated.
			if (owner == null) { Engine.coroutines.Remove(this); return; }
			if (steppedFrame == Engine.frameCount || Time.time + 1e-4f < resumeAt || waitingFor != null && !waitingFor.isDone) return;
			steppedFrame = Engine.frameCount;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e.ToString()); more = false; }
			if (!more) { Engine.coroutines.Remove(this); return; }
			WaitForSeconds w = routine.Current as WaitForSeconds;
			resumeAt = w != null ? Time.time + w.seconds : -1;
			waitingFor = routine.Current as WWW;
		}
	}
}
