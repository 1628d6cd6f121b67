using System;
using ProtoBuf;
using CodeTitans.JSon;

/// <summary>
/// One maid the player owns, as the login reply carries it.
/// </summary>
[ProtoContract, JSonSerializable]
public class MaidInfo
{
	public enum E_Attr { atk, def, hp, alc }

	[ProtoMember(1), JSonMember]
	public long id;
	[ProtoMember(2), JSonMember]
	public int configid;
	[ProtoMember(3), JSonMember(SuppressThrowWhenMissing = true)]
	public int lv = 1;
	[ProtoMember(4), JSonMember(SuppressThrowWhenMissing = true)]
	public int form;
	[ProtoMember(5), JSonMember(SuppressThrowWhenMissing = true)]
	public int SGCount;
	[ProtoMember(6), JSonMember(SuppressThrowWhenMissing = true)]
	public int exp;
	[ProtoMember(7), JSonMember(SuppressThrowWhenMissing = true)]
	public int SCCount;

	public MaidConfigure Conf
	{
		get { return StaticConfigure.ins.maids.Find(x => x.id == configid); }
	}

	public static MaidInfo Create(long id, int configid, int lv, int form, int SCCount)
	{
		return new MaidInfo { id = id, configid = configid, lv = lv, form = form, SCCount = SCCount };
	}

	/// <summary>
	/// The level cap rises by one for each soul given, up to the number the maid can take.
	/// </summary>
	public static int GetCurMaxLevel(int maxLV, int soulGivenCount, int SGCount)
	{
		return maxLV + Math.Max(0, Math.Min(SGCount, soulGivenCount));
	}

	/// <summary>
	/// The maid as a battle unit: stats from its growth curves at its level, Conf from its table row.
	/// </summary>
	public BattleUnit GetBattleUnit(long guid, long playerID, int pos, E_BattleUnitType attr)
	{
		MaidConfigure conf = Conf;
		BattleUnit unit = new BattleUnit();
		unit.m_guid = guid;
		unit.m_playerID = playerID;
		unit.m_ownerID = playerID;
		unit.m_cardID = configid;
		unit.m_level = lv;
		unit.m_exp = exp;
		unit.m_attribute = (int)attr;
		unit.m_position = pos;
		unit.m_form = form;
		unit.m_SGCount = SGCount;
		if (conf != null)
		{
			unit.m_maxHealth = conf.GetCardHealth(lv, SCCount);
			unit.m_health = unit.m_maxHealth;
			unit.m_attack = conf.GetCardAttack(lv, SCCount);
			unit.m_defence = conf.GetCardDefence(lv, SCCount);
			unit.Conf = conf.GetConfInfo(lv, unit.m_health, unit.m_attack, unit.m_defence, form, SGCount);
		}
		return unit;
	}
}
