// Stand-in for the Unity player loop, driven by the host: the scene's objects, Awake, Start, Update,
// coroutines on a game clock that advances a fixed step a frame, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const double frameStep = 0.02;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static bool started;
		static readonly List<Routine> routines = new List<Routine> ();
		static long frame;

		class Routine
		{
			public MonoBehaviour owner;
			public int life;
			public IEnumerator body;
			public long yieldFrame;
			public double resumeAt;
			public WWW www;
			public bool endOfFrame;
		}

		static double time {
			get { return frame * frameStep; }
		}

		// the objects of the scene in creation order, prefabs left out
		public static IReadOnlyList<GameObject> sceneObjects {
			get { return objects; }
		}

		// a new, empty scene: the objects of the last one are destroyed, as when Unity loads a scene
		public static void NewScene ()
		{
			foreach (GameObject gameObject in objects.ToArray ()) {
				DestroyTree (gameObject);
			}
			objects.Clear ();
			routines.Clear ();
			started = false;
			frame = 0;
			Input.Clear ();
			Application.hasQuit = false;
		}

		// takes a built object tree out of the scene: a prefab gets no Awake or Update and is not found by tag
		public static void MakeAsset (GameObject root)
		{
			root.asset = true;
			objects.Remove (root);
			foreach (Transform child in root.transform.children) {
				MakeAsset (child.gameObject);
			}
		}

		// Awake for each component of an active object, in creation order
		public static void StartScene ()
		{
			started = true;
			foreach (GameObject gameObject in objects.ToArray ()) {
				if (gameObject.activeInHierarchy) {
					foreach (Component component in gameObject.components.ToArray ()) {
						Awake (component as MonoBehaviour);
					}
				}
			}
		}

		public static void RunFrame ()
		{
			frame++;
			Input.BeginFrame ();
			foreach (MonoBehaviour behaviour in ActiveBehaviours ()) {
				if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					object result = Call (behaviour, "Start");
					if (result is IEnumerator) {
						StartCoroutine (behaviour, (IEnumerator)result);
					}
				}
			}
			foreach (MonoBehaviour behaviour in ActiveBehaviours ()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, "Update");
				}
			}
			Resume (false);
			Resume (true);
			Input.EndFrame ();
		}

		public static void Wait (double seconds)
		{
			double end = time + seconds;
			while (time < end - 1e-9 && !Application.hasQuit) {
				RunFrame ();
			}
		}

		static List<MonoBehaviour> ActiveBehaviours ()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects) {
				if (gameObject.activeInHierarchy) {
					foreach (Component component in gameObject.components) {
						if (component is MonoBehaviour) {
							behaviours.Add ((MonoBehaviour)component);
						}
					}
				}
			}
			return behaviours;
		}

		internal static void Awake (MonoBehaviour behaviour)
		{
			if (behaviour != null && !behaviour.awoken) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
		}

		// Awake for what has just become active in the hierarchy
		internal static void Awaken (GameObject gameObject)
		{
			if (!started || gameObject.asset || !gameObject.activeInHierarchy) {
				return;
			}
			foreach (Component component in gameObject.components.ToArray ()) {
				Awake (component as MonoBehaviour);
			}
			foreach (Transform child in gameObject.transform.children.ToArray ()) {
				Awaken (child.gameObject);
			}
		}

		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		// calls a message such as Awake, Start or Update, declared on the script or a class it derives from
		static object Call (MonoBehaviour behaviour, string message)
		{
			string key = behaviour.GetType ().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue (key, out method)) {
				for (Type type = behaviour.GetType (); method == null && type != typeof (MonoBehaviour); type = type.BaseType) {
					method = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages [key] = method;
			}
			if (method == null) {
				return null;
			}
			try {
				return method.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
				return null;
			}
		}

		public static void LogException (Exception e)
		{
			Console.Error.WriteLine (e);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			if (owner.gameObject.destroyed) {
				return;
			}
			if (!owner.gameObject.activeInHierarchy) {
				Console.Error.WriteLine ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			Routine routine = new Routine { owner = owner, life = owner.life, body = body };
			if (Step (routine)) {
				routines.Add (routine);
			}
		}

		// runs a coroutine to its next yield and notes what it waits for; false when it has ended
		static bool Step (Routine routine)
		{
			try {
				if (!routine.body.MoveNext ()) {
					return false;
				}
			} catch (Exception e) {
				LogException (e);
				return false;
			}
			object instruction = routine.body.Current;
			routine.yieldFrame = frame;
			routine.resumeAt = time;
			routine.www = instruction as WWW;
			routine.endOfFrame = instruction is WaitForEndOfFrame;
			if (instruction is WaitForSeconds) {
				routine.resumeAt += ((WaitForSeconds)instruction).seconds;
			}
			return true;
		}

		static void Resume (bool endOfFrame)
		{
			foreach (Routine routine in routines.ToArray ()) {
				if (!Alive (routine)) {
					routines.Remove (routine);
				} else if (routine.endOfFrame == endOfFrame && (endOfFrame || Due (routine)) && !Step (routine)) {
					routines.Remove (routine);
				}
			}
		}

		static bool Due (Routine routine)
		{
			return frame > routine.yieldFrame && time >= routine.resumeAt - 1e-9 && (routine.www == null || routine.www.isDone);
		}

		// a coroutine stops when its object is inactive or destroyed
		static bool Alive (Routine routine)
		{
			return routine.owner.life == routine.life && routine.owner.gameObject.activeInHierarchy;
		}

		internal static void StopRoutines (GameObject gameObject)
		{
			foreach (Component component in gameObject.components) {
				if (component is MonoBehaviour) {
					((MonoBehaviour)component).life++;
				}
			}
			foreach (Transform child in gameObject.transform.children) {
				StopRoutines (child.gameObject);
			}
		}

		internal static void Destroy (GameObject gameObject)
		{
			gameObject.transform.parent = null;
			DestroyTree (gameObject);
		}

		static void DestroyTree (GameObject gameObject)
		{
			StopRoutines (gameObject);
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				DestroyTree (child.gameObject);
			}
		}

		// copies the whole tree with its components and their fields; references into the tree point into the copy
		internal static Object Instantiate (Object original, Vector3 position)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, source.name + "(Clone)", copies);
			copy.transform.localPosition = position;
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, copies);
				}
			}
			Awaken (copy);
			return copies [original];
		}

		static GameObject Copy (GameObject source, Transform parent, string name, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (name) { tag = source.tag, active = source.active };
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
			copy.transform.parent = parent;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					Component copied = (Component)Activator.CreateInstance (component.GetType ());
					copy.Attach (copied);
					copies [component] = copied;
				}
			}
			foreach (Transform child in source.transform.children) {
				Copy (child.gameObject, copy.transform, child.gameObject.name, copies);
			}
			return copy;
		}

		static void CopyFields (Object source, Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = source.GetType (); type != typeof (Component) && type != typeof (MonoBehaviour); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue (source);
					Object inner;
					if (value is Object && copies.TryGetValue ((Object)value, out inner)) {
						value = inner;
					}
					field.SetValue (copy, value);
				}
			}
		}

		// the one component of this type in the scene, made on a new object when there is none
		internal static T FindOrCreate<T> () where T : MonoBehaviour, new()
		{
			return Object.FindObjectOfType<T> () ?? new GameObject (typeof (T).Name).AddComponent<T> ();
		}
	}
}
