
/// <summary>
/// Plays a tutorial step from TutorialLib; the callback runs once the player has tapped through it.
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
	private CMissionEngine.FinishEntityDelegate m_onDone;

	public TutorialCommand Current { get; private set; }

	public void StartInMission(int id, CMissionEngine.FinishEntityDelegate callback)
	{
		Play(id, callback);
	}

	/// <summary>The same step played again from the mission recall.</summary>
	public void RecallInMission(int id, CMissionEngine.FinishEntityDelegate callback)
	{
		Play(id, callback);
	}

	/// <summary>The player's tap on the tutorial.</summary>
	public void OnTap()
	{
		CMissionEngine.FinishEntityDelegate done = m_onDone;
		Current = null;
		m_onDone = null;
		if (done != null)
		{
			done();
		}
	}

	private void Play(int id, CMissionEngine.FinishEntityDelegate callback)
	{
		Current = MonoSingleton<TutorialLib>.ins.Find(id.ToString());
		m_onDone = callback;
		if (Current == null)
		{
			Debug.LogWarning("TutorialManager: no tutorial step " + id);
			OnTap();
			return;
		}
		Debug.Log("Tutorial " + id + ": " + StringExtension.ToLoc(Current.m_data.m_text));
	}
}
