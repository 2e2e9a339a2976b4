// Stand-in for Ultimate Mobile's SA_Singleton: the one instance of T in the scene, made on its own object when
// first asked for.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	public static T instance {
		get { return Engine.FindOrCreate<T> (); }
	}

	public static T Instance {
		get { return instance; }
	}
}
