using UnityEngine;

/// <summary>
/// Base of the game's single services. Instance finds the one in the scene, or makes a GameObject
/// with it; Init runs once from Awake and keeps it across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> () ?? new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}

	/// <summary>
	/// Called through Instance, so that the service exists.
	/// </summary>
	public virtual void Create () {
	}

	protected virtual void Init () {
		DontDestroyOnLoad (gameObject);
	}

	private void Awake () {
		Init ();
	}
}
