/*
 * Holds one row of reward configuration: an id, two text identifiers and twenty numbered reward
 * slots, each made of a type, an item id and a value. Each field is mapped three ways: to a table
 * column by name, to a protobuf tag, and to JSON. RewardList turns the raw slots into a list of
 * CKReward objects the first time it is read, and returns that cached list afterwards. The slot
 * fields therefore have to be filled in before anything reads RewardList. Later edits to the
 * fields do not show up in a list that has already been built.
 */
using UnityEngine;
using ProtoBuf;
using CodeTitans.JSon;

/// <summary>
/// Serialization goes through both protobuf-net and CodeTitans JSON, so every field below carries a
/// ProtoMember tag and a JSonMember marker alongside its column name.
/// </summary>
[ProtoContract]
[JSonSerializable]
public class CKRewardConfigure
{
	/// <summary>
	/// Protobuf tags run from 1 to 63 with no gaps; id, titleID and textID take 1 to 3. Protobuf
	/// identifies fields by tag number, so renumbering a tag would make data already serialized
	/// read into the wrong fields.
	/// </summary>
	[ColumnAttribute("id"), ProtoMember(1), JSonMember]
	public int id;
	[ColumnAttribute("titleID"), ProtoMember(2), JSonMember]
	public string titleID;
	[ColumnAttribute("textID"), ProtoMember(3), JSonMember]
	public string textID;

	/// <summary>
	/// Slot n uses tags 4+3n, 5+3n and 6+3n for its type, item id and value. For example, slot 0
	/// uses 4, 5 and 6, and slot 19 uses 61, 62 and 63. RewardList keeps a slot only when both its
	/// type and its value are greater than zero.
	/// </summary>
	[ColumnAttribute("reward0Type"), ProtoMember(4), JSonMember]
	public int  reward0Type;
	[ColumnAttribute("rewardItem0ID"), ProtoMember(5), JSonMember]
	public int  rewardItem0ID;
	[ColumnAttribute("reward0Value"), ProtoMember(6), JSonMember]
	public int  reward0Value;
		
	/// <summary>
	/// Slot 1 follows the same triplet pattern as slot 0, with tags 7, 8 and 9.
	/// </summary>
	[ColumnAttribute("reward1Type"), ProtoMember(7), JSonMember]
	public int  reward1Type;
	[ColumnAttribute("rewardItem1ID"), ProtoMember(8), JSonMember]
	public int  rewardItem1ID;
	[ColumnAttribute("reward1Value"), ProtoMember(9), JSonMember]
	public int  reward1Value;
		
	[ColumnAttribute("reward2Type"), ProtoMember(10), JSonMember]
	public int  reward2Type;
	[ColumnAttribute("rewardItem2ID"), ProtoMember(11), JSonMember]
	public int  rewardItem2ID;
	[ColumnAttribute("reward2Value"), ProtoMember(12), JSonMember]
	public int  reward2Value;

	[ColumnAttribute("reward3Type"), ProtoMember(13), JSonMember]
	public int  reward3Type;
	[ColumnAttribute("rewardItem3ID"), ProtoMember(14), JSonMember]
	public int  rewardItem3ID;
	[ColumnAttribute("reward3Value"), ProtoMember(15), JSonMember]
	public int  reward3Value;
	
	[ColumnAttribute("reward4Type"), ProtoMember(16), JSonMember]
	public int  reward4Type;
	[ColumnAttribute("rewardItem4ID"), ProtoMember(17), JSonMember]
	public int  rewardItem4ID;
	[ColumnAttribute("reward4Value"), ProtoMember(18), JSonMember]
	public int  reward4Value;
	
	[ColumnAttribute("reward5Type"), ProtoMember(19), JSonMember]
	public int  reward5Type;
	[ColumnAttribute("rewardItem5ID"), ProtoMember(20), JSonMember]
	public int  rewardItem5ID;
	[ColumnAttribute("reward5Value"), ProtoMember(21), JSonMember]
	public int  reward5Value;
	
	[ColumnAttribute("reward6Type"), ProtoMember(22), JSonMember]
	public int  reward6Type;
	[ColumnAttribute("rewardItem6ID"), ProtoMember(23), JSonMember]
	public int  rewardItem6ID;
	[ColumnAttribute("reward6Value"), ProtoMember(24), JSonMember]
	public int  reward6Value;
	
	[ColumnAttribute("reward7Type"), ProtoMember(25), JSonMember]
	public int  reward7Type;
	[ColumnAttribute("rewardItem7ID"), ProtoMember(26), JSonMember]
	public int  rewardItem7ID;
	[ColumnAttribute("reward7Value"), ProtoMember(27), JSonMember]
	public int  reward7Value;
	
