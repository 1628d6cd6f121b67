using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;

/// <summary>
/// One reward of a reward list: its type, the item or maid id, and how many.
/// </summary>
public class CKReward
{
	public int type;
	public int id;
	public int count;
}

/// <summary>
/// What the tables call a skill effect and a skill buff have in common.
/// </summary>
public interface IEffectOrBuff
{
	int id { get; set; }
	int target { get; set; }
	int number { get; set; }
	float paramX { get; set; }
	float paramY { get; set; }
	float paramA { get; set; }
	float paramB { get; set; }
	int number2 { get; set; }
}

/// <summary>
/// The base of the state a unit carries through one battle; the fight's rules derive their states
/// from it.
/// </summary>
public class BattleUnitState
{
}

/// <summary>
/// One unit's act in a battle round.
/// </summary>
[ProtoContract, JSonSerializable]
public class BattleAction
{
}

/// <summary>
/// One carriage of the player's maid bus as the server reports it.
/// </summary>
[ProtoContract, JSonSerializable]
public class CarriageInfo
{
}

/// <summary>
/// The guard NPC's record in the login-info reply: its id and the fights it won and lost.
/// </summary>
[ProtoContract, JSonSerializable]
public class RespGetMaidNPC
{
	[ProtoMember(1), JSonMember]
	public int nMaidID;
	[ProtoMember(2), JSonMember]
	public int nSucceed;
	[ProtoMember(3), JSonMember]
	public int nFailed;
}

/// <summary>
/// The bundle server's list of bundles (BundleInfo.bytes).
/// </summary>
[ProtoContract]
public class BundleInfo
{
	[ProtoMember(1)]
	public int version;
	[ProtoMember(2)]
	public string[] bundles;
}
