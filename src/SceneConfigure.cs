/*
 * Describes one stage: names and texts, three goal ID/amount pairs, entry requirements, stage
 * kinds, rewards, reward and rare-drop slots, map position, music, activity settings and an entry
 * count. Every stored member is a public field with a protobuf-net tag, a Column name and a JSON
 * member. ActivityEvent only re-types EventTypes. Nothing here computes or validates values, so
 * callers read the raw ints and strings.
 */
using UnityEngine;

using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract][JSonSerializable]
public class SceneConfigure
{    
	/// <summary>
	/// Tags run from 1 to 83 without gaps. Protobuf data identifies each field by its tag, so
	/// renumbering or reusing a tag makes earlier serialized stages read into the wrong fields. A
	/// new member needs a fresh tag such as 84.
	/// </summary>
	[ProtoMember(1),Column("LevelName"),JSonMember]
	public string LevelName;
	[ProtoMember(2), Column("StageName"), JSonMember]
	public string StageName;
    [ProtoMember(3), Column("StageDescription"), JSonMember]
	public string StageDescription;
	[ProtoMember(4), Column("GoalDescription"), JSonMember]
	public string GoalDescription;
	/// <summary>
	/// The three goal ID/amount pairs below are separate fields, not an array, so code reading
	/// goals must name each slot.
	/// </summary>
	[ProtoMember(5), Column("GoalType"),JSonMember]
	public int GoalType;
	[ProtoMember(6), Column("GoalID1"),JSonMember]
	public int GoalID1;
	[ProtoMember(7), Column("GoalAmount1"),JSonMember]
	public int GoalAmount1;
	[ProtoMember(8), Column("GoalID2"),JSonMember]
	public int GoalID2;
	[ProtoMember(9), Column("GoalAmount2"),JSonMember]
	public int GoalAmount2;
	[ProtoMember(10), Column("GoalID3"),JSonMember]
	public int GoalID3;
	[ProtoMember(11), Column("GoalAmount3"),JSonMember]
	public int GoalAmount3;
	[ProtoMember(12), Column("ImageName"), JSonMember]
	public string ImageName;
	[ProtoMember(13), Column("StageFileName"), JSonMember]
	public string StageFileName;
	[ProtoMember(14), Column("LevelID"),JSonMember]
	public int LevelID;
	[ProtoMember(15), Column("StageId"),JSonMember]
	public int StageId;
	/// <summary>
	/// The require fields are independent ints; nothing in this class compares them with anything.
	/// </summary>
	[ProtoMember(16), Column("requireLv"),JSonMember]
	public int requireLv;
	[ProtoMember(17), Column("requireType"),JSonMember]
	public int requireType;
	[ProtoMember(18), Column("requireAP"),JSonMember]
	public int requireAP;
	[ProtoMember(19), Column("requireitem"),JSonMember]
	public int requireitem;
	[ProtoMember(20), Column("requireitemCount"),JSonMember]
	public int requireitemCount;
	[ProtoMember(21), Column("questID"),JSonMember]
	public int questID;
	[ProtoMember(22), Column("StageKind"),JSonMember]
	public int StageKind;
	[ProtoMember(23), Column("StageKind1"),JSonMember]
	public int StageKind1;
	[ProtoMember(24), Column("StageKind2"),JSonMember]
	public int StageKind2;
	[ProtoMember(25), Column("StageKind3"),JSonMember]
	public int StageKind3;
	[ProtoMember(26), Column("StageKind4"),JSonMember]
	public int StageKind4;
	[ProtoMember(27), Column("TimeLimit"),JSonMember]
	public int TimeLimit;
	[ProtoMember(28), Column("LevelRewardsGold"),JSonMember]
	public int LevelRewardsGold;
	[ProtoMember(29), Column("LevelRewardsCoin"),JSonMember]
	public int LevelRewardsCoin;
	[ProtoMember(30), Column("LevelRewardsFP"),JSonMember]
	public int LevelRewardsFP;
	[ProtoMember(31), Column("LevelRewardsExp"),JSonMember]
	public int LevelRewardsExp;
	/// <summary>
	/// Each reward slot is a type/item/amount triple in tags 32 to 43: slot 1 takes 32, 33 and 34,
	/// and so on up to slot 4 at 41, 42 and 43.
	/// </summary>
	[ProtoMember(32), Column("LevelRewardType1"),JSonMember]
	public int LevelRewardType1;
	[ProtoMember(33), Column("LevelRewardsItem1"),JSonMember]
	public int LevelRewardsItem1;
	[ProtoMember(34), Column("LevelRewardAmount1"),JSonMember]
	public int LevelRewardAmount1;
	[ProtoMember(35), Column("LevelRewardType2"),JSonMember]
	public int LevelRewardType2;
	[ProtoMember(36), Column("LevelRewardsItem2"),JSonMember]
	public int LevelRewardsItem2;
	[ProtoMember(37), Column("LevelRewardAmount2"),JSonMember]
	public int LevelRewardAmount2;
	[ProtoMember(38), Column("LevelRewardType3"),JSonMember]
	public int LevelRewardType3;
	[ProtoMember(39), Column("LevelRewardsItem3"),JSonMember]
	public int LevelRewardsItem3;
	[ProtoMember(40), Column("LevelRewardAmount3"),JSonMember]
	public int LevelRewardAmount3;
	[ProtoMember(41), Column("LevelRewardType4"),JSonMember]
	public int LevelRewardType4;
	[ProtoMember(42), Column("LevelRewardsItem4"),JSonMember]
	public int LevelRewardsItem4;
	[ProtoMember(43), Column("LevelRewardAmount4"),JSonMember]
	public int LevelRewardAmount4;
	/// <summary>
	/// LevelItem IDs are not contiguous in tag order: item 1 is tag 44, LevelCoin and LevelExp take
	/// 45 and 46, and items 2 to 5 take 47 to 50.
	/// </summary>
	[ProtoMember(44), Column("LevelItem1ID"),JSonMember]
	public int LevelItem1ID;
	[ProtoMember(45), Column("LevelCoin"),JSonMember]
	public int LevelCoin;
	[ProtoMember(46), Column("LevelExp"),JSonMember]
	public int LevelExp;
	[ProtoMember(47), Column("LevelItem2ID"),JSonMember]
	public int LevelItem2ID;
	[ProtoMember(48), Column("LevelItem3ID"),JSonMember]
	public int LevelItem3ID;
	[ProtoMember(49), Column("LevelItem4ID"),JSonMember]
	public int LevelItem4ID;
	[ProtoMember(50), Column("LevelItem5ID"),JSonMember]
	public int LevelItem5ID;
	/// <summary>
	/// Rare drops 1 to 4 use tags 51 to 58 as type/ID pairs, and drops 5 to 8 continue at tags 75
	/// to 82, so the eight slots are split over two ranges.
	/// </summary>
	[ProtoMember(51), Column("RareDropType1"),JSonMember]
	public int RareDropType1;
	[ProtoMember(52), Column("RareDrop1ID"),JSonMember]
	public int RareDrop1ID;
	[ProtoMember(53), Column("RareDropType2"),JSonMember]
	public int RareDropType2;
	[ProtoMember(54), Column("RareDrop2ID"),JSonMember]
	public int RareDrop2ID;
	[ProtoMember(55), Column("RareDropType3"),JSonMember]
	public int RareDropType3;
	[ProtoMember(56), Column("RareDrop3ID"),JSonMember]
	public int RareDrop3ID;
	[ProtoMember(57), Column("RareDropType4"),JSonMember]
	public int RareDropType4;
	[ProtoMember(58), Column("RareDrop4ID"),JSonMember]
	public int RareDrop4ID;
	[ProtoMember(59), Column("ItemIcon"),JSonMember]
	public string ItemIcon;
	[ProtoMember(60), Column("LevelX"),JSonMember]
	public int LevelX;
	[ProtoMember(61), Column("LevelY"),JSonMember]
	public int LevelY;
	[ProtoMember(62), Column("StageType"),JSonMember]
	public int StageType;
	[ProtoMember(63), Column("Music"), JSonMember]
	public string Music;
	/// <summary>
	/// The field names EventTypes and EventValues differ from their Column names EventType and
	/// EventValue, so a search by one spelling misses the other.
	/// </summary>
	[ProtoMember(64), Column("EventType"),JSonMember]
	public int EventTypes;
	[ProtoMember(65), Column("EventValue"),JSonMember]
	public int EventValues;
	[ProtoMember(66), Column("Sweep"),JSonMember]
	public int Sweep;
	[ProtoMember(67), Column("IsAssist"),JSonMember]
	public int IsAssist;
	[ProtoMember(68), Column("IsRelive"),JSonMember]
	public int IsRelive;
	[ProtoMember(69), Column("ActivityDifficulty"),JSonMember]
	public int ActivityDifficulty;
	[ProtoMember(70), Column("NextDifficulty"),JSonMember]
	public int NextDifficulty;
	[ProtoMember(71), Column("StageGroup"),JSonMember]
	public int StageGroup;
	/// <summary>
	/// OpenDate is kept as a string and is not parsed in this class.
	/// </summary>
	[ProtoMember(72), Column("OpenDate"),JSonMember]
	public string OpenDate;
	[ProtoMember(73), Column("ActivityDetails"),JSonMember]
	public string ActivityDetails;
	[ProtoMember(74), Column("ActivityIcon"),JSonMember]
	public string ActivityIcon;
	[ProtoMember(75), Column("RareDropType5"),JSonMember]
	public int RareDropType5;
	[ProtoMember(76), Column("RareDrop5ID"),JSonMember]
	public int RareDrop5ID;
	[ProtoMember(77), Column("RareDropType6"),JSonMember]
	public int RareDropType6;
	[ProtoMember(78), Column("RareDrop6ID"),JSonMember]
	public int RareDrop6ID;
	[ProtoMember(79), Column("RareDropType7"),JSonMember]
	public int RareDropType7;
	[ProtoMember(80), Column("RareDrop7ID"),JSonMember]
	public int RareDrop7ID;
	[ProtoMember(81), Column("RareDropType8"),JSonMember]
	public int RareDropType8;
	[ProtoMember(82), Column("RareDrop8ID"),JSonMember]
	public int RareDrop8ID;
    [ProtoMember(83), Column("EnterTimes"), JSonMember]
	public int EnterTimes;   
	/// <summary>
	/// Explicit parameterless constructor, through which protobuf-net creates instances by default
	/// before filling the tagged fields.
	/// </summary>
	public SceneConfigure()
	{
	}

    /// <summary>
    /// Casts EventTypes to ActivityEventType both ways without validation. Having no tag of its
    /// own, it adds nothing to serialized data.
    /// </summary>
    public ActivityEventType ActivityEvent
    {
        get{return (ActivityEventType)EventTypes;}
        set{EventTypes = (int)value;}
    }
}
