/*
 * Holds a configuration row for a purchasable entry: id, name, description, two icon paths and
 * three integer amounts named realGold, gold and mCost.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable]
[ProtoContract]
public class ItemInPurcaseConfigure
{
    /// <summary>
    /// Protobuf tag numbers, not declaration order, identify each field on the wire.
    /// </summary>
    [JSonMember][ProtoMember(1)][Column("id")]             public int id;
    [JSonMember][ProtoMember(2)][Column("realGold")]             public int realGold;
    [JSonMember][ProtoMember(3)][Column("name")]             public string name;
    [JSonMember][ProtoMember(4)][Column("gold")]             public int gold;
    [JSonMember][ProtoMember(5)][Column("mCost")]             public int mCost;
    [JSonMember][ProtoMember(6)][Column("description")]      public string description;
    [JSonMember][ProtoMember(7)][Column("iconUrl")]               public string iconUrl;
    [JSonMember][ProtoMember(8)][Column("goldIcon")]               public string goldIcon;
}
