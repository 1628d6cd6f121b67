/*
 * Holds one assist-boss row, whose fields are filled through the JSON, protobuf and Column
 * attributes, and turns it into battle data. GetBattleUnit builds a BattleUnit from the caller's
 * guid, player, position, side flag and bossLevel, then fills Conf from GetConfInfo with the same
 * bossLevel. GetConfInfo reads SkillConfs, which resolves the six skill ids once and caches the
 * array, and splits the result into active and passive id lists. Because of that cache, editing
 * skill1 to skill6 after the first read changes nothing.
 */
using CodeTitans.JSon;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class AssistBossConfigure {
    /// <summary>
    /// Column names often differ from field names (e.g. "Npcname" fills name, "PassiveSkill1" fills
    /// skill4), so a table maps by the Column string.
    /// </summary>
    [JSonMember][ProtoMember(1)][Column("id")]
    public int id;                      //Npcid
    [JSonMember][ProtoMember(2)][Column("Npcname")]
    public string name;                 //Npc名字
    [JSonMember][ProtoMember(3)][Column("Pictures")]
    public string picture;              //Npc图片
    [JSonMember][ProtoMember(4)][Column("Nature")]
    public int nature;                  //属性（魔/灵/天/冥）
    [JSonMember][ProtoMember(5)][Column("Hp")]
    public int hp;                      //生命值
    [JSonMember][ProtoMember(6)][Column("Atk")]
    public int atk;                     //攻击
    [JSonMember][ProtoMember(7)][Column("Def")]
    public int def;                     //防御
    [JSonMember][ProtoMember(8)][Column("CharSkill1")]
    public int skill1;                  //技能ID
    [JSonMember][ProtoMember(9)][Column("CharSkill2")]
    public int skill2;                  //技能ID2
    [JSonMember][ProtoMember(10)][Column("CharSkill3")]
    public int skill3;                  //技能ID3
    [JSonMember][ProtoMember(11)][Column("PassiveSkill1")]
    public int skill4;                  //被动技能
    [JSonMember][ProtoMember(12)][Column("PassiveSkill2")]
    public int skill5;                  //被动技能2
    [JSonMember][ProtoMember(13)][Column("PassiveSkill3")]
    public int skill6;                  //被动技能3
    [JSonMember][ProtoMember(14)][Column("DisappearTime")]
    public int disappearTime;           //援助Boss消失时间
    [JSonMember][ProtoMember(15)][Column("voice")]
    public string voice;                //语音
    [JSonMember][ProtoMember(16)][Column("PlayVoice")]
    public int PlayVoice;               //是否出场播放语音（0表示不播放，1表示播放）
    [JSonMember][ProtoMember(17)][Column("AttackAnim")]
    public int AttackAnim;              //攻击动画
    [JSonMember][ProtoMember(18)][Column("GrowSpeedRate")]
    public float growSpeedRate;         //增长比率

    /// <summary>
    /// 属性（魔/灵/天/冥）
    /// </summary>
    public E_MaidNature Nature {
        // Plain casts both ways with no range check, so any int in nature comes back as an
        // E_MaidNature even when no member has that number.
        get { return (E_MaidNature)nature; }
        set { nature = (int)value; }
    }

    private SkillConfigure[] m_SkillConfs;
    public SkillConfigure[] SkillConfs {
        get {
            // Built only while the cache is null; each id goes with the same list to
            // MaidConfigure.AddSkillConf in slot order, so the array keeps skill1-to-skill6 order.
            if (m_SkillConfs == null) {
                List<SkillConfigure> confs = new List<SkillConfigure>();
                MaidConfigure.AddSkillConf(ref confs, skill1);
                MaidConfigure.AddSkillConf(ref confs, skill2);
                MaidConfigure.AddSkillConf(ref confs, skill3);
                MaidConfigure.AddSkillConf(ref confs, skill4);
                MaidConfigure.AddSkillConf(ref confs, skill5);
                MaidConfigure.AddSkillConf(ref confs, skill6);
                m_SkillConfs = confs.ToArray();
            }
            return m_SkillConfs;
        }
    }

    /// <summary>
    /// 获取一个战斗单位
    /// </summary>
    public BattleUnit GetBattleUnit(long guid, long playerID, int position, E_BattleUnitType attr, int bossLevel) {
        BattleUnit bu = new BattleUnit();
        bu.m_guid = guid;
        bu.m_playerID = playerID;
        bu.m_ownerID = playerID;//解决召唤我获取数据的问题
        bu.m_cardID = this.id;
        // bossLevel is the only level source; hp, atk and def below are copied from the row with
        // no scaling by it.
        bu.m_level = bossLevel;
        bu.m_exp = 0;
        // Bitwise OR keeps the NPC flag and the caller's attr flag together in one int.
        bu.m_attribute = (int)E_Attribute.NPC | (int)attr;
        bu.NPCType = E_NPCType.SocialBoss;
        bu.m_maxHealth = this.hp;
        bu.m_health = this.hp;
        bu.m_attack = this.atk;
        bu.m_defence = this.def;
        bu.m_position = position;
        bu.Conf = GetConfInfo(bossLevel);
        return bu;
    }

    /// <summary>
    /// 获取一个战斗单位配置信息
    /// </summary>
    public BattleUnit.ConfInfo GetConfInfo(int bossLevel) {
        
        BattleUnit.ConfInfo ci = new BattleUnit.ConfInfo();
        ci.nature = this.Nature;
        ci.maxLV = bossLevel;
        ci.hp = this.hp;
        ci.atk = this.atk;
        ci.def = this.def;
        ci.spriteName = this.picture;
        ci.voice = this.voice;
        ci.playVoice = this.PlayVoice;
        ci.attackAnim = this.AttackAnim;
        // The stored name is used as a Localization key; ci.name receives the looked-up text.
        ci.name = Localization.instance.Get(this.name);
        ci.curMaxLV = bossLevel;
        // An empty array rather than null, so ci.bossAtkRatio is never null on return.
        ci.bossAtkRatio = new BossAtkRatio[0];

        List<int> activeSkills = new List<int>(), passiveSkills = new List<int>();
        // Skills typed neither ActiveMajou nor PassiveMajou are dropped; e.g. three skills typed
        // active, passive and other give one id in each array.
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
