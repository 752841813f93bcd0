using UnityEngine;

/// <summary>
/// One instance of T for the run: the one found among the loaded objects, else a new GameObject
/// named after T. Either way it is kept across level loads.
/// </summary>
public class SingletonPerfect<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	protected static T mInstance
	{
		get
		{
			if(instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if(instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}
}
