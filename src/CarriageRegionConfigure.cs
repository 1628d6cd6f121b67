/*
 * Region row whose fields are filled by protobuf-net or CodeTitans JSON, plus a reward list that
 * is built on demand. RewardList gathers the rewards of every entry in
 * StaticConfigure.ins.carriageRewards whose region equals this id. It keeps only the first reward
 * seen for each type and id pair.
 */
using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[JSonSerializable]
[ProtoContract]
public class CarriageRegionConfigure 
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int id;
	
	[Column("damage")]		[ProtoMember(2)]	[JSonMember]	public int damage;
	
	[Column("duration")]		[ProtoMember(3)]	[JSonMember]	public int duration;
	
	[Column("vip")]		[ProtoMember(4)]	[JSonMember]	public int vip;
	
	[Column("bgPic")]		[ProtoMember(5)]	[JSonMember]	public string bg;
	
	[Column("RegionName")]		[ProtoMember(6)]	[JSonMember]	public string name;

    [Column("itemDesc")]    [ProtoMember(7)]    [JSonMember]    public string itemDesc;

    /// <summary>
    /// Filled on the first RewardList read and never cleared here, so later changes to the reward
    /// table are not picked up by this instance.
    /// </summary>
    private List<CKReward> m_rewardList;

    public List<CKReward> RewardList
    {
        get
        {
            if (m_rewardList == null)
            {
                m_rewardList = new List<CKReward>();

                // StaticConfigure.ins and its carriageRewards table must be loaded before the
                // first read, or this lookup fails.
                CarriageRewardConfigure[] list = StaticConfigure.ins.carriageRewards.FindAll(delegate(CarriageRewardConfigure x)
                {
                    return x.region == id;
                });

                foreach (CarriageRewardConfigure c in list)
                {
                    foreach (CKReward reward in c.RewardList)
                    {
                        // Linear duplicate scan on type and id only. For example, if two reward
                        // rows for this region both contain type 2 id 5, that reward is added
                        // once, and the first occurrence wins whatever its other fields hold.
                        if (m_rewardList.Exists(delegate(CKReward x)
                        {
                            return x.type == reward.type && x.id == reward.id;
                        })) continue;

                        m_rewardList.Add(reward);
                    }
                }
            }

            return m_rewardList;
        }
    }
}
