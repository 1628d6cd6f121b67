using System;
using SimpleJson;

/// <summary>
/// One state of the game as a whole (start-up, lobby, tutorial, exploration).
/// </summary>
public abstract class GameState
{
	public virtual void OnEnter(object[] args)
	{
		Debug.Log("GameState: " + GetType().Name);
	}

	public virtual void OnLeave()
	{
		Debug.Log("GameState: leaving " + GetType().Name);
	}
}

/// <summary>
/// Holds the current game state; the game starts in GS_Startup.
/// </summary>
public class GameStateManager : MonoSingleton<GameStateManager>
{
	public GameState CurState { get; private set; }

	void Start()
	{
		if (CurState == null)
		{
			ChangeToState(typeof(GS_Startup));
		}
	}

	public void ChangeToState(Type stateType)
	{
		ChangeToState(stateType, null);
	}

	public void ChangeToState(Type stateType, object[] args)
	{
		if (CurState != null)
		{
			CurState.OnLeave();
		}
		CurState = (GameState)Activator.CreateInstance(stateType);
		CurState.OnEnter(args);
	}
}

/// <summary>Start-up: the login screen.</summary>
public class GS_Startup : GameState
{
	public override void OnEnter(object[] args)
	{
		base.OnEnter(args);
		Singleton<MenuLogin>.ins.Show();
	}
}

/// <summary>The lobby, with the messages queued during the sign-in.</summary>
public class GS_Lobby : GameState
{
	public override void OnEnter(object[] args)
	{
		base.OnEnter(args);
		Singleton<MenuLobby>.ins.Show();
	}

	public override void OnLeave()
	{
		base.OnLeave();
		Singleton<MenuLobby>.ins.Hide();
	}
}

/// <summary>The first tutorial, then the lobby once the server has been told it was played.</summary>
public class GS_Tutorial : GameState
{
	public const int FIRST_TUTORIAL_ID = 1;

	public override void OnEnter(object[] args)
	{
		base.OnEnter(args);
		Singleton<TutorialManager>.ins.StartInMission(FIRST_TUTORIAL_ID, () =>
		{
			// Played through: the lowest tutorial flag is set, and the server keeps it.
			ProfileInfo profile = Singleton<PlayerInfoManager>.ins.LocalPlayer.profile;
			profile.tutorialFlag |= 1;
			MonoSingleton<WWWConnect>.ins.Request("area.playerHandler.setGuideFlag", new JsonObject { { "guideFlag", profile.guideFlag } },
				E_SignalType.OnSetGuideFlag, reply => MonoSingleton<GameStateManager>.ins.ChangeToState(typeof(GS_Lobby)));
		});
	}
}

/// <summary>
/// Exploration of a level's stage. Args: level, stage, (unused), the state to return to, the action
/// to call when it is left, (unused), the scene type.
/// </summary>
public class GS_Explore : GameState
{
	private Type m_returnState;
	private Action m_onLeave;

	public int Level { get; private set; }
	public int Stage { get; private set; }

	public override void OnEnter(object[] args)
	{
		base.OnEnter(args);
		Level = (int)args[0];
		Stage = (int)args[1];
		m_returnState = (Type)args[3];
		m_onLeave = (Action)args[4];
		Debug.Log("GS_Explore: level " + Level + ", stage " + Stage + " (" + args[6] + ")");
		Singleton<MenuMission>.ins.Hide();   // the exploration scene leaves the mission menu
	}

	/// <summary>The player leaves the exploration: back to the state it came from, then the action.</summary>
	public void Leave()
	{
		MonoSingleton<GameStateManager>.ins.ChangeToState(m_returnState);
		m_onLeave();
	}
}
