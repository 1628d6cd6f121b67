/*
 * Maps one PVE battle row of up to five NPC ids, and derives a background name and a music key
 * from its bg and boss fields.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class PVEBattleConfigure {
    [JSonMember][ProtoMember(1)][Column("id")]
    public int id;
    [JSonMember][ProtoMember(2)][Column("type")]
    public int type;            //0 全部按上下阵显示 1 按第3格开始，只显示第3到6格数据(根据配置格数) 2 只显示正式vs正式的战斗
    [JSonMember][ProtoMember(3)][Column("levelId")]
    public int levelId;          //在法阵里的位置
    [JSonMember][ProtoMember(4)][Column("boss")]
    public int boss;             //是否boss
    [JSonMember][ProtoMember(5)][Column("stageId")]
    public int stageId;         //关卡 for 塔战
    [JSonMember][ProtoMember(6)][Column("battleNPC1")]
    public int battleNPC1;      //conf_Npc的id
    [JSonMember][ProtoMember(7)][Column("battleNPC2")]
    public int battleNPC2;
    [JSonMember][ProtoMember(8)][Column("battleNPC3")]
    public int battleNPC3;
    [JSonMember][ProtoMember(9)][Column("battleNPC4")]
    public int battleNPC4;
    [JSonMember][ProtoMember(10)][Column("battleNPC5")]
    public int battleNPC5;
    [JSonMember][ProtoMember(11)][Column("bg")]
    public int bg;

    public string BGPath {
        // Zero falls back to "bg_1"; any other value is appended as is, so bg 3 gives "bg_3" and
        // bg -2 gives "bg_-2".
        get { return bg == 0 ? "bg_1" : "bg_" + bg; }
    }

    public string BGM {
        // Only zero picks the normal track; any nonzero boss value, negative included, picks
        // "BGM_Boss".
        get { return boss == 0 ? "BGM_Battle" : "BGM_Boss"; }
    }
}
