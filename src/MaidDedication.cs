/*
 * Maps one row of soul crystal return bounds and a gold cost, keyed by a string id, with no logic.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class MaidDedication {
    [JSonMember][ProtoMember(1)][Column("id")]
    public string id;                 //今日幸运值

    [JSonMember][ProtoMember(2)][Column("minSoulCrystal")]
    public int minSoulCrystal;        //幸运值最小返还魂晶数

    [JSonMember][ProtoMember(3)][Column("maxSoulCrystal")]
    public int maxSoulCrystal;        //幸运值最大返还魂晶数

    [JSonMember][ProtoMember(4)][Column("costmoney")]
    public int costmoney;             //幸运值随机消耗的人物等级*随机数的金币数
}
