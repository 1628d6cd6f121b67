using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The behaviour at the root of a menu.
/// </summary>
public class MenuRootController : MonoBehaviour
{
}

/// <summary>
/// A menu: one root object with its controller, made on first Show. No prefab or art is loaded;
/// the controller class named "UI" + the menu's name stands in for the prefab when there is one.
/// </summary>
public class MenuBase<T> : Singleton<T> where T : class
{
	private GameObject m_root;
	private bool m_inputBlocked;

	public MenuRootController Controller { get; private set; }

	public bool IsShown
	{
		get { return m_root != null && m_root.activeSelf; }
	}

	public bool IsInputBlocked
	{
		get { return m_inputBlocked; }
	}

	public void Show(bool show)
	{
		if (m_root == null)
		{
			m_root = new GameObject(typeof(T).Name);
			Type controllerType = typeof(T).Assembly.GetType("UI" + typeof(T).Name);
			Controller = (MenuRootController)m_root.AddComponent(
				controllerType != null && typeof(MenuRootController).IsAssignableFrom(controllerType) ? controllerType : typeof(MenuRootController));
		}
		m_root.SetActive(show);
		Debug.Log(typeof(T).Name + (show ? " shown" : " hidden"));
	}

	public void Hide()
	{
		if (m_root != null)
		{
			Show(false);
		}
	}

	public void Unload()
	{
		if (m_root != null)
		{
			UnityEngine.Object.Destroy(m_root);
			m_root = null;
			Controller = null;
			Debug.Log(typeof(T).Name + " unloaded");
		}
	}

	public void BlockInput()
	{
		m_inputBlocked = true;
	}

	public void OpenInput()
	{
		m_inputBlocked = false;
	}

	public virtual void FadeIn()
	{
		OpenInput();
	}
}

/// <summary>
/// A tab of a tab bar.
/// </summary>
public class UITabPage : MonoBehaviour
{
	public bool isChecked;
}

/// <summary>
/// Plays a menu's animation. Nothing is drawn here: the animation takes one frame.
/// </summary>
public class UIAnimController : MonoBehaviour
{
	public void Play(Action done)
	{
		StartCoroutine(PlayThenCall(done));
	}

	private IEnumerator PlayThenCall(Action done)
	{
		yield return null;
		done();
	}
}
