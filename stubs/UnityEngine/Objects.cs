// Stand-in for Unity's scene objects: Object, GameObject, Component, MonoBehaviour and the transforms.
// Every transform is a RectTransform. The scene and the life cycle live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub, unlike Unity, which gives the copy
			// that rotation.
			return Engine.Instantiate (original, position);
		}

		// the first component of this type in the scene, in creation order; null when there is none
		public static T FindObjectOfType<T> () where T : Component
		{
			// Components on inactive objects are found too in this stub, unlike Unity, whose
			// FindObjectOfType skips inactive objects.
			foreach (GameObject gameObject in Engine.objects) {
				T found = gameObject.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		public static void Destroy (Object obj)
		{
			// A component passed here is ignored and a GameObject goes at once in this stub,
			// unlike Unity, which removes the component and destroys after the current Update
			// loop.
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				Engine.Destroy (gameObject);
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool destroyed;
		internal bool asset;
		readonly Transform ownTransform;

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new RectTransform ();
			Attach (ownTransform);
			Engine.objects.Add (this);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return !destroyed && active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active) {
				return;
			}
			if (!value) {
				Engine.StopRoutines (this);
			}
			active = value;
			if (value) {
				Engine.Awaken (this);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component component in components) {
				if (component is T) {
					found.Add ((T)(object)component);
				}
			}
			return found.ToArray ();
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			Attach (component);
			if (Engine.started && !asset && activeInHierarchy) {
				Engine.Awake (component as MonoBehaviour);
			}
			return component;
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
			return Engine.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		// this object first, then its active children, depth first
		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			if (found != null) {
				return found;
			}
			foreach (Transform child in transform.children) {
				if (child.gameObject.activeInHierarchy) {
					found = child.GetComponentInChildren<T> ();
					if (found != null) {
						return found;
					}
				}
			}
			return default (T);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal int life;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
