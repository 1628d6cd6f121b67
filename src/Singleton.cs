using System;
using UnityEngine;

/// <summary>
/// One lazily made instance of T; T may keep its constructor non-public.
/// </summary>
public class Singleton<T> where T : class
{
	private static T s_ins;

	public static T ins
	{
		get
		{
			if (s_ins == null)
			{
				s_ins = (T)Activator.CreateInstance(typeof(T), true);
			}
			return s_ins;
		}
	}
}

/// <summary>
/// The same lazy instance, under the name that the data centre is reached by.
/// </summary>
public static class SingletonProvider<T> where T : class
{
	public static T Instance
	{
		get { return Singleton<T>.ins; }
	}
}

/// <summary>
/// A behaviour that lives on its own GameObject, made on first use.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T s_ins;

	public static T ins
	{
		get
		{
			if (s_ins == null)
			{
				s_ins = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return s_ins;
		}
	}
}
