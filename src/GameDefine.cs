using System.Collections;
using UnityEngine;
using SimpleJson;

/// <summary>
/// Build settings, read from the settings resource GameDefine (a JSON object).
/// </summary>
public class GameDefine
{
	/// <summary>Sign in through the sign-in service instead of name and password.</summary>
	public bool MOBAGE;

	public bool SHOW_CHEAT;

	/// <summary>Roots of the bundle (file) server, tried in turn; the sign-in service may replace the first.</summary>
	public string[] BUNDLE_SERVER_PATH_ROOT_LIST;

	/// <summary>The game server for the name and password sign-in.</summary>
	public string GAME_SERVER_URL;

	private GameDefine()
	{
		TextAsset settings = Resources.Load("GameDefine") as TextAsset;
		JsonObject json = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(settings.text);
		MOBAGE = (bool)json["MOBAGE"];
		SHOW_CHEAT = (bool)json["SHOW_CHEAT"];
		BUNDLE_SERVER_PATH_ROOT_LIST = ((JsonArray)json["BUNDLE_SERVER_PATH_ROOT_LIST"]).ConvertAll(x => (string)x).ToArray();
		GAME_SERVER_URL = (string)json["GAME_SERVER_URL"];
	}
}

/// <summary>
/// Where bundle files are fetched from and kept.
/// </summary>
public static class CKResMgr
{
	private static int s_bundleServerIndex;

	public static string BUNDLE_SERVER_PATH_ROOT
	{
		get
		{
			string[] roots = Singleton<GameDefine>.ins.BUNDLE_SERVER_PATH_ROOT_LIST;
			return roots[s_bundleServerIndex % roots.Length];
		}
	}

	public static string BUNDLE_LOCAL_PATH_ROOT
	{
		get { return Application.persistentDataPath + "/Bundle/"; }
	}

	/// <summary>Moves on to the next bundle server root.</summary>
	public static void ChangeBundleServer()
	{
		s_bundleServerIndex = (s_bundleServerIndex + 1) % Singleton<GameDefine>.ins.BUNDLE_SERVER_PATH_ROOT_LIST.Length;
		Debug.LogWarning("Bundle server changed to " + BUNDLE_SERVER_PATH_ROOT);
	}
}

/// <summary>
/// A download that a coroutine yields: it ends when its WWW is done or the time-out has passed.
/// </summary>
public class CKWWW : IEnumerator
{
	private readonly float m_deadline;

	public WWW WWWData { get; private set; }

	public CKWWW(string url, float timeoutSeconds)
	{
		WWWData = new WWW(url);
		m_deadline = Time.time + timeoutSeconds;
	}

	public object Current
	{
		get { return null; }
	}

	public bool MoveNext()
	{
		if (WWWData.isDone)
		{
			return false;
		}
		if (Time.time > m_deadline)
		{
			Debug.LogWarning("CKWWW timed out");
			return false;
		}
		return true;
	}

	public void Reset()
	{
		throw new System.NotSupportedException();
	}
}
