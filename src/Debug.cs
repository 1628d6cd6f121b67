/// <summary>
/// The game's log, reachable without importing UnityEngine; every call goes to the engine's log.
/// </summary>
public static class Debug
{
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	/// <summary>
	/// An assertion: the message is logged only when the condition does not hold.
	/// </summary>
	public static void Log(bool condition, object message)
	{
		if (!condition)
		{
			UnityEngine.Debug.Log(message);
		}
	}

	public static void LogWarning(object message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
