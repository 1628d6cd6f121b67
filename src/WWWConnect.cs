using System;
using System.Collections;
using System.Text;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The connection to the game server: each request is an HTTP POST of a JSON object to the route,
/// answered by a JSON object.
/// </summary>
public class WWWConnect : MonoSingleton<WWWConnect>
{
	public const float TIMEOUT_SECONDS = 20.0f;

	private string m_serverURL;

	public E_ConnectionState State { get; private set; }

	/// <summary>The offline mode: no game server is used.</summary>
	public void EnterLocalMode()
	{
		State = E_ConnectionState.Local;
		Debug.Log("WWWConnect: local mode");
	}

	/// <summary>
	/// Signs in at the server with the given credentials; done gets the reply, or null when the
	/// server can't be reached. The connection stays open only when the server accepts the sign-in.
	/// </summary>
	public void Connect(string serverURL, JsonObject credentials, Action<JsonObject> done)
	{
		m_serverURL = serverURL;
		State = E_ConnectionState.Connecting;
		StartCoroutine(Post("connector.entryHandler.login", credentials, reply =>
		{
			State = reply != null && !reply.IsError() ? E_ConnectionState.Connected : E_ConnectionState.Disconnected;
			done(reply);
		}));
	}

	public void Request(string route, JsonObject data, E_SignalType signal, Action<JsonObject> done)
	{
		Debug.Log("WWWConnect.Request " + route + " (" + signal + ")");
		StartCoroutine(Post(route, data, done));
	}

	public void Disconnect()
	{
		State = E_ConnectionState.Disconnected;
	}

	private IEnumerator Post(string route, JsonObject data, Action<JsonObject> done)
	{
		WWW www = new WWW(m_serverURL + route, Encoding.UTF8.GetBytes(data.ToString()));
		float deadline = Time.time + TIMEOUT_SECONDS;
		while (!www.isDone && Time.time < deadline)
		{
			yield return null;
		}
		JsonObject reply = null;
		if (www.isDone && www.error == null)
		{
			reply = SimpleJson.SimpleJson.DeserializeObject(www.text) as JsonObject;
		}
		else
		{
			Debug.LogWarning("WWWConnect: " + route + " failed: " + (www.isDone ? www.error : "timed out"));
		}
		done(reply);
	}
}
