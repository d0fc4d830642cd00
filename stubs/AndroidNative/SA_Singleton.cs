// Stand-in for the Android Native plug-in's SA_Singleton: the T of the scene, or a new kept object with one.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<T>();
			if (instance == null)
			{
				var singleton = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(singleton);
				instance = singleton.AddComponent<T>();
			}
			return instance;
		}
	}
}
