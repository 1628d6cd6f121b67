/*
 * Defines the data types the mission server sends, marked for both protobuf and CodeTitans JSON.
 * CMissionEngine reads replies into them with FromJSonString. Every member has a default and
 * SuppressThrowWhenMissing, so a key missing from a reply keeps the default rather than making
 * parsing fail.
 */
using UnityEngine;
using ProtoBuf;
using CodeTitans.JSon;

#region MissionEngine

/// <summary>
/// Reply to startMission: the entities to play in order, the fail dialog id and the battle assist
/// id.
/// </summary>
[ProtoContract, JSonSerializable]
public class EntityDataStruct {
	[ProtoMember(1), JSonMember(SuppressThrowWhenMissing = true)]
	public EntityData[] entityDataArray = new EntityData[0];
	[ProtoMember(2), JSonMember(SuppressThrowWhenMissing = true)]
	public int dialogFail = 0;
	[ProtoMember(3), JSonMember(SuppressThrowWhenMissing = true)]
	public int buddy = 0;
}

/// <summary>
/// One mission step. state is its slot from 0 to 6, and type is an E_EntityType value. value holds
/// the dialog or tutorial id, boss holds the battle id, and level and stage are used only by
/// exploration.
/// </summary>
[ProtoContract, JSonSerializable]
public class EntityData {
	[ProtoMember(1), JSonMember(SuppressThrowWhenMissing = true)]
	public int state = 0;
	[ProtoMember(2), JSonMember(SuppressThrowWhenMissing = true)]
	public int type = 0;
	[ProtoMember(3), JSonMember(SuppressThrowWhenMissing = true)]
	public int value = 0;
	[ProtoMember(4), JSonMember(SuppressThrowWhenMissing = true)]
	public int boss = 0;
	[ProtoMember(5), JSonMember(SuppressThrowWhenMissing = true)]
	public int level = 0;
	[ProtoMember(6), JSonMember(SuppressThrowWhenMissing = true)]
	public int stage = 0;
	[ProtoMember(7), JSonMember(SuppressThrowWhenMissing = true)]
	public int time = 0;
}

/// <summary>
/// Mission progress. chapter -1 means all missions are finished, and state 0 means the current
/// mission is off.
/// </summary>
[ProtoContract, JSonSerializable]
public class MissionInfo {
	[ProtoMember(1), JSonMember(SuppressThrowWhenMissing = true)]
	public int chapter = 0;
	[ProtoMember(2), JSonMember(SuppressThrowWhenMissing = true)]
	public int missionId = 0;
	[ProtoMember(3), JSonMember(SuppressThrowWhenMissing = true)]
	public int state = 0;
}

/// <summary>
/// Reply to finishEntity. action is an E_EntityFinishAction value, followed by fixed rewards and up
/// to five item reward slots.
/// </summary>
[ProtoContract, JSonSerializable]
public class FinishEntity
{
	[ProtoMember(1), JSonMember(SuppressThrowWhenMissing = true)]
	public int action = 0;
	[ProtoMember(2), JSonMember(SuppressThrowWhenMissing = true)]
	public int reward_gold = 0;
	[ProtoMember(3), JSonMember(SuppressThrowWhenMissing = true)]
	public int reward_coin = 0;
	[ProtoMember(4), JSonMember(SuppressThrowWhenMissing = true)]
	public int reward_fp = 0;
	[ProtoMember(5), JSonMember(SuppressThrowWhenMissing = true)]
	public int reward_recipe = 0;
	[ProtoMember(6), JSonMember(SuppressThrowWhenMissing = true)]
	public int type1 = 0;
	[ProtoMember(7), JSonMember(SuppressThrowWhenMissing = true)]
	public int item1 = 0;
	[ProtoMember(8), JSonMember(SuppressThrowWhenMissing = true)]
	public int quantity1 = 0;
	[ProtoMember(9), JSonMember(SuppressThrowWhenMissing = true)]
	public int type2 = 0;
	[ProtoMember(10), JSonMember(SuppressThrowWhenMissing = true)]
	public int item2 = 0;
	[ProtoMember(11), JSonMember(SuppressThrowWhenMissing = true)]
	public int quantity2 = 0;
	[ProtoMember(12), JSonMember(SuppressThrowWhenMissing = true)]
	public int type3 = 0;
	[ProtoMember(13), JSonMember(SuppressThrowWhenMissing = true)]
	public int item3 = 0;
	[ProtoMember(14), JSonMember(SuppressThrowWhenMissing = true)]
	public int quantity3 = 0;
	[ProtoMember(15), JSonMember(SuppressThrowWhenMissing = true)]
	public int type4 = 0;
	[ProtoMember(16), JSonMember(SuppressThrowWhenMissing = true)]
	public int item4 = 0;
	[ProtoMember(17), JSonMember(SuppressThrowWhenMissing = true)]
	public int quantity4 = 0;
	[ProtoMember(18), JSonMember(SuppressThrowWhenMissing = true)]
	public int type5 = 0;
	[ProtoMember(19), JSonMember(SuppressThrowWhenMissing = true)]
	public int item5 = 0;
	[ProtoMember(20), JSonMember(SuppressThrowWhenMissing = true)]
	public int quantity5 = 0;
	
	/// <summary>
	/// Each call builds a new array, so writing to it does not change the fields. Index 0 to 4 maps
	/// to slot 1 to 5, so rewardsItem[2] is item3.
	/// </summary>
	public int[] rewardsType { get { return new int[] {type1, type2, type3, type4, type5}; } }
	public int[] rewardsItem { get { return new int[] {item1, item2, item3, item4, item5}; } }
	public int[] rewardsQuantity { get { return new int[] {quantity1, quantity2, quantity3, quantity4, quantity5}; } }
		
}

#endregion
