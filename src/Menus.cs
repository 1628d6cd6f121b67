using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The "connecting" overlay.</summary>
public class MenuConnecting : MenuBase<MenuConnecting>
{
	public void Show()
	{
		Show(true);
	}
}

/// <summary>A message with an OK button; the text is a localization key or plain text.</summary>
public class MenuMessageBox : MenuBase<MenuMessageBox>
{
	private Action m_onOK;

	public string Text { get; private set; }

	public void Show(string text, string title, UIWidget.Pivot pivot, Action ok)
	{
		Text = StringExtension.ToLoc(text);
		m_onOK = ok;
		Show(true);
		Debug.Log("MenuMessageBox: " + Text);
	}

	public void OnClickOK()
	{
		Action ok = m_onOK;
		m_onOK = null;
		Hide();
		if (ok != null)
		{
			ok();
		}
	}
}

/// <summary>A wheel to pick one of several items.</summary>
public class MenuPopupWheel : MenuBase<MenuPopupWheel>
{
	private Action<string> m_onPick;

	public void Show(string[] items, string current, Action<string> onPick)
	{
		m_onPick = onPick;
		Show(true);
		Debug.Log("MenuPopupWheel: " + string.Join(", ", items) + " (now " + current + ")");
	}

	public void OnPick(string item)
	{
		Hide();
		m_onPick(item);
	}
}

/// <summary>A message the lobby shows after the sign-in; m_onClose gets which button closed it.</summary>
public class LoginMessage
{
	public string m_message;
	public Action<bool> m_onClose;
}

/// <summary>The lobby; when it opens it shows the queued login messages one after another.</summary>
public class MenuLobby : MenuBase<MenuLobby>
{
	public List<LoginMessage> m_loginMessage = new List<LoginMessage>();

	public LoginMessage CurrentMessage
	{
		get { return m_loginMessage.Count > 0 ? m_loginMessage[0] : null; }
	}

	public void Show()
	{
		Show(true);
		ShowCurrentMessage();
	}

	/// <summary>Closes the message shown (flag: its confirm button) and shows the next.</summary>
	public void OnCloseMessage(bool flag)
	{
		LoginMessage message = CurrentMessage;
		m_loginMessage.RemoveAt(0);
		if (message.m_onClose != null)
		{
			message.m_onClose(flag);
		}
		ShowCurrentMessage();
	}

	private void ShowCurrentMessage()
	{
		if (CurrentMessage != null)
		{
			Debug.Log("MenuLobby message: " + CurrentMessage.m_message);
		}
	}
}

/// <summary>The store.</summary>
public class MenuStore : MenuBase<MenuStore>
{
	public enum StorePage
	{
		Main,
		BuyMonthlyUser,
	}

	public StorePage Page { get; private set; }

	public void Show(StorePage page, Action onClose)
	{
		Page = page;
		Show(true);
		Debug.Log("MenuStore: " + page);
	}
}

/// <summary>The mission menu: the current mission, whether it can start, and its lock text.</summary>
public class MenuMission : MenuBase<MenuMission>
{
	public int MissionId { get; private set; }
	public bool CanStart { get; private set; }
	public string Words { get; private set; }
	public bool IsLocked { get; private set; }
	public string LockText { get; private set; }

	public void Show()
	{
		Show(true);
	}

	public void Show(int missionId)
	{
		MissionId = missionId;
		Show(true);
		Debug.Log("MenuMission: mission " + missionId);
	}

	public void SetMissionState(bool canStart, string words, bool locked, string lockText)
	{
		CanStart = canStart;
		Words = words;
		IsLocked = locked;
		LockText = lockText;
		Debug.Log("MenuMission: " + (locked ? "locked: " + lockText : words));
	}
}

/// <summary>The mission's result: its rewards when finished, or the failure.</summary>
public class MenuMissionResult : MenuBase<MenuMissionResult>
{
	private Action m_onClose;

	public FinishEntity Result { get; private set; }

	public void Show(FinishEntity result, Action onClose)
	{
		Result = result;
		m_onClose = onClose;
		Show(true);
		Debug.Log("MenuMissionResult: finished, gold " + result.reward_gold + ", coin " + result.reward_coin);
	}

	public void Show(Action onClose)
	{
		Result = null;
		m_onClose = onClose;
		Show(true);
		Debug.Log("MenuMissionResult: failed");
	}

	/// <summary>The close tap.</summary>
	public void OnClickClose()
	{
		Action close = m_onClose;
		m_onClose = null;
		Hide();
		close();
	}
}
