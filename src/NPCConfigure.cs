/*
 * Holds one battle NPC row and turns it into a BattleUnit and its ConfInfo. GetBattleUnit takes
 * identity, owner, position and side flag from the caller, and level, hp, atk and def from the
 * row, then fills Conf from GetConfInfo. GetConfInfo reads SkillConfs, which resolves the four
 * skill ids once through MaidConfigure.AddSkillConf and caches the result, then splits it into
 * active and passive id lists. The drop, exp and money fields are not read here.
 */
using System.Collections.Generic;
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class NPCConfigure {
    /// <summary>
    /// Several Column names differ from the field names (e.g. "Experience" fills exp, "DropNpcid1"
    /// fills dropNPCid1), so table columns map by the Column string.
    /// </summary>
    [JSonMember][ProtoMember(1)][Column("id")]
    public int id;                      //战斗Npc的id
    [JSonMember][ProtoMember(2)][Column("Npcname")]
    public string name;                 //战斗Npc的名字
    [JSonMember][ProtoMember(3)][Column("Boss")]
    public int boss;                    //是否为boss（该字段由客户端处理，服务端只处理为0的npc）
    [JSonMember][ProtoMember(4)][Column("Pictures")]
    public string picture;              //Npc图片
    [JSonMember][ProtoMember(5)][Column("Shape")]
    public int shape;                   //适合站位方阵：0前排、1后排、2全部
    [JSonMember][ProtoMember(6)][Column("Level")]
    public int level;                   //角色等级
    [JSonMember][ProtoMember(7)][Column("Nature")]
    public int nature;                  //属性（魔/灵/天/冥）
    [JSonMember][ProtoMember(8)][Column("Hp")]
    public int hp;                      //生命值
    [JSonMember][ProtoMember(9)][Column("Atk")]
    public int atk;                     //攻击
    [JSonMember][ProtoMember(10)][Column("Def")]
    public int def;                     //防御
    [JSonMember][ProtoMember(11)][Column("Skill1")]
    public int skill1;                  //技能1
    [JSonMember][ProtoMember(12)][Column("Skill2")]
    public int skill2;                  //技能2
    [JSonMember][ProtoMember(13)][Column("Skill3")]
    public int skill3;                  //技能3
    [JSonMember][ProtoMember(14)][Column("Skill4")]
    public int skill4;                  //技能4
    [JSonMember][ProtoMember(15)][Column("Drop1")]
    public int drop1;                   //npc掉落概率-精兵绘卷卷轴-金色
    [JSonMember][ProtoMember(16)][Column("Drop2")]
    public int drop2;                   //npc掉落概率-精兵绘卷卷轴-橙色
    [JSonMember][ProtoMember(17)][Column("Drop3")]
    public int drop3;                   //npc掉落概率-精兵绘卷卷轴-紫色
    [JSonMember][ProtoMember(18)][Column("Drop4")]
    public int drop4;                   //npc掉落概率-卷轴-金色
    [JSonMember][ProtoMember(19)][Column("Drop5")]
    public int drop5;                   //npc掉落概率-卷轴-橙色
    [JSonMember][ProtoMember(20)][Column("Drop6")]
    public int drop6;                   //npc掉落概率-卷轴-紫色
    [JSonMember][ProtoMember(21)][Column("Drop7")]
    public int drop7;                   //npc掉落概率-道具
    [JSonMember][ProtoMember(22)][Column("DropNpcid1")]
    public int dropNPCid1;              //掉落NPCid-分类1
    [JSonMember][ProtoMember(23)][Column("DropNpcid2")]
    public int dropNPCid2;              //掉落NPCid-分类2
    [JSonMember][ProtoMember(24)][Column("DropNpcid3")]
    public int dropNPCid3;              //掉落NPCid-分类3
    [JSonMember][ProtoMember(25)][Column("Experience")]
    public int exp;                     //经验值
    [JSonMember][ProtoMember(26)][Column("Money")]
    public int money;                   //金钱
    [JSonMember][ProtoMember(27)][Column("voice")]
    public string voice;                //语音
    [JSonMember][ProtoMember(28)][Column("PlayVoice")]
    public int PlayVoice;               //是否出场播放语音（0表示不播放，1表示播放）
    [JSonMember][ProtoMember(29)][Column("AttackAnim")]
    public int AttackAnim;              //攻击动画

    /// <summary>
    /// 属性（魔/灵/天/冥）
    /// </summary>
    public E_MaidNature Nature {
        // Plain casts both ways with no range check, so any stored int comes back as an
        // E_MaidNature.
        get { return (E_MaidNature)nature; }
        set { nature = (int)value; }
    }

    /// <summary>
    /// Cache for SkillConfs; null until first read, so changing skill1 to skill4 later has no
    /// effect on it.
    /// </summary>
    private SkillConfigure[] m_SkillConfs;
    public SkillConfigure[] SkillConfs {
        get {
            // The same list is passed to AddSkillConf for each id in slot order, so the array
            // keeps skill1-to-skill4 order.
            if (m_SkillConfs == null) {
                List<SkillConfigure> confs = new List<SkillConfigure>();
                MaidConfigure.AddSkillConf(ref confs, skill1);
                MaidConfigure.AddSkillConf(ref confs, skill2);
                MaidConfigure.AddSkillConf(ref confs, skill3);
                MaidConfigure.AddSkillConf(ref confs, skill4);
                m_SkillConfs = confs.ToArray();
            }
            return m_SkillConfs;
        }
    }

    /// <summary>
    /// 获取一个战斗单位
    /// </summary>
    public BattleUnit GetBattleUnit(long guid, long playerID, int position, E_BattleUnitType attr) {
        BattleUnit bu = new BattleUnit();
        bu.m_guid = guid;
        bu.m_playerID = playerID;
        bu.m_ownerID = playerID;//解决召唤我获取数据的问题
        bu.m_cardID = this.id;
        // The row's own level is used, so every unit built from one row has the same level.
        bu.m_level = this.level;
        bu.m_exp = 0;
        // Bitwise OR keeps the NPC flag and the caller's attr flag together in one int.
        bu.m_attribute = (int)E_Attribute.NPC | (int)attr;
        bu.m_maxHealth = this.hp;
        bu.m_health = this.hp;
        bu.m_attack = this.atk;
        bu.m_defence = this.def;
        bu.m_position = position;
        // Conf is built from the same row, so its maxLV and curMaxLV equal m_level.
        bu.Conf = GetConfInfo();
        return bu;
    }

    /// <summary>
    /// 获取一个战斗单位配置信息
    /// </summary>
    public BattleUnit.ConfInfo GetConfInfo() {
        BattleUnit.ConfInfo ci = new BattleUnit.ConfInfo();
        ci.nature = this.Nature;
        ci.maxLV = this.level;
        // The shape field is what fills the rarity slot of ConfInfo.
        ci.rarity = this.shape;
        ci.hp = this.hp;
        ci.atk = this.atk;
        ci.def = this.def;
        ci.spriteName = this.picture;
        ci.voice = this.voice;
        ci.playVoice = this.PlayVoice;
        ci.attackAnim = this.AttackAnim;
        // The stored name is used as a Localization key; ci.name gets the looked-up text.
        ci.name = Localization.instance.Get(this.name);
        ci.curMaxLV = this.level;
        // Empty array rather than null, so bossAtkRatio is never null on return.
        ci.bossAtkRatio = new BossAtkRatio[0];

        List<int> activeSkills = new List<int>(), passiveSkills = new List<int>();
        // Skills typed neither ActiveMajou nor PassiveMajou go into neither list; e.g. four skills
        // typed active, active, passive, other give two active ids and one passive id.
        foreach (SkillConfigure skillConf in this.SkillConfs) {
            if (skillConf.Type == E_SkillType.ActiveMajou) {
                activeSkills.Add(skillConf.id);
            } else if (skillConf.Type == E_SkillType.PassiveMajou) {
                passiveSkills.Add(skillConf.id);
            }
        }
        ci.activeSkills = activeSkills.ToArray();
        ci.passiveSkills = passiveSkills.ToArray();

        return ci;
    }
}
