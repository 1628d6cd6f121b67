/*
 * Holds one row of a carriage reward table, readable from protobuf or JSON. A row has an id,
 * region, rare and nature value, and eight numbered reward slots, each with a type, ID, amount and
 * price. RewardList turns the slots into CKReward objects on first access and caches the result,
 * so the slot fields must be fully loaded before anything reads the list. Slot order is kept and
 * empty slots are skipped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class CarriageRewardConfigure
{
    /// <summary>
    /// Protobuf tags run 1 through 36 in declaration order. Data already written with these tags is
    /// read back by number, so renumbering or reusing a tag breaks loading of that data.
    /// </summary>
    [ProtoMember(0x00000001)]
    [JSonMember]
    [Column("id")]
    public Int32 id;
    [ProtoMember(0x00000002)]
    [JSonMember]
    [Column("region")]
    public Int32 region;
    [ProtoMember(0x00000003)]
    [JSonMember]
    [Column("rare")]
    public Int32 rare;
    [ProtoMember(0x00000004)]
    [JSonMember]
    [Column("nature")]
    public Int32 nature;
    /// <summary>
    /// Slot fields come in groups of four per reward, and slot n uses tags 5 + 4n through 8 + 4n;
    /// for example, slot 7 uses tags 33 through 36.
    /// </summary>
    [ProtoMember(0x00000005)]
    [JSonMember]
    [Column("reward0Type")]
    public Int32 reward0Type;
    [ProtoMember(0x00000006)]
    [JSonMember]
    [Column("reward0ID")]
    public Int32 reward0ID;
    [ProtoMember(0x00000007)]
    [JSonMember]
    [Column("reward0Amount")]
    public Int32 reward0Amount;
    [ProtoMember(0x00000008)]
    [JSonMember]
    [Column("reward0Price")]
    public Int32 reward0Price;
    [ProtoMember(0x00000009)]
    [JSonMember]
    [Column("reward1Type")]
    public Int32 reward1Type;
    [ProtoMember(0x0000000a)]
    [JSonMember]
    [Column("reward1ID")]
    public Int32 reward1ID;
    [ProtoMember(0x0000000b)]
    [JSonMember]
    [Column("reward1Amount")]
    public Int32 reward1Amount;
    [ProtoMember(0x0000000c)]
    [JSonMember]
    [Column("reward1Price")]
    public Int32 reward1Price;
    [ProtoMember(0x0000000d)]
    [JSonMember]
    [Column("reward2Type")]
    public Int32 reward2Type;
    [ProtoMember(0x0000000e)]
    [JSonMember]
    [Column("reward2ID")]
    public Int32 reward2ID;
    [ProtoMember(0x0000000f)]
    [JSonMember]
    [Column("reward2Amount")]
    public Int32 reward2Amount;
    [ProtoMember(0x00000010)]
    [JSonMember]
    [Column("reward2Price")]
    public Int32 reward2Price;
    [ProtoMember(0x00000011)]
    [JSonMember]
    [Column("reward3Type")]
    public Int32 reward3Type;
    [ProtoMember(0x00000012)]
    [JSonMember]
    [Column("reward3ID")]
    public Int32 reward3ID;
    [ProtoMember(0x00000013)]
    [JSonMember]
    [Column("reward3Amount")]
    public Int32 reward3Amount;
    [ProtoMember(0x00000014)]
    [JSonMember]
    [Column("reward3Price")]
    public Int32 reward3Price;
    [ProtoMember(0x00000015)]
    [JSonMember]
    [Column("reward4Type")]
    public Int32 reward4Type;
    [ProtoMember(0x00000016)]
    [JSonMember]
    [Column("reward4ID")]
    public Int32 reward4ID;
    [ProtoMember(0x00000017)]
    [JSonMember]
    [Column("reward4Amount")]
    public Int32 reward4Amount;
    [ProtoMember(0x00000018)]
    [JSonMember]
    [Column("reward4Price")]
    public Int32 reward4Price;
    [ProtoMember(0x00000019)]
    [JSonMember]
    [Column("reward5Type")]
    public Int32 reward5Type;
    [ProtoMember(0x0000001a)]
    [JSonMember]
    [Column("reward5ID")]
    public Int32 reward5ID;
    [ProtoMember(0x0000001b)]
    [JSonMember]
    [Column("reward5Amount")]
    public Int32 reward5Amount;
    [ProtoMember(0x0000001c)]
    [JSonMember]
    [Column("reward5Price")]
    public Int32 reward5Price;
    [ProtoMember(0x0000001d)]
    [JSonMember]
    [Column("reward6Type")]
    public Int32 reward6Type;
    [ProtoMember(0x0000001e)]
    [JSonMember]
    [Column("reward6ID")]
    public Int32 reward6ID;
    [ProtoMember(0x0000001f)]
    [JSonMember]
    [Column("reward6Amount")]
    public Int32 reward6Amount;
    [ProtoMember(0x00000020)]
    [JSonMember]
    [Column("reward6Price")]
    public Int32 reward6Price;
    [ProtoMember(0x00000021)]
    [JSonMember]
    [Column("reward7Type")]
    public Int32 reward7Type;
    [ProtoMember(0x00000022)]
    [JSonMember]
    [Column("reward7ID")]
    public Int32 reward7ID;
    [ProtoMember(0x00000023)]
    [JSonMember]
    [Column("reward7Amount")]
    public Int32 reward7Amount;
    [ProtoMember(0x00000024)]
    [JSonMember]
    [Column("reward7Price")]
    public Int32 reward7Price;

    /// <summary>
    /// Stays null until RewardList is first read. Once built, the list is never rebuilt, so later
    /// changes to the slot fields do not show up in it.
    /// </summary>
    List<CKReward> m_rewardList = null;

    public List<CKReward> RewardList {
        get {
            // The list is filled in slot order 0 to 7, so a reward keeps its relative position but
            // not its slot index. With only reward2Type and reward5Type nonzero, the list holds
            // two entries: slot 2 at index 0 and slot 5 at index 1.
            if (null == m_rewardList) {
                m_rewardList = new List<CKReward>();
                // A type of 0 marks an empty slot, and that slot's ID, amount and price are
                // ignored. For a filled slot, the price field is not copied into the CKReward
                // either.
                if (reward0Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward0Type,
                        id = reward0ID,
                        count = reward0Amount,
                    });
                }
                if (reward1Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward1Type,
                        id = reward1ID,
                        count = reward1Amount,
                    });
                }
                if (reward2Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward2Type,
                        id = reward2ID,
                        count = reward2Amount,
                    });
                }
                if (reward3Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward3Type,
                        id = reward3ID,
                        count = reward3Amount,
                    });
                }
                if (reward4Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward4Type,
                        id = reward4ID,
                        count = reward4Amount,
                    });
                }
                if (reward5Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward5Type,
                        id = reward5ID,
                        count = reward5Amount,
                    });
                }
                if (reward6Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward6Type,
                        id = reward6ID,
                        count = reward6Amount,
                    });
                }
                if (reward7Type != 0) {
                    m_rewardList.Add(new CKReward() {
                        type = reward7Type,
                        id = reward7ID,
                        count = reward7Amount,
                    });
                }

            }
            // Callers get the cached instance itself, so adding to or removing from the returned
            // list changes what every later reader sees. With all eight types 0 it is an empty
            // list, not null.
            return m_rewardList;
        }
    }
}
