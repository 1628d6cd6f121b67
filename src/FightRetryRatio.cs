/*
 * Holds a configuration row that pairs an id with a float ratio.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable]
[ProtoContract]
public class FightRetryRatio
{
    [JSonMember][Column("id")][ProtoMember(1)] public int id;
    [JSonMember][Column("ratio")][ProtoMember(2)] public float ratio;
}
