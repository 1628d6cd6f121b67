/*
 * One PVP temple row whose single cost is split into gold and silver amounts according to
 * costType.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class PVPTempleConfigure
{
    [Column("id")][JSonMember][ProtoMember(1)]
    public int id;
    [Column("unlockLv")][JSonMember][ProtoMember(2)]
    public int unlockLv;
    [Column("costType")][JSonMember][ProtoMember(3)]
    public int costType;
    [Column("cost")][JSonMember][ProtoMember(4)]
    public int cost;
    [Column("guideTimes")][JSonMember][ProtoMember(5)]
    public int guideTimes;
    [Column("maxGuideTimes")][JSonMember][ProtoMember(6)]
    public int maxGuideTimes;

    /// <summary>
    /// costType 0 charges gold and 1 charges silver; any other value makes both 0. For example,
    /// cost 50 with costType 1 gives 0 gold and 50 silver.
    /// </summary>
    public int guideCostGoldCoin { get { return costType == 0 ? cost : 0; } }
    public int guideCostSilverCoin { get { return costType == 1 ? cost : 0; } }

}