	[ColumnAttribute("reward8Type"), ProtoMember(28), JSonMember]
	public int  reward8Type;
	[ColumnAttribute("rewardItem8ID"), ProtoMember(29), JSonMember]
	public int  rewardItem8ID;
	[ColumnAttribute("reward8Value"), ProtoMember(30), JSonMember]
	public int  reward8Value;
	
	[ColumnAttribute("reward9Type"), ProtoMember(31), JSonMember]
	public int  reward9Type;
	[ColumnAttribute("rewardItem9ID"), ProtoMember(32), JSonMember]
	public int  rewardItem9ID;
	[ColumnAttribute("reward9Value"), ProtoMember(33), JSonMember]
	public int  reward9Value;
	
	[ColumnAttribute("reward10Type"), ProtoMember(34), JSonMember]
	public int  reward10Type;
	[ColumnAttribute("rewardItem10ID"), ProtoMember(35), JSonMember]
	public int  rewardItem10ID;
	[ColumnAttribute("reward10Value"), ProtoMember(36), JSonMember]
	public int  reward10Value;
	
	[ColumnAttribute("reward11Type"), ProtoMember(37), JSonMember]
	public int  reward11Type;
	[ColumnAttribute("rewardItem11ID"), ProtoMember(38), JSonMember]
	public int  rewardItem11ID;
	[ColumnAttribute("reward11Value"), ProtoMember(39), JSonMember]
	public int  reward11Value;
	
	[ColumnAttribute("reward12Type"), ProtoMember(40), JSonMember]
	public int  reward12Type;
	[ColumnAttribute("rewardItem12ID"), ProtoMember(41), JSonMember]
	public int  rewardItem12ID;
	[ColumnAttribute("reward12Value"), ProtoMember(42), JSonMember]
	public int  reward12Value;
	
	[ColumnAttribute("reward13Type"), ProtoMember(43), JSonMember]
	public int  reward13Type;
	[ColumnAttribute("rewardItem13ID"), ProtoMember(44), JSonMember]
	public int  rewardItem13ID;
	[ColumnAttribute("reward13Value"), ProtoMember(45), JSonMember]
	public int  reward13Value;
	
	[ColumnAttribute("reward14Type"), ProtoMember(46), JSonMember]
	public int  reward14Type;
	[ColumnAttribute("rewardItem14ID"), ProtoMember(47), JSonMember]
	public int  rewardItem14ID;
	[ColumnAttribute("reward14Value"), ProtoMember(48), JSonMember]
	public int  reward14Value;

	[ColumnAttribute("reward15Type"), ProtoMember(49), JSonMember]
	public int  reward15Type;
	[ColumnAttribute("rewardItem15ID"), ProtoMember(50), JSonMember]
	public int  rewardItem15ID;
	[ColumnAttribute("reward15Value"), ProtoMember(51), JSonMember]
	public int  reward15Value;
	
	[ColumnAttribute("reward16Type"), ProtoMember(52), JSonMember]
	public int  reward16Type;
	[ColumnAttribute("rewardItem16ID"), ProtoMember(53), JSonMember]
	public int  rewardItem16ID;
	[ColumnAttribute("reward16Value"), ProtoMember(54), JSonMember]
	public int  reward16Value;
	
	[ColumnAttribute("reward17Type"), ProtoMember(55), JSonMember]
	public int  reward17Type;
	[ColumnAttribute("rewardItem17ID"), ProtoMember(56), JSonMember]
	public int  rewardItem17ID;
	[ColumnAttribute("reward17Value"), ProtoMember(57), JSonMember]
	public int  reward17Value;
	
	[ColumnAttribute("reward18Type"), ProtoMember(58), JSonMember]
	public int  reward18Type;
	[ColumnAttribute("rewardItem18ID"), ProtoMember(59), JSonMember]
	public int  rewardItem18ID;
	[ColumnAttribute("reward18Value"), ProtoMember(60), JSonMember]
	public int  reward18Value;
	
	[ColumnAttribute("reward19Type"), ProtoMember(61), JSonMember]
	public int  reward19Type;
	[ColumnAttribute("rewardItem19ID"), ProtoMember(62), JSonMember]
	public int  rewardItem19ID;
	[ColumnAttribute("reward19Value"), ProtoMember(63), JSonMember]
	public int  reward19Value;

