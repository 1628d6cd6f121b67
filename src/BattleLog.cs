/*
 * Holds the records of a turn-based battle, and each one can be serialized both with ProtoBuf (by
 * member number) and with CodeTitans JSON. BattleInitInfo keeps both teams' setup as
 * BattleInitTeam objects, each a list of compact BattleInitFighter records. AllUnits turns those
 * records into runtime BattleUnit objects with player IDs 0 and 1, and it caches them at both
 * levels. SetFighters goes the other way, from units back to records, and drops the team cache.
 * BattleLog bundles the setup, the per-round actions and the BattleResult. BattleRandom is a
 * seeded generator whose output depends only on the seed and on how many values have been drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CodeTitans.JSon;

/// <summary>
/// 以回合为单位保存的战斗记录
/// </summary>
[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleRound
{
    public BattleRound()
    {

    }

    /// <summary>
    /// 第几回合
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_roundCount = 0;

    /// <summary>
    /// 该回合中所有动作（使用攻击技能、跳过、使用道具等）
    /// </summary>
    [ProtoBuf.ProtoMember(2)]
    public List<BattleAction> m_actionList = new List<BattleAction>();

    /// <summary>
    /// JSON reads and writes the actions through this array view, while ProtoBuf uses m_actionList
    /// (member 2) directly. The getter returns a new array on every read. The setter replaces the
    /// list's contents in place, and assigning null throws because List.AddRange rejects null.
    /// </summary>
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleAction[] m_teamActions
    {
        get
        {
            return m_actionList.ToArray();
        }
        set
        {
            m_actionList.Clear();
            m_actionList.AddRange(value);
        }
    }


    /// <summary>
    /// These members are optional (IsRequired = false and SuppressThrowWhenMissing), so a payload
    /// without them still deserializes and the fields keep their defaults: null arrays here, 0 for
    /// m_consumedRands.
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_curTeam1HPs;

    [ProtoBuf.ProtoMember(4, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_curTeam2HPs;

    [ProtoBuf.ProtoMember(5, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_consumedRands;
};

/// <summary>
/// 用于创建BattleUnit的信息
/// </summary>
[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleInitFighter
{
    public BattleInitFighter()
    {

    }

    //这位女仆的model id
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_maidID;

    [ProtoBuf.ProtoMember(2)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_maidLV;
    [ProtoBuf.ProtoMember(3)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_maidExp;
    [ProtoBuf.ProtoMember(4)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_form;

    [ProtoBuf.ProtoMember(5)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_baseHP;
    [ProtoBuf.ProtoMember(6)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_baseDefence;
    [ProtoBuf.ProtoMember(7)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_baseAttack;
    [ProtoBuf.ProtoMember(8)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_pos;

    //女仆属性type
    [ProtoBuf.ProtoMember(9, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_type;

    //相邻女仆个数（协同用）
    [ProtoBuf.ProtoMember(10, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_SGCount;

    /// <summary>
    /// 将BattleInitFighter转换成给其球棒方可使用的BattleUnit
    /// </summary>
    public BattleUnit GetBattleUnit(long playerID, long ownerID)
    {
        // Builds a fresh runtime unit on each call, so nothing is shared between calls. Current
        // and maximum health both start from m_baseHP, and the configuration is looked up at once
        // rather than left to the lazy Conf getter.
        BattleUnit unit = new BattleUnit();

        // m_pos packs team and slot together and doubles as the unit's guid, so guids are unique
        // only while no two fighters share an m_pos.
        unit.m_guid = m_pos;
        unit.m_playerID = playerID;
        unit.m_ownerID = ownerID;
        unit.m_cardID = m_maidID;

        unit.m_level = m_maidLV;
        unit.m_exp = m_maidExp;
        unit.m_attribute = m_type;
        unit.m_maxHealth = m_baseHP;
        unit.m_health = m_baseHP;
        unit.m_attack = m_baseAttack;
        unit.m_defence = m_baseDefence;
        // The slot is 1-based within a team of five. For example, m_pos 7 gives 7 % 5 + 1 = 3, and
        // m_pos 0 gives slot 1.
        unit.m_position = m_pos % 5 + 1;
        unit.m_form = m_form;
        unit.m_SGCount = m_SGCount;


        // The NPC flag is read from m_type, which was copied into m_attribute just above, so that
        // copy has to come before this test.
        if (!unit.HasAttribute(E_BattleUnitType.NPC))
        {
            MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == unit.m_cardID);

            if (conf != null)
            {
                // Player maids feed their own level, base stats, form and m_SGCount into the
                // configuration. If no maid with this card ID exists, Conf stays unset and the
                // BattleUnit.Conf getter will try the lookup again on later reads.
                unit.Conf = conf.GetConfInfo(unit.m_level, m_baseHP,m_baseAttack,m_baseDefence, unit.m_form,m_SGCount);
            }           
        }
        else
        {
            // NPCType comes from m_npcType, which this method never sets, so the branch depends on
            // that field's default value.
            if (unit.NPCType == E_NPCType.SocialBoss)
            {
                AssistBossConfigure conf = StaticConfigure.ins.assistBossConfigure.Find(x => x.id == unit.m_cardID);
                if (conf != null)
                {
                    unit.Conf = conf.GetConfInfo(unit.m_level);
                }
            }
            else
            {
                NPCConfigure conf = StaticConfigure.ins.battlenpcs.Find(x => x.id == unit.m_cardID);
                if (conf != null)
                {
                    unit.Conf = conf.GetConfInfo();
                }
            }
        }

        return unit;
    }

    public static BattleInitFighter FromBattleUnit(BattleUnit unit)
    {
        // Packs the unit back into a record. m_pos is the inverse of the slot formula in
        // GetBattleUnit: player 1 in slot 3 gives 1 * 5 + 3 - 1 = 7. m_baseHP takes the unit's
        // current health, not its maximum, and the long player ID is cast to int.
        BattleInitFighter init = new BattleInitFighter
        {
            m_maidID = unit.m_cardID,
            m_maidLV = unit.m_level,
            m_maidExp = unit.m_exp,
            m_baseHP = unit.m_health,
            m_baseDefence = unit.m_defence,
            m_baseAttack = unit.m_attack,
            m_pos = (int)unit.m_playerID * 5 + unit.m_position - 1,
			m_form = unit.m_form,
			m_type = unit.m_attribute
        };
        return init;
    }
};

/// <summary>
/// 组合技成员
/// </summary>
[ProtoBuf.ProtoContract]
[CodeTitans.JSon.JSonSerializable]
public class BattleInitComboMaid
{
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_maidID;
    [ProtoBuf.ProtoMember(2)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_form;
};

/// <summary>
/// 用于创建BattleTeam的信息
/// </summary>
[ProtoBuf.ProtoContract]
[CodeTitans.JSon.JSonSerializable]
public class BattleInitTeam
{
	public BattleInitTeam()
	{
		
	}

    /// <summary>
    /// 出战的女仆
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleInitFighter[] m_fighters;

    /// <summary>
    /// 跳过回合，或者使用道具等行为
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleAction[] m_actions;

    /// <summary>
    /// 主动组合技id
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_activeCombo;

    /// <summary>
    /// 被动组合技id
    /// </summary>
    [ProtoBuf.ProtoMember(4, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_passiveCombo;

    /// <summary>
    /// 我方队长技能
    /// </summary>
    [ProtoBuf.ProtoMember(5, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_captainSkill;

    /// <summary>
    /// 我方队长位置
    /// </summary>
    [ProtoBuf.ProtoMember(6, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_captainPos;

    /// <summary>
    /// 栗鼠道具
    /// </summary>
    [ProtoBuf.ProtoMember(7, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_battleItem;
    [ProtoBuf.ProtoMember(8, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_itemAmount;

    /// <summary>
    ///  助战女仆个数
    /// </summary>
    [ProtoBuf.ProtoMember(9, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_friendNum;

    /// <summary>
    ///  组合技数据
    /// </summary>
     [ProtoBuf.ProtoMember(10, IsRequired = false)]
     [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
     public BattleInitComboMaid[] m_comboMaid;

	/// <summary>
	///  战斗中的加（减）攻击比率 （单位：百分之一）
	/// </summary>
	[ProtoBuf.ProtoMember(11, IsRequired = false)]
	[CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_additionAttackRatio = 1000;

	/// <summary>
	///  战斗中的加（减）防御比率 （单位：百分之一）
	/// </summary>
	[ProtoBuf.ProtoMember(12, IsRequired = false)]
	[CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_additionDefenceRatio = 1000;

    
    /// <summary>
    /// 玩家女仆对应的战斗单位
    /// </summary>
    private List<BattleUnit> m_battleUnits;
    /// <summary>
    /// Builds the units on the first call and then returns the same cached list, so the playerID
    /// given on later calls is ignored until SetFighters clears the cache. The given ID is used as
    /// both player and owner. m_fighters must be non-null before the first call.
    /// </summary>
    public List<BattleUnit> GetBattleUnits(int playerID)
    {
        if (m_battleUnits == null)
        {
            m_battleUnits = new List<BattleUnit>();
            for (int i = 0; i < m_fighters.Length; ++i)
            {
                m_battleUnits.Add(m_fighters[i].GetBattleUnit(playerID,playerID));
            }
        }

        return m_battleUnits;
    }

    /// <summary>
    /// Replaces the fighter records with ones built from the given units and recomputes the
    /// captain. The next GetBattleUnits call rebuilds units from the new records.
    /// </summary>
    public void SetFighters(List<BattleUnit> unitList)
    {
        // Drops the cached units so GetBattleUnits cannot return units that match the old
        // m_fighters.
        m_battleUnits = null;

        // Sorting works on a copy, so the caller's list keeps its order.
        List<BattleUnit> newUnitList = new List<BattleUnit>();
        newUnitList.AddRange(unitList);
        // Orders by slot ascending. Subtracting is safe here because slot numbers are small.
        newUnitList.Sort(delegate(BattleUnit x, BattleUnit y)
        {
            return x.m_position - y.m_position;
        });
        
        m_fighters = new BattleInitFighter[newUnitList.Count];

        for (int i=0;i<newUnitList.Count;++i)
        {
            m_fighters[i] = BattleInitFighter.FromBattleUnit(newUnitList[i]);
        }

        // Only the first unit that has the Leader flag and lacks the NPC flag counts. An NPC
        // leader never sets a captain skill.
        BattleUnit curLeader = newUnitList.Find(x =>
        {
            return x.HasAttribute(E_BattleUnitType.Leader) && !x.HasAttribute(E_BattleUnitType.NPC);
        });
        MaidConfigure mConf = curLeader != null ? StaticConfigure.ins.maids.Find(x =>
        {
            return x.id == curLeader.m_cardID;
        }) : null;
        if (curLeader != null && mConf != null)
        {
            m_captainSkill = mConf.leaderSkillID;
            // Stores the slot 0-based: a leader in slot 3 gives m_captainPos 2.
            m_captainPos = curLeader.m_position - 1;
        }
        else
        {
            // With no qualifying leader, or no maid configuration for the leader, both values fall
            // back to 0.
            m_captainSkill = 0;
            m_captainPos = 0;
        }

    }
};

/// <summary>
/// 回合制战斗log（由于进行单机战斗）
/// </summary>
/// 
[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleInitInfo
{
	public BattleInitInfo()
	{
		
	}

    /// <summary>
    /// 我方
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleInitTeam m_team1Init;

    /// <summary>
    /// 怪兽
    /// </summary>
    [ProtoBuf.ProtoMember(2)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleInitTeam m_team2Init;
    [ProtoBuf.ProtoMember(3)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_randomSeed;
    [ProtoBuf.ProtoMember(4, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_playerLv;
    [ProtoBuf.ProtoMember(5, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_playerExp;


    [ProtoBuf.ProtoMember(6, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_curTeam1HPs;

    [ProtoBuf.ProtoMember(7, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_curTeam2HPs;

    private List<BattleUnit> m_allUnits;
    /// <summary>
    /// Built once from team 1 as player 0 followed by team 2 as player 1, then cached. Both team
    /// inits must be non-null on first access.
    /// </summary>
    public List<BattleUnit> AllUnits
    {
        get
        {
            if (m_allUnits == null)
            {
                m_allUnits = new List<BattleUnit>();

                m_allUnits.AddRange(m_team1Init.GetBattleUnits(0));
                m_allUnits.AddRange(m_team2Init.GetBattleUnits(1));
            }
            return m_allUnits;
        }
    }

    /// <summary>
    /// Filters the cached list on every read, so each access returns a new list. Adding to it does
    /// not change AllUnits.
    /// </summary>
    public List<BattleUnit> Team1Units
    {
        get
        {
            return AllUnits.FindAll(x => x.m_playerID == 0);
        }
    }
    public List<BattleUnit> Team2Units
    {
        get
        {
            return AllUnits.FindAll(x => x.m_playerID == 1);
        }
    }

    /// <summary>
    /// Clears only this object's cache. The BattleUnit objects already cached inside each
    /// BattleInitTeam are reused on the next AllUnits read unless SetFighters has run on that team.
    /// </summary>
    public void Init()
    {
        m_allUnits = null;
    }
};


/// <summary>
/// 回合制战斗结果，用于给客户端丰富参考
/// </summary>
[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleResult
{
    [ProtoBuf.ProtoMember(1, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_winner;

    [ProtoBuf.ProtoMember(2, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_experience;

    [ProtoBuf.ProtoMember(3, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_money;

    [ProtoBuf.ProtoMember(4, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_soulFragment;

    /// <summary>
    /// 获得的道具id
    /// </summary>
    [ProtoBuf.ProtoMember(5, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_getItems;
    /// <summary>
    /// 获得的女仆id
    /// </summary>
    [ProtoBuf.ProtoMember(6, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_getMaids = new int[0];

    [ProtoBuf.ProtoMember(7, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int[] m_combineMaid;

    [ProtoBuf.ProtoMember(8, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_restoreAP;
    [ProtoBuf.ProtoMember(9, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_restoreBP;

	/// <summary>
	/// 本关卡俘虏的女仆id
	/// </summary>
    public int[] m_catchedMaids = new int[0];

	[ProtoBuf.ProtoMember(10, IsRequired = false)]
	[CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
	public int m_pvpScore;

	[ProtoBuf.ProtoMember(11, IsRequired = false)]
	[CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
	public int[] m_pvpItems;


	/// <summary>
	/// 本关卡死亡的女仆id
	/// </summary>
	[ProtoBuf.ProtoMember(12, IsRequired = false)]
	[CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
	public int[] m_deadMaids;

    [ProtoBuf.ProtoMember(13, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_towerScore;

    [ProtoBuf.ProtoMember(14, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_quickBattle;
};

/// <summary>
/// A plain holder with no serialization attributes. BattleLog keeps an array of these in m_foePRS.
/// </summary>
public class BattleUnitPRS
{
    public int id;
    public float[] m_rootPos;
    public float[] m_texturePos;
    public float[] m_textureScl;
    public float[] m_barPos;
   
}

[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleLog
{
   [ProtoBuf.ProtoMember(1, IsRequired = false)]
   [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
   public BattleInitInfo m_init;

    /// <summary>
    /// ProtoBuf serializes the rounds through this list (member 2), and JSON goes through the
    /// m_rounds array view below.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false)]
    public List<BattleRound> m_roundList = new List<BattleRound>();
    /// <summary>
    /// The getter returns a new array on each read. The setter clears the list and refills it, and
    /// it throws on null.
    /// </summary>
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleRound[] m_rounds
    {
        get
        {
            return m_roundList.ToArray();
        }
        set
        {
            m_roundList.Clear();
            m_roundList.AddRange(value);
        }
    }
    [ProtoBuf.ProtoMember(3, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public BattleResult m_battleResult;

    /// <summary>
    /// None of these fields carries a ProtoMember attribute, so ProtoBuf does not write them. They
    /// keep whatever was set locally.
    /// </summary>
    public string[] m_requiredReses;
    public int[] m_swapPosArray;
	public BattleUnitPRS[] m_foePRS;
    public string m_BGPath;
    public string m_BGM;
    public bool m_hideItemBar = true;
    public bool m_isServerBattle;
    public E_BattleType m_battleType;

    /// <summary>
    /// Winner 0 matches player ID 0, which AllUnits gives to team 1. A log without a result counts
    /// as a loss.
    /// </summary>
    public bool IsVictory()
    {
        if (m_battleResult != null)
        {
            return m_battleResult.m_winner == 0;
        }
        return false;
    }

    /// <summary>
    /// Never returns null: a missing result or a missing item array both give an empty array.
    /// </summary>
    public int[] GetDroppedItems()
    {
        if (m_battleResult != null)
        {
            return m_battleResult.m_getItems != null ? m_battleResult.m_getItems : new int[0];
        }
        return new int[0];
    }

    /// <summary>
    /// m_catchedMaids has no serialization attributes, so after deserialization it holds its
    /// initializer value, an empty array. It can still be null if code assigns null to it.
    /// </summary>
    public int[] GetCatchedMaids()
    {
        if (m_battleResult != null)
        {
            return m_battleResult.m_catchedMaids;
        }
        return new int[0];
    }

    public void Save(string path)
    {
    }

    public static BattleLog Load(string path)
    {
		BattleLog log = null;     

        return log;
    }

    static BattleLog s_testReport = null;
    /// <summary>
    /// Built on first access and kept in a static field, so every caller gets the same instance and
    /// changes made to it persist. Only IDs, levels, forms, positions and the leader flag are set;
    /// the base stats are left at 0.
    /// </summary>
    public static BattleLog TestReport
    {
        get
        {
            if (s_testReport != null)
            {
                return s_testReport;
            }
            s_testReport = new BattleLog();
            s_testReport.m_init = new BattleInitInfo();
            s_testReport.m_init.m_team1Init = new BattleInitTeam();
            // Team 1 uses m_pos 0 to 3, which GetBattleUnit maps to slots 1 to 4. The first
            // fighter relies on the default m_pos of 0.
            s_testReport.m_init.m_team1Init.m_fighters = new BattleInitFighter[]
            {
                new BattleInitFighter{m_maidID = 3020, m_maidLV = 35, m_form = 2, m_type = (int)E_BattleUnitType.Leader},
                new BattleInitFighter{m_maidID = 3012, m_maidLV = 32, m_form = 2, m_pos = 1, },
                new BattleInitFighter{m_maidID = 3001, m_maidLV = 35, m_form = 2, m_pos = 2, },
                new BattleInitFighter{m_maidID = 3014, m_maidLV = 30, m_form = 2, m_pos = 3, },
            };

            s_testReport.m_init.m_team2Init = new BattleInitTeam();
            // Team 2 uses m_pos 5 to 9, which map to slots 1 to 5, because the slot formula takes
            // m_pos modulo 5.
            s_testReport.m_init.m_team2Init.m_fighters = new BattleInitFighter[]
            {
                new BattleInitFighter{m_maidID = 3010, m_maidLV = 32, m_form = 2, m_pos = 5, m_type = (int)E_BattleUnitType.Leader},
                new BattleInitFighter{m_maidID= 3008, m_maidLV = 30, m_form = 2, m_pos = 6, },
                new BattleInitFighter{m_maidID = 3021, m_maidLV = 30, m_form = 2, m_pos = 7, },
                new BattleInitFighter{m_maidID = 3012, m_maidLV = 32, m_form = 2, m_pos = 8, },
                new BattleInitFighter{m_maidID = 3003, m_maidLV = 30, m_form = 2, m_pos = 9, },
            };

            return s_testReport;
        }
    }
};


/// <summary>
/// 用于战斗的随机数生成算法
/// </summary>
public class BattleRandom
{
    /// <summary>
    /// The state advances as state * 16807 mod 2147483647. IQ and IR split the modulus so that
    /// 16807 * 127773 + 2836 = 2147483647, which lets each step run in int arithmetic without
    /// overflow.
    /// </summary>
    private const int IA = 16807;
    private const int IM = 2147483647;
    private const double AM = 1.0 / IM;
    private const int IQ = 127773;
    private const int IR = 2836;
    private const int NTAB = 32;
    /// <summary>
    /// NDIV is 1 + 2147483646 / 32 = 67108864, so dividing any state below IM by it gives a table
    /// index from 0 to 31.
    /// </summary>
    private const int NDIV = (1 + (IM - 1) / NTAB);
    /// <summary>
    /// ran caps its output at RNMX and returns 1 - EPS instead, so it never yields 1.0.
    /// </summary>
    private const double EPS = 1.2e-7;
    private const double RNMX = 0.99999988;
    /// <summary>
    /// _sd is the generator state, and a value of 0 or below means the generator needs seeding. _iv
    /// is a 32-slot shuffle table, and _iy holds the last value taken from it, with 0 meaning the
    /// table is not yet filled.
    /// </summary>
    private int _sd;
    private int _iy;
    private int[] _iv;

    /// <summary>
    /// Counts every ran call, including the first one that fills the table, so a caller can see how
    /// many values have been drawn.
    /// </summary>
    private int _ranCount;

    /// <summary>
    /// Starts unseeded, so the first ran call seeds from state 1. That gives the same sequence as
    /// seed 0.
    /// </summary>
    public BattleRandom()
    {
        _sd = 0;
        _iy = 0;
        _iv = new int[NTAB];

        _ranCount = 0;
    }

    /// <summary>
    /// The table stays empty here. It is filled on the first ran call, because _iy is 0.
    /// </summary>
    public BattleRandom(int seed)
    {
        _sd = seed;
        _iy = 0;
        _iv = new int[NTAB];
        _ranCount = 0;
        srand(seed);
    }

    public int RanCount 
    {
        get
        {
            return _ranCount;
        }
    }

    /// <summary>
    /// Stores the seed as a negative marker so the next ran call reseeds. Seed 5 becomes -6, and
    /// ran then starts from state 6. Seeds 0 and -1 both start from state 1. A negative seed gives
    /// a positive _sd, which reseeds only when _iy is still 0; otherwise the state simply jumps
    /// there and the old table is kept.
    /// </summary>
    public void srand(int seed)
    {
        _sd = -seed - 1;
    }

    /// <summary>
    /// 获取一个0-1之间的随机数
    /// </summary>
    public float ran()
    {
        // Counted before any work, so RanCount goes up by exactly one per call, whichever path
        // runs.
        _ranCount++;

        int j;
        // Reseeds the first time and after srand. The marker is turned into a positive state of at
        // least 1, because state 0 would stay 0 forever.
        if (_sd <= 0 || _iy == 0)
        {
            if (-_sd < 1) _sd = 1;
            else _sd = -_sd;
            // The loop runs 40 steps, from j = 39 down to 0. The first 8 results are thrown away,
            // and the last 32 fill _iv[31] down to _iv[0].
            j = (NTAB + 7);
            for (; j >= 0; j--)
            {
                int k = (_sd) / IQ;
                _sd = IA * (_sd - k * IQ) - IR * k;
                if (_sd < 0) _sd += IM;
                if (j < NTAB) _iv[j] = _sd;
            }
            // The value taken from the table, not the raw state, decides the next table slot.
            _iy = _iv[0];
        }
        // Same overflow-free step as in the warm-up loop. Adding IM keeps the state between 1 and
        // IM - 1.
        int k2 = (_sd) / IQ;
        _sd = IA * (_sd - k2 * IQ) - IR * k2;
        if (_sd < 0) _sd += IM;
        // Since _iy is below IM, dividing by NDIV picks slot 0 to 31. The value in that slot is
        // returned, and the fresh state takes its place, which shuffles the plain sequence.
        j = (_iy) / NDIV;
        _iy = _iv[j];
        _iv[j] = _sd;
        // Scales to the open interval (0, 1). For example, _iy = 1073741823 gives about 0.5.
        double re = AM * _iy;
        if (re > RNMX)
            return (float)(1.0 - EPS);
        return (float)re;
    }

    /// <summary>
    /// 生成一个 min（包括min） 与max（不包括max）之间的随机数，进行了一次ran（）操作
    /// </summary>
    public int Range(int min, int max)
    {
        // The cast truncates toward zero. For example, Range(2, 5) with ran() = 0.7 gives 0.7 * 3
        // + 2 = 4.1, which becomes 4.
        float result = ran() * (max - min) + min;
        return (int)result;
    }

    /// <summary>
    /// 获取一个0与max之间的随机数，进行了一次ran（）操作
    /// </summary>
    public int Next(int max)
    {
        // Same as Next(0, max): one draw, scaled and truncated.
        float result = ran() * (max);
        return (int)result;
    }

    /// <summary>
    /// 获取一个min（包含min）与max（不包含max）之间的随机数，进行了一次ran（）操作
    /// </summary>
    public int Next(int min, int max)
    {
        float result = ran() * (max - min) + min;
        return (int)result;
    }

    /// <summary>
    /// 生成 count 个不重复的随机数，min &lt;= 随机数 &lt; max。
    /// 注意：
    /// 1.函数内使用了 count 次随机算法，每次随机算法都是调用 Next(Int32,Int32) 方法生成的；
    /// 2.如果 max == min，那么返回 int[0];
    /// 3.如果 count &gt; max - min，那么 count = max - min;
    /// 4.如果 max &lt; min，那么把交互两者的值。
    /// </summary>
    /// <param name="min">随机数的下限（包含）。</param>
    /// <param name="max">随机数的上限（不包含）。</param>
    /// <param name="count">反馈随机数的数量。</param>
    public int[] GetRandArray(int min, int max, int count)
    {
        // Swapping means that, for example, (8, 3) is treated as (3, 8).
        int tmp = 0;
        if (max < min)
        {
            tmp = min;
            min = max;
            max = tmp;
        }
        // An empty or single-point range returns an empty array with no draws made. count is
        // capped to the range size, so Next is called count times, at most n.
        int n = max - min;
        if (n < 1) return new int[] { };

        if (count > n) count = n;

        // Holds every value in the range once, for example min 10 and max 14 give [10, 11, 12,
        // 13]. Memory grows with max - min, not with count.
        int[] array = new int[n];

        for (int i = 0; i < n; i++) array[i] = min + i;
        
        // A partial shuffle: step i swaps a random element from positions i to n-1 into position
        // i. With [10, 11, 12, 13], picks of 2 and then 3 give [12, 13, 10, 11], and count 2
        // returns [12, 13]. Values can't repeat because each one sits in the array only once.
        for (int i = 0; i < count; i++)
        {
            int idx = this.Next(i, n);
            if (idx != i)
            {
                tmp = array[i];
                array[i] = array[idx];
                array[idx] = tmp;
            }
        }

        int[] result = new int[count];
        Array.Copy(array, result, count);
        return result;
    }
};

[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleUnit
{
    /// <summary>
    /// Per-unit configuration looked up from static tables. It is not serialized with BattleUnit,
    /// because Conf is ignored by both serializers.
    /// </summary>
    public class ConfInfo
    {
        public ConfInfo()
        {
        }

        public E_MaidNature nature;
        public int maxLV;
        public int rarity;
        public int hp;
        public int atk;
        public int def;
        public string spriteName;
        public int[] activeSkills;//主动技id
        public int[] passiveSkills;//被动技id
        public string voice;
        public int playVoice;
        public int attackAnim;
        public string name;

        //玩家需要用到的参数
        public int curMaxLV;

        public int canSoulCombine;	//目前只用于艮克主型、暗黑主型的npc、boss魂合成时使用 1可以 0不可以

		public BossAtkRatio[] bossAtkRatio; // boss女仆针对不同特性的女仆的攻击比率

        /// <summary>
        /// True only when the voice name is longer than 4 characters and starts with "NPC_". The
        /// bare string "NPC_" gives false.
        /// </summary>
        public bool IsNPCVoice
        {
            get
            {
                return !string.IsNullOrEmpty(voice) && voice.Length > 4 && voice.Substring(0, 4) == "NPC_";
            }
        }
    }

	public BattleUnit()
	{
		
	}

    // 基本数据
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(1)]
    public long m_guid;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(2)]
    public long m_playerID;
	[CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(3)]
	public long m_ownerID;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(4)]
    public int m_cardID;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(5)]
    public int m_level;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(6)]
    public int m_attribute;

    // 战斗相关信息
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(7)]
    public int m_maxHealth;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(8)]
    public int m_health;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(9)]
    public int m_attack;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(10)]
    public int m_defence;
    [CodeTitans.JSon.JSonMember, ProtoBuf.ProtoMember(11)]
    public int m_position;

    // 基本战术相关
    [ProtoBuf.ProtoMember(13)]
    [CodeTitans.JSon.JSonMember]
    public int m_form;

    [ProtoBuf.ProtoMember(14)]
    [CodeTitans.JSon.JSonMember]
    public int m_exp;

    [ProtoBuf.ProtoMember(15, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_SGCount;

    [ProtoBuf.ProtoMember(16, IsRequired = false)]
    [CodeTitans.JSon.JSonMember(SuppressThrowWhenMissing = true)]
    public int m_npcType;

    /// <summary>
    /// A typed view of m_npcType. The integer field is the one that gets serialized.
    /// </summary>
    [CodeTitans.JSon.JSonIgnore, ProtoBuf.ProtoIgnore]
    public E_NPCType NPCType
    {
        get { return (E_NPCType)m_npcType; }
        set { m_npcType = (int)value; }
    }

    // 每场战斗的状态
    [CodeTitans.JSon.JSonIgnore, ProtoBuf.ProtoIgnore]
    public BattleUnitState m_state;

    /// <summary>
    /// Resolved on first read from the table that matches the unit's kind, then cached. While no
    /// configuration matches, the getter returns null and searches again on the next read. Player
    /// maids use m_health, the current health at the time of first access, as the HP input. The
    /// setter overrides the cached value directly.
    /// </summary>
    private ConfInfo m_conf = null;
    [CodeTitans.JSon.JSonIgnore, ProtoBuf.ProtoIgnore]
    public ConfInfo Conf
    {
        get
        {
            if (m_conf == null)
            {
                if (!HasAttribute(E_BattleUnitType.NPC))
                {
                    MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == m_cardID);

                    if (conf != null)
                    {
                        m_conf = conf.GetConfInfo(m_level, m_health,m_attack,m_defence, m_form,m_SGCount);
                    }
                }
                else
                {
                    if (NPCType == E_NPCType.SocialBoss)
                    {
                        AssistBossConfigure conf = StaticConfigure.ins.assistBossConfigure.Find(x => x.id == m_cardID);
                        if (conf != null)
                        {
                            m_conf = conf.GetConfInfo(m_level);
                        }
                    }
                    else
                    {
                        // For NPCs other than the social-boss type, the configuration's shape
                        // value is copied into rarity after the lookup.
                        NPCConfigure conf = StaticConfigure.ins.battlenpcs.Find(x => x.id == m_cardID);
                        if (conf != null)
                        {
                            m_conf = conf.GetConfInfo();
                            m_conf.rarity = conf.shape;
                        }
                    }
                }
            }

            return m_conf;
        }
        set
        {
            m_conf = value;
        }
    }

    /// <summary>
    /// Treats m_attribute as a bit set and returns true if any bit of attr is set in it. A combined
    /// flag argument therefore matches when just one of its bits is present.
    /// </summary>
    public bool HasAttribute(E_BattleUnitType attr)
    {
        return (attr & (E_BattleUnitType)m_attribute) != 0;
    }


    /// <summary>
    /// Returns null when there is no state or when the state is not of type T.
    /// </summary>
    public T GetState<T>() where T : BattleUnitState
    {
        return m_state as T;
    }

    /// <summary>
    /// Maids found in the maid table take their sprite name from that table for the given form.
    /// Other units reuse Conf.spriteName, which must be non-null and non-empty.
    /// </summary>
    public string GetSpriteName(int form)
    {
        MaidConfigure maidConf = StaticConfigure.ins.maids.Find(x => x.id == m_cardID);

        string spriteName = string.Empty;
        if (maidConf != null)
        {
            // 正常女仆的贴图由服务器定
            spriteName = maidConf.GetSpriteName(form);
        }
        else
        {
            // 临时使用相同的贴图
            spriteName = Conf.spriteName;
            // Replaces the last character with form + 1. A name ending in "1" with form 2 becomes
            // one ending in "3", while form 9 appends "10".
            spriteName = spriteName.Substring(0, spriteName.Length - 1) + (form + 1).ToString();
        }

        return spriteName;
    }
};


/// <summary>
/// ProtoBuf member 1 is formation, even though it is declared after type and pos, so the numbering,
/// not the declaration order, fixes the wire layout.
/// </summary>
[CodeTitans.JSon.JSonSerializable]
[ProtoBuf.ProtoContract]
public class BattleFormation
{
    public BattleFormation()
    {
    }

    /// <summary>
    /// 组合技 攻守 0攻 1守
    /// </summary>
    [ProtoBuf.ProtoMember(2)]
    [CodeTitans.JSon.JSonMember]
    public int type;
    /// <summary>
    /// 本身位置
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    [CodeTitans.JSon.JSonMember]
    public int pos;

    /// <summary>
    /// 组合技阵型结构
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    [CodeTitans.JSon.JSonMember]
    public Node[] formation = new Node[0];

    /// <summary>
    /// One entry of the formation layout: a maid ID held as a long, together with its position.
    /// </summary>
    [ProtoBuf.ProtoContract]
    [CodeTitans.JSon.JSonSerializable]
    public class Node
    {
        public Node()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        [CodeTitans.JSon.JSonMember]
        public long maidid;
        [ProtoBuf.ProtoMember(2)]
        [CodeTitans.JSon.JSonMember]
        public int pos;
    }
}
