/*
 * Row holding an AP increase, apPlus, with its unlockLv and unlockVIPLv values; some field names
 * differ in case from their columns, such as APplus becoming apPlus.
 */
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class PlayerAPConfigure
{
    //[X]{
    [ProtoMember(1)]
    [Column("id")]
    [JSonMember]
    public int id;
    [ProtoMember(2)]
    [Column("APplus")]
    [JSonMember]
    public int apPlus;
    [ProtoMember(3)]
    [Column("unlockLv")]
    [JSonMember]
    public int unlockLv;
    [ProtoMember(4)]
    [Column("unlockVipLv")]
    [JSonMember]
    public int unlockVIPLv;
    //[X]}
}
