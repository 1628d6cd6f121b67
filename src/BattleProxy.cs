/*
 * Builds the BattleLog for a PVE battle from the configured battle's NPCs and the player's
 * formation, plays its music, and keeps the log with the caller's callback until EndBattle hands
 * it back. Only one battle is held at a time: starting another replaces the stored log and
 * callback.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Starts a battle: builds its BattleLog and hands it on when the battle ends. The fight's rules and
/// scene are not part of this code; the battle scene ends it through EndBattle.
/// </summary>
public static class BattleProxy
{
	private static Action<BattleLog> s_onEnd;

	public static BattleLog CurrentBattle { get; private set; }

	public static void StartPVEBattle(int battleId, Action<BattleLog> done, E_BattleAssistType assistType, int buddy, object extra)
	{
		PVEBattleConfigure conf = StaticConfigure.ins.pveBattles.Find(x => x.id == battleId);
		BattleLog log = new BattleLog();
		log.m_init = new BattleInitInfo();
		log.m_init.m_team1Init = new BattleInitTeam();
		log.m_init.m_team2Init = new BattleInitTeam();
		// The seed is the battle id, so a given battle always starts from the same seed.
		log.m_init.m_randomSeed = battleId;

		List<BattleUnit> foes = new List<BattleUnit>();
		int[] npcs = { conf.battleNPC1, conf.battleNPC2, conf.battleNPC3, conf.battleNPC4, conf.battleNPC5 };
		for (int i = 0; i < npcs.Length; ++i)
		{
			NPCConfigure npc = StaticConfigure.ins.battlenpcs.Find(x => x.id == npcs[i]);
			if (npc != null)
			{
				// Foes keep their table slot and are passed 5+i, 1 and i+1. With battleNPC2
				// unknown, battleNPC3 is still passed 7 and 3. The first slot is Leader when the
				// battle has a boss.
				foes.Add(npc.GetBattleUnit(5 + i, 1, i + 1, i == 0 && conf.boss != 0 ? E_BattleUnitType.Leader : E_BattleUnitType.None));
			}
		}
		log.m_init.m_team2Init.SetFighters(foes);

		PlayerInfo player = PlayerInfoManager.ins.LocalPlayer;
		List<BattleUnit> team = new List<BattleUnit>();
		for (int slot = 0; slot < 4 && slot < player.profile.formation.Length; ++slot)
		{
			long maidID = player.profile.formation[slot];
			MaidInfo maid = player.maidList.Find(x => x.id == maidID);
			if (maidID != 0 && maid != null)
			{
				// Only the first four formation slots are read, and empty ids (0) or maids the
				// player doesn't own are skipped. The guid is the slot, the player id is 0 and the
				// position is slot+1.
				team.Add(maid.GetBattleUnit(slot, 0, slot + 1, maidID == player.profile.captain ? E_BattleUnitType.Leader : E_BattleUnitType.None));
			}
		}
		NPCConfigure buddyConf = StaticConfigure.ins.battlenpcs.Find(x => x.id == buddy);
		if (assistType == E_BattleAssistType.NPC && buddyConf != null)
		{
			team.Add(buddyConf.GetBattleUnit(4, 0, 5, E_BattleUnitType.Assist));
		}
		log.m_init.m_team1Init.SetFighters(team);

		log.m_BGPath = conf.BGPath;
		log.m_BGM = conf.BGM;
		MonoSingleton<AudioManager>.ins.PlayBGM(log.m_BGM);
		Debug.Log("BattleProxy: battle " + battleId + " on " + log.m_BGPath + ", " + team.Count + " vs " + foes.Count);

		CurrentBattle = log;
		s_onEnd = done;
	}

	/// <summary>The battle scene's end: the log goes to whoever started the battle.</summary>
	public static void EndBattle()
	{
		Action<BattleLog> done = s_onEnd;
		BattleLog log = CurrentBattle;
		// These are cleared before the callback runs, so a callback that starts the next battle
		// keeps that battle's new state.
		s_onEnd = null;
		CurrentBattle = null;
		done(log);
	}
}
