using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// The signed-in player: profile, maids and items, as the sign-in reply carries them.
/// </summary>
public class PlayerInfo
{
	public ProfileInfo profile = new ProfileInfo();
	public List<MaidInfo> maidList = new List<MaidInfo>();
	public Dictionary<int, int> items = new Dictionary<int, int>();

	public int GetItemCount(int id)
	{
		int count;
		return items.TryGetValue(id, out count) ? count : 0;
	}

	/// <summary>The player part of the sign-in reply: profile, maids, items.</summary>
	public static PlayerInfo FromJson(JsonObject player)
	{
		PlayerInfo info = new PlayerInfo();
		info.profile = player["profile"].ToString().FromJSonString<ProfileInfo>();
		info.maidList.AddRange(player["maids"].ToString().FromJSonString<MaidInfo[]>());
		foreach (RespItemChange item in player["items"].ToString().FromJSonString<RespItemChange[]>())
		{
			info.items[item.configid] = item.amount;
		}
		return info;
	}

	/// <summary>The local player of the offline mode: a new player at the start of the story.</summary>
	public static PlayerInfo GetDefaultPlayerInfo()
	{
		PlayerInfo info = new PlayerInfo();
		info.profile.name = "Local";
		info.profile.lv = 1;
		return info;
	}
}

public class PlayerInfoManager : Singleton<PlayerInfoManager>
{
	public PlayerInfo LocalPlayer;

	public BranchEngine BranchEngine = new BranchEngine();

	private CMissionEngine m_missionEngine;

	/// <summary>The one mission engine, made on first use (after the connection mode is set).</summary>
	public CMissionEngine MissionEngine
	{
		get
		{
			if (m_missionEngine == null)
			{
				m_missionEngine = new CMissionEngine();
			}
			return m_missionEngine;
		}
	}
}
