// Stands in for the engine's player loop (not a UnityEngine type): the live objects and scripts, messages found by
// name via reflection (cached per type), Awake/Start, the frame's passes, invokes, coroutines, end-of-frame
// destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double due; internal float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static string pendingLevel;
		static bool inFrame;
		static double fixedTime;

		// The script's method of that name (any access, zero or one parameter), its own or a base script's.
		static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			for (Type t = type; found == null && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return byName[name] = found;
		}

		internal static bool Has(Component target, string name) { return Find(target.GetType(), name) != null; }

		// Calls a message; an exception is logged and the frame goes on, as in Unity.
		internal static object Call(Component target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			// Only Awake is sent here; Unity follows it with OnEnable on an enabled script, a
			// message this stub never sends.
			Call(mb, "Awake", null);
		}

		internal static void AwakeAll(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeAll(child.gameObject);
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void StartPending()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.awoken || mb.started || !Runs(mb)) continue;
				mb.started = true;
				IEnumerator routine = Call(mb, "Start", null) as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine, "Start");
			}
		}

		static void Dispatch(string message)
		{
			StartPending();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Runs(mb)) Call(mb, message, null);
		}

		internal static void Frame(float dt)
		{
			inFrame = true;
			Time.real += dt;
			Time.delta = dt * Time.timeScale;
			Time.now += Time.delta;
			Time.frames++;
			Input.BeginFrame();
			StartPending();
			fixedTime += Time.delta;
			// Every owed fixed step runs, however long the frame was; Unity caps the time a frame
			// may catch up on with Time.maximumDeltaTime.
			while (fixedTime >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTime -= Time.fixedDeltaTime;
				float frameDelta = Time.delta;
				Time.delta = Time.fixedDeltaTime;
				Dispatch("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				Time.delta = frameDelta;
			}
			Dispatch("Update");
			RunInvokes();
			RunCoroutines();
			Dispatch("LateUpdate");
			Render();
			EndOfFrame();
			inFrame = false;
		}

		// Nothing is drawn, but a script on an object whose renderer a camera sees is told, as Unity does before drawing it.
		static void Render()
		{
			Camera[] cameras = Camera.allCameras;
			foreach (Renderer r in Object.FindObjectsOfType<Renderer>())
			{
				if (!r.enabled) continue;
				foreach (Camera cam in cameras)
				{
					Vector3 p = cam.WorldToScreenPoint(r.transform.position);
					if (p.z < 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
					foreach (MonoBehaviour mb in r.gameObject.GetComponents<MonoBehaviour>())
						if (Runs(mb)) Call(mb, "OnWillRenderObject", null);
					// The break sends OnWillRenderObject once per renderer, for the first camera
					// that sees its position; Unity sends it once for each camera that renders the
					// object, and tests the object's bounds, not its position.
					break;
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + time, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.now + 1e-6 || !invokes.Contains(i)) continue;
				if (i.rate > 0f) i.due += i.rate; else invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished || co.owner.destroyed || co.lastStepFrame == Time.frames) continue;
				object w = co.waitingFor;
				bool ready = w is WaitForSeconds ? Time.now >= co.resumeAt - 1e-6
					: w is AsyncOperation ? ((AsyncOperation)w).done
					: w is Coroutine ? ((Coroutine)w).finished : true;
				if (ready) Step(co);
			}
			coroutines.RemoveAll(co => co.finished || co.owner.destroyed);
		}

		// Runs the coroutine to its next yield; a yielded IEnumerator runs nested in it.
		static void Step(Coroutine co)
		{
			co.lastStepFrame = Time.frames;
			while (co.stack.Count > 0 && !co.finished)
			{
				IEnumerator e = co.stack.Peek();
				try
				{
					if (!e.MoveNext()) { co.stack.Pop(); continue; }
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("Exception in coroutine of " + co.owner.GetType().Name + ": " + ex);
					break;
				}
				if (e.Current is IEnumerator) { co.stack.Push((IEnumerator)e.Current); continue; }
				co.waitingFor = e.Current;
				if (e.Current is WaitForSeconds) co.resumeAt = Time.now + ((WaitForSeconds)e.Current).seconds;
				return;
			}
			co.finished = true;
		}

		internal static void StopCoroutinesIn(GameObject go)
		{
			foreach (Coroutine co in coroutines)
				for (Transform t = co.owner.transform; t != null; t = t.parent)
					if (t == go.transform) co.finished = true;
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void EndOfFrame()
		{
			List<KeyValuePair<Object, double>> due;
			while ((due = destroys.FindAll(d => d.Value <= Time.now + 1e-6)).Count > 0)
			{
				destroys.RemoveAll(d => d.Value <= Time.now + 1e-6);
				foreach (KeyValuePair<Object, double> d in due) DestroyNow(d.Key);
			}
			if (pendingLevel != null) LoadNow();
		}

		static void DestroyNow(Object obj)
		{
			// Destroying a Transform on its own does nothing here and prints nothing; Unity logs
			// an error and keeps the Transform.
			if (obj is GameObject) DestroyObject((GameObject)obj);
			else if (obj is Component && !(obj is Transform)) DestroyComponent((Component)obj);
			else if (!(obj is Component)) obj.destroyed = true;
		}

		static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (!(c is Transform)) DestroyComponent(c);
			go.transform.destroyed = true;
			go.destroyed = true;
			go.transform.AttachTo(null);
			objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			// OnDestroy is sent here without an OnDisable before it, unlike Unity, which disables
			// an enabled script first.
			if (mb != null && mb.awoken) Call(mb, "OnDestroy", null);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			if (mb == null) return;
			behaviours.Remove(mb);
			invokes.RemoveAll(i => i.owner == mb);
		}

		// A load asked in a frame happens at its end; outside a frame at once.
		internal static void RequestLoad(string name, AsyncOperation op)
		{
			pendingLevel = name;
			if (op != null) pendingOps.Add(op);
			if (!inFrame) LoadNow();
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the level the host described.
		static void LoadNow()
		{
			string name = pendingLevel;
			List<AsyncOperation> ops = new List<AsyncOperation>(pendingOps);
			pendingLevel = null;
			pendingOps.Clear();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) DestroyObject(go);
			Application.loadedLevelName = name;
			Action level;
			if (Host.Levels.TryGetValue(name, out level)) level();
			foreach (AsyncOperation op in ops) op.done = true;
			Host.OnLevelLoaded(name);
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyObject(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); pendingOps.Clear();
			pendingLevel = null;
			inFrame = false;
			fixedTime = 0;
			Time.now = Time.real = 0; Time.delta = 0; Time.frames = 0;
			Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
		}
	}
}