	/// <summary>
	/// Holds the cached result of RewardList and stays null until the first read. It has no
	/// ProtoMember or JSonMember attribute, so the built list is not part of the serialized data.
	/// </summary>
	private System.Collections.Generic.List<CKReward> m_rewardList;
	/// <summary>
	/// The same List instance is returned on every read, so a caller that adds or removes entries
	/// changes what every later caller sees.
	/// </summary>
	public System.Collections.Generic.List<CKReward> RewardList{
		get{
			// The null check is the only guard on rebuilding, so the slots are scanned once per
			// object. An object that stays cached keeps reporting the rewards it had at first
			// access.
			if(m_rewardList == null){
				m_rewardList = new System.Collections.Generic.List<CKReward>();
				// A slot is skipped when its type or value is zero or negative, and the item id is
				// not checked at all. For example, type 2, item 0 and value 100 gives {type 2, id
				// 0, count 100}, while type 3 with value 0 gives no entry.
				if(reward0Type > 0 && reward0Value > 0){
					m_rewardList.Add(new CKReward(){type = reward0Type, id = rewardItem0ID, count = reward0Value});
				}
				// Skipped slots leave no holes in the list, so list indices do not match slot
				// numbers. If only slots 1 and 4 qualify, slot 1 is at index 0 and slot 4 is at
				// index 1.
				if(reward1Type > 0 && reward1Value > 0){
					m_rewardList.Add(new CKReward(){type = reward1Type, id = rewardItem1ID, count = reward1Value});
				}
				if(reward2Type > 0 && reward2Value > 0){
					m_rewardList.Add(new CKReward(){type = reward2Type, id = rewardItem2ID, count = reward2Value});
				}
				if(reward3Type > 0 && reward3Value > 0){
					m_rewardList.Add(new CKReward(){type = reward3Type, id = rewardItem3ID, count = reward3Value});
				}
				if(reward4Type > 0 && reward4Value > 0){
					m_rewardList.Add(new CKReward(){type = reward4Type, id = rewardItem4ID, count = reward4Value});
				}
				if(reward5Type > 0 && reward5Value > 0){
					m_rewardList.Add(new CKReward(){type = reward5Type, id = rewardItem5ID, count = reward5Value});
				}
				if(reward6Type > 0 && reward6Value > 0){
					m_rewardList.Add(new CKReward(){type = reward6Type, id = rewardItem6ID, count = reward6Value});
				}
				if(reward7Type > 0 && reward7Value > 0){
					m_rewardList.Add(new CKReward(){type = reward7Type, id = rewardItem7ID, count = reward7Value});
				}
				if(reward8Type > 0 && reward8Value > 0){
					m_rewardList.Add(new CKReward(){type = reward8Type, id = rewardItem8ID, count = reward8Value});
				}
				if(reward9Type > 0 && reward9Value > 0){
					m_rewardList.Add(new CKReward(){type = reward9Type, id = rewardItem9ID, count = reward9Value});
				}
				// Slots are checked in ascending order from 0 to 19, so the list order always
				// follows slot order no matter which slots are empty.
				if(reward10Type > 0 && reward10Value > 0){
					m_rewardList.Add(new CKReward(){type = reward10Type, id = rewardItem10ID, count = reward10Value});
				}
				if(reward11Type > 0 && reward11Value > 0){
					m_rewardList.Add(new CKReward(){type = reward11Type, id = rewardItem11ID, count = reward11Value});
				}
				if(reward12Type > 0 && reward12Value > 0){
					m_rewardList.Add(new CKReward(){type = reward12Type, id = rewardItem12ID, count = reward12Value});
				}
				if(reward13Type > 0 && reward13Value > 0){
					m_rewardList.Add(new CKReward(){type = reward13Type, id = rewardItem13ID, count = reward13Value});
				}
				if(reward14Type > 0 && reward14Value > 0){
					m_rewardList.Add(new CKReward(){type = reward14Type, id = rewardItem14ID, count = reward14Value});
				}
				if(reward15Type > 0 && reward15Value > 0){
					m_rewardList.Add(new CKReward(){type = reward15Type, id = rewardItem15ID, count = reward15Value});
				}
				if(reward16Type > 0 && reward16Value > 0){
					m_rewardList.Add(new CKReward(){type = reward16Type, id = rewardItem16ID, count = reward16Value});
				}
				if(reward17Type > 0 && reward17Value > 0){
					m_rewardList.Add(new CKReward(){type = reward17Type, id = rewardItem17ID, count = reward17Value});
				}
				if(reward18Type > 0 && reward18Value > 0){
					m_rewardList.Add(new CKReward(){type = reward18Type, id = rewardItem18ID, count = reward18Value});
				}
				// Slot 19 is the last slot read. A new slot needs its own three fields with the
				// next free tags (64 to 66), plus a matching check in this getter.
				if(reward19Type > 0 && reward19Value > 0){
					m_rewardList.Add(new CKReward(){type = reward19Type, id = rewardItem19ID, count = reward19Value});
				}
			}
			// When no slot qualifies, the result is an empty list rather than null, so callers can
			// iterate it without a null check.
			return m_rewardList;
		}
	}
}
