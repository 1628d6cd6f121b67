/*
 * Describes a server delta of player state that protobuf-net and CodeTitans JSON both decode.
 * RespPlayerChange groups changes by kind: a profile change; added, modified and deleted maids,
 * items and chips; pot updates; and carriage data. Scalar fields start at -1 and use
 * SuppressThrowWhenMissing, so an absent field leaves -1 in place and can be told apart from a
 * sent zero. Fields marked with a bare JSonMember must be present in JSON. Fields are matched by
 * their ProtoMember tag, not by declaration order.
 */
using CodeTitans.JSon;
using ProtoBuf;
using UnityEngine;

[JSonSerializable, ProtoContract]
public class RespPlayerChange
{
	/// <summary>
	/// uid and id use a bare JSonMember, so JSON missing either throws; the proto tags here start
	/// at 2.
	/// </summary>
	[JSonMember, ProtoMember(2)]
	public long uid;

	[JSonMember, ProtoMember(3)]
	public long id;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(4)]
	public RespProfileChange profile;

	/// <summary>
	/// maids_add and maids_mod share the RespMaidChange type; only the field they arrive in
	/// separates additions from edits.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(5)]
	public RespMaidChange[] maids_add;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(6)]
	public RespMaidChange[] maids_mod;
	/// <summary>
	/// Deleted maids are listed by their long id, the same type as RespMaidChange.id, while
	/// additions and edits carry full RespMaidChange records.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(7)]
	public long[] maids_del;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(8)]
	public RespItemChange[] items_add;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(9)]
	public RespItemChange[] items_mod;
	/// <summary>
	/// Deleted items are listed by int config id, matching RespItemChange.configid rather than a
	/// per-instance id.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(10)]
	public int[] items_del;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(11)]
	public RespPotChange[] pots;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(12)]
	public RespChipChange[] chips_add;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(13)]
	public RespChipChange[] chips_mod;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(14)]
	public int[] chips_del;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(15)]
	public int pvp_score = -1;
	
	/// <summary>
	/// Tags 16 and 17 are not used in this class and carriage keeps tag 18. New fields must not
	/// reuse assigned numbers, so that existing payloads still decode.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(18)]
	public CarriageInfo[] carriage;
}

[ProtoContract, JSonSerializable]
public class RespProfileChange
{
	/// <summary>
	/// name defaults to an empty string instead of -1, so an absent name reads as empty.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(1)]
	public string name = string.Empty;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(2)]
	public int lv = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(3)]
	public int AP = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(4)]
	public int BP = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(5)]
	public int CP = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(6)]
	public int FP = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(7)]
	public int exp = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(8)]
	public int Aexp = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(9)]
	public int money = -1;
		
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(10)]
	public int gold = -1;		
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(11)]
	public int gachaticket = -1;
	
	/// <summary>
	/// captain uses tag 15 though it is declared before formation (12), itemformation (13) and
	/// alchemyformation (14); only the tag decides the wire position.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(15)]
	public long captain = -1L;
	/// <summary>
	/// Array fields have no initializer, so an absent array stays null and must be null-checked
	/// before use.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(12)]
	public long[] formation;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(13)]
	public int[] itemformation;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(14)]
	public long[] alchemyformation;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(16)]
	public int missionId = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(17)]
	public int missionState = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(18)]
	public int useAPTime = -1;   
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(19)]
	public int useBPTime = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(20)]
	public int career = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(21)]
	public int notify = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(22)]
	public int lastSCTime = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(23)]
	public int pkWin = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(24)]
	public int pkLose = -1;
    
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(25)]
	public int dailyFlag = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(26)]
	public int alchemyAssistCount = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(27)]
	public int sayHelloCount = -1;
	
	/// <summary>
	/// Tag 28 is unassigned here, and collection below holds tag 32 ahead of tags 30 and 31.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(29)]
	public int missionChapter = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(32)]
	public uint[] collection;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(30)]
	public int guideFlag = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(31)]
	public int lastMysteryGachaTime = -1;

	/// <summary>
	/// Tag 33 is skipped before sweepPoint.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(34)]
	public int sweepPoint = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(35)]
	public int lastSweepTime = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(36)]
	public int additiveMaidSlot = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(37)]
	public int monthly = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(38)]
	public int vip = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(39)]
	public int goldrealin = -1;
	
	/// <summary>
	/// tower_captain and tower_formation mirror the types of captain and formation: a long id with
	/// -1 as default and a long array.
	/// </summary>
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(40)]
	public long tower_captain = -1L;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(41)]
	public long[] tower_formation;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(42)]
	public int SP = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(43)]
	public int useSPTime = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(44)]
	public int soulCrystal = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(45)]
	public int achievementFlag0 = -1;
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(46)]
	public int achievementFlag1 = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(47)]
	public int monthlyShineFlag = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(48)]
	public int socBossFRTimes = -1;
}

[JSonSerializable, ProtoContract]
public class RespMaidChange
{
	/// <summary>
	/// id uses a bare JSonMember, so each maid change must carry it in JSON; every other field may
	/// be absent and then stays -1.
	/// </summary>
	[JSonMember, ProtoMember(1)]
	public long id;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(2)]
	public int configid = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(3)]
	public int lv = -1;
	
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(4)]
	public int form = -1;
    
	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(5)]
	public int SGCount = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(6)]
	public int exp = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(7)]
	public int SCCount = -1;

 	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(8)]
	public int towerDead = -1;

  	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(9)]
	public int ATKEnhanced = -1;

   	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(10)]
	public int DEFEnhanced = -1;

    [JSonMember(SuppressThrowWhenMissing=true), ProtoMember(11)]
	public int HPEnhanced = -1;

       [JSonMember(SuppressThrowWhenMissing=true), ProtoMember(12)]
	public int ALCEnhanced = -1;


}

[JSonSerializable, ProtoContract]
public class RespItemChange
{
	/// <summary>
	/// configid is the required key of an item change; amount stays -1 when not sent.
	/// </summary>
	[JSonMember, ProtoMember(1)]
	public int configid;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(2)]
	public int amount = -1;
}

/// <summary>
/// RespChipChange has the same shape and rules as RespItemChange.
/// </summary>
[JSonSerializable, ProtoContract]
public class RespChipChange
{
	[JSonMember, ProtoMember(1)]
	public int configid;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(2)]
	public int amount = -1;
}

[JSonSerializable, ProtoContract]
public class RespPotChange
{
	/// <summary>
	/// id is required; potState, currentFormulation and endTime default to -1 when omitted.
	/// </summary>
	[JSonMember, ProtoMember(1)]
	public int id;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(2)]
	public int potState = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(3)]
	public int currentFormulation = -1;

	[JSonMember(SuppressThrowWhenMissing=true), ProtoMember(4)]
	public int endTime = -1;
}
