/*
 * Holds ranked-PvP opponent data and the player's cached opponent list. PVPEntity is a serialized
 * snapshot of one opponent. It turns its up to four maid slots, plus an optional NPC helper, into
 * battle units; these are built on first use and then cached. PVPInfo stores the last fetched
 * opponent list with its fetch time and either a chip ID or an entity type. IsValid reports
 * whether that list can still be used, and GetRandomPVPEntity draws opponents from it. GuardInfo
 * holds an NPC ID with its counters and looks up that ID in two static configuration tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;

/// <summary>
/// Ranked opponent snapshot. nLv takes tag 24, after sName's 23, as the maid slots begin at 2.
/// </summary>
[ProtoContract]
[JSonSerializable]
public class PVPEntity
{
	[ProtoMember(1), JSonMember]	public long   nDBID = 0;
	[ProtoMember(24), JSonMember]	public int    nLv = 0;

	[ProtoMember(2), JSonMember]	public int    nMaidID0 = 0;
	[ProtoMember(3), JSonMember]	public int    nMaidLv0 = 0;
	[ProtoMember(4), JSonMember]	public int    nMaidForm0 = 0;
	[ProtoMember(5), JSonMember]	public int    nMaidSCCount0 = 0;

	[ProtoMember(6), JSonMember]	public int    nMaidID1 = 0;
	[ProtoMember(7), JSonMember]	public int    nMaidLv1 = 0;
	[ProtoMember(8), JSonMember]	public int    nMaidForm1 = 0;
	[ProtoMember(9), JSonMember]	public int    nMaidSCCount1 = 0;

	[ProtoMember(10), JSonMember]	public int    nMaidID2 = 0;
	[ProtoMember(11), JSonMember]	public int    nMaidLv2 = 0;
	[ProtoMember(12), JSonMember]	public int    nMaidForm2 = 0;
	[ProtoMember(13), JSonMember]	public int    nMaidSCCount2 = 0;

	[ProtoMember(14), JSonMember]	public int    nMaidID3 = 0;
	[ProtoMember(15), JSonMember]	public int    nMaidLv3 = 0;
	[ProtoMember(16), JSonMember]	public int    nMaidForm3 = 0;
	[ProtoMember(17), JSonMember]	public int    nMaidSCCount3 = 0;

	[ProtoMember(18), JSonMember]	public int    nMaidNPC = 0;
	[ProtoMember(19), JSonMember]	public int    nMaidNPC_succeed = 0;
	[ProtoMember(20), JSonMember]	public int    nMaidNPC_failed = 0;
	[ProtoMember(21), JSonMember]	public int    nMaidNPC_times = 0;

	[ProtoMember(22), JSonMember]	public int    nChipID = 0;

	[ProtoMember(23), JSonMember]	public string sName;

	/// <summary>
	/// Filled on the first read of CachedBattleUnits and never rebuilt, so changes to the slot
	/// fields after that read do not show up in the cached list.
	/// </summary>
	private List<BattleUnit> m_cachedBattleUnits;

	public List<BattleUnit> CachedBattleUnits	{
													get {
															if (m_cachedBattleUnits == null)
															{
																m_cachedBattleUnits = GetBattleUnits();
															}
															return m_cachedBattleUnits;
														}
												}

	/// <summary>
	/// Units come out in slot order, with slot 0 as Leader and the NPC last. A slot whose ID is
	/// zero is skipped, but the other slots keep fixed positions: if slot 1 is empty, slot 2 still
	/// gets position 3.
	/// </summary>
	private List<BattleUnit> GetBattleUnits()
	{
		List<BattleUnit> ret = new List<BattleUnit>();

		if (nMaidID0 != 0)
		{
			ret.Add(GetBattleUnit(5, nMaidID0, nMaidLv0, 1L, 1, nMaidForm0, nMaidSCCount0, E_BattleUnitType.Leader));
		}
		if (nMaidID1 != 0)
		{
			ret.Add(GetBattleUnit(6, nMaidID1, nMaidLv1, 1L, 2, nMaidForm1, nMaidSCCount1, E_BattleUnitType.None));
		}
		if (nMaidID2 != 0)
		{
			ret.Add(GetBattleUnit(7, nMaidID2, nMaidLv2, 1L, 3, nMaidForm2, nMaidSCCount2, E_BattleUnitType.None));
		}
		if (nMaidID3 != 0)
		{
			ret.Add(GetBattleUnit(8, nMaidID3, nMaidLv3, 1L, 4, nMaidForm3, nMaidSCCount3, E_BattleUnitType.None));
		}
		// The NPC helper is added only when it has an ID and nMaidNPC_times is above zero, the
		// same rule GuardInfo.IsValid applies.
		if (nMaidNPC != 0 && nMaidNPC_times > 0)
		{
			NPCConfigure npcConf = StaticConfigure.ins.battlenpcs.Find(x => x.id == nMaidNPC);
			// An NPC ID with no matching configuration entry is left out without an error.
			if (npcConf != null)
			{
				ret.Add(npcConf.GetBattleUnit(9L, 1L, 5, E_BattleUnitType.NPC | E_BattleUnitType.Assist));
			}
		}

		return ret;
	}

	/// <summary>
	/// The same id is used as the MaidInfo id and as the battle unit id.
	/// </summary>
	private static BattleUnit GetBattleUnit(int id, int maidid, int maidlv, long playerid, int pos, int form, int SCCount, E_BattleUnitType attr)
	{
		MaidInfo maid = MaidInfo.Create(id, maidid, maidlv, form, SCCount);
		return maid.GetBattleUnit(id, playerid, pos, attr);
	}

	public PVPEntity()
	{
	}
}

/// <summary>
/// PVPInfo holds one fetched list and tags it with either a chip ID (the OldPVP kind) or another
/// entity type; m_lastUsedPVPID is kept across refetches.
/// </summary>
public class PVPInfo
{
	public List<PVPEntity> m_pvpEntityList = new List<PVPEntity>();
	public long				m_lastUsedPVPID;
	public bool				m_isBattleStarted;
	public DateTime			m_getPVPDate = ServerTime.CPP_TIME_0;
	public int				m_chipID;
	public E_PVPEntityType	m_entityType;

	/// <summary>
	/// Fetches with a chip ID are always tagged OldPVP. Each call clears the started flag and
	/// restamps the fetch time, but m_lastUsedPVPID is not cleared, so the previous pick is still
	/// excluded from the new list.
	/// </summary>
	public void SetPVPInfo(int chipID, PVPEntity[] pvpEntities)
	{
		m_chipID = chipID;
		m_isBattleStarted = false;
		m_getPVPDate = ServerTime.Now;
		m_pvpEntityList.Clear();
		m_pvpEntityList.AddRange(pvpEntities);
		m_entityType = E_PVPEntityType.OldPVP;
	}

	/// <summary>
	/// Sets the chip ID to 0, so IsValid(int) only matches a call that also passes 0, and then only
	/// if the entity type is OldPVP.
	/// </summary>
	public void SetPVPInfo(E_PVPEntityType entityType, PVPEntity[] pvpEntities)
	{
		m_chipID = 0;
		m_isBattleStarted = false;
		m_getPVPDate = ServerTime.Now;
		m_pvpEntityList.Clear();
		m_pvpEntityList.AddRange(pvpEntities);
		m_entityType = entityType;
	}

	/// <summary>
	/// Every condition must hold. For example, with a configured valid time of 300, a list fetched
	/// 301 seconds ago is stale, and starting a battle makes the list unusable until the next
	/// SetPVPInfo.
	/// </summary>
	public bool IsValid(int chipID)
	{
		return  chipID == m_chipID
				&& m_entityType == E_PVPEntityType.OldPVP
				&& m_pvpEntityList.Count > 0
				&& !m_isBattleStarted
				&& (ServerTime.Now - m_getPVPDate).TotalSeconds < StaticConfigure.ins.playerAttr.pvpEntityValidTime
				;
	}

	/// <summary>
	/// Same freshness checks as IsValid(int), but matched on entity type instead of chip ID.
	/// </summary>
	public bool IsValid(E_PVPEntityType entityType)
	{
		return  m_entityType == entityType
				&& m_pvpEntityList.Count > 0
				&& !m_isBattleStarted
				&& (ServerTime.Now - m_getPVPDate).TotalSeconds < StaticConfigure.ins.playerAttr.pvpEntityValidTime
				;
	}

	public PVPEntity GetRandomPVPEntity()
	{
		// Returns null on an empty list, so callers must check the result.
		if (m_pvpEntityList.Count < 1)
		{
			return null;
		}
		if (m_pvpEntityList.Count == 1)
		{
			m_lastUsedPVPID = m_pvpEntityList[0].nDBID;
			return m_pvpEntityList[0];
		}
		else
		{
			// With two or more opponents, the last one picked is excluded so the same opponent is
			// not drawn twice in a row. If every entry shares that ID, all of them stay in the draw.
			List<PVPEntity> list = m_pvpEntityList.FindAll(x=>x.nDBID != m_lastUsedPVPID);
			if (list.Count == 0)
			{
				list = m_pvpEntityList;
			}
			// One generator is shared by all PVPInfo instances. It is created on first use and
			// seeded from the millisecond part of the local clock.
			if (s_rand == null)
			{
				s_rand = new System.Random(System.DateTime.Now.Millisecond);
			}
			PVPEntity pvpEntity = list[s_rand.Next(list.Count)];
			m_lastUsedPVPID = pvpEntity.nDBID;
			return pvpEntity;
		}
	}

	private static System.Random s_rand;
}

public class GuardInfo
{
	public int m_npcID;
	public int m_succeedTimes;
	public int m_failTimes;
	public int m_times;

	/// <summary>
	/// Valid only with a nonzero NPC ID and at least one remaining time.
	/// </summary>
	public bool IsValid { get { return m_npcID != 0 && m_times > 0; } }

	/// <summary>
	/// Both lookups run again on every read and both match on m_npcID, but against different
	/// configuration tables.
	/// </summary>
	public NPCConfigure NPCConf
	{
		get { return StaticConfigure.ins.battlenpcs.Find(x => x.id == m_npcID); }
	}

	public PVPTempleConfigure PVPTempleConf
	{
		get { return StaticConfigure.ins.pvpTemples.Find(x => x.id == m_npcID); }
	}

	public void SetValue(int npcID, int succeedTimes, int failTimes, int times)
	{
		m_npcID = npcID;
		m_succeedTimes = succeedTimes;
		m_failTimes = failTimes;
		m_times = times;
	}
}
