/*
 * Row linking a formula id to a mission id, read through protobuf-net and CodeTitans JSON.
 */
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class MissionFormulaNeedId
{
    //[X]{
    [ProtoMember(1)]
    [Column("formulaid")]
    [JSonMember]
    public int FormulaId;
    [ProtoMember(2)]
    [Column("missionid")]
    [JSonMember]
    public int MissionId;
    //[X]}
}
