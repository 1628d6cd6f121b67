/*
 * Holds a configuration row that pairs an id with an integer itemSum.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable]
[ProtoContract]
public class MaidExpansion
{
    [JSonMember][Column("id")][ProtoMember(1)] public int id;
    [JSonMember][Column("itemSum")][ProtoMember(2)] public int itemSum;
}
