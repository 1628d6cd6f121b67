/*
 * Maps one tower battle row of a type, a boss flag, up to five NPC ids, a monster picture and an
 * ignoreAssist value, with no logic.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class PVEBattleTowerConfigure {
    [ProtoMember(1)][JSonMember][Column("id")]
    public int id;
    [ProtoMember(2)][JSonMember][Column("type")]
    public int type;             //0.单对单，1.多兵对单
    [ProtoMember(3)][JSonMember][Column("boss")]
    public int boss;             //是否Boss
    /// <summary>
    /// The five NPC id slots take protobuf tags 4 to 8, so their numbering differs from the tags on
    /// the same names in PVEBattleConfigure.
    /// </summary>
    [ProtoMember(4)][JSonMember][Column("battleNPC1")]
    public int battleNPC1;
    [ProtoMember(5)][JSonMember][Column("battleNPC2")]
    public int battleNPC2;
    [ProtoMember(6)][JSonMember][Column("battleNPC3")]
    public int battleNPC3;
    [ProtoMember(7)][JSonMember][Column("battleNPC4")]
    public int battleNPC4;
    [ProtoMember(8)][JSonMember][Column("battleNPC5")]
    public int battleNPC5;
    [ProtoMember(9)][JSonMember][Column("monsterPic")]
    public string monsterPic;
    [ProtoMember(10)][JSonMember][Column("ignoreAssist")]
    public int ignoreAssist;
}
