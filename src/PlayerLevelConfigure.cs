/*
 * Holds one per-level row with the experience value, starting CP, friend limit and match cost for
 * a player level; the rank column maps to the level field.
 */
using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable]
[ProtoContract]
public class PlayerLevelConfigure
{
    //等级
    [JSonMember][ProtoMember(1)][Column("rank")]        public int level;
    [JSonMember][ProtoMember(2)][Column("exp")]         public int exp;
    //玩家初始化CP
    [JSonMember][ProtoMember(3)][Column("cp")]          public int cp;
    //最大好友数量
    [JSonMember][ProtoMember(4)][Column("maxFriend")]   public int maxFriend;
    [JSonMember][ProtoMember(5)][Column("matchCost")]   public int matchCost;
}
