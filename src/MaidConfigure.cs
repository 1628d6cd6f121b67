/*
 * Holds one maid's static configuration row, which can be filled from a column-mapped table, JSON
 * or protobuf. It turns those raw fields into the values the game uses: a localized display name,
 * stats per level along a growth curve, and a sprite and attack animation per form. It also
 * resolves skill ids into SkillConfigure and AlchemySkillConfigure objects through
 * StaticConfigure.ins, caching each list on first read. GetConfInfo combines these into a
 * BattleUnit.ConfInfo. MaidLevelConfigure is a separate plain row type defined alongside it.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class MaidConfigure
{
    /// <summary>
    /// ProtoMember tags 1 to 60 identify each field in serialized data. Renumbering or reusing a
    /// tag breaks reading of binary config that already exists, so a new field needs a fresh
    /// number.
    /// </summary>
    [Column("id")][JSonMember][ProtoMember(1)]
    public int id;
    [Column("maidNameID")][JSonMember][ProtoMember(2)]
    public string name;
    [Column("maidTitleID")][JSonMember][ProtoMember(3)]
    public string title;
    /// <summary>
    /// Stored as int for serialization; the Nature property casts it to and from E_MaidNature.
    /// </summary>
    [Column("maidNature")][JSonMember][ProtoMember(4)]
    public int nature;
    [Column("maidRarity")][JSonMember][ProtoMember(5)]
    public int rarity;
    [Column("canSoulEnhance")][JSonMember][ProtoMember(6)]
    public int canSoulEnhance;
    [Column("soulGivenCount")][JSonMember][ProtoMember(7)]
    public int soulGivenCount;
    [Column("canSoulCombine")][JSonMember][ProtoMember(8)]
    public int canSoulCombine;
    [Column("combinedMaidID")][JSonMember][ProtoMember(9)]
    public int combinedMaidID;
    [Column("canSoulDismiss")][JSonMember][ProtoMember(10)]
    public int canSoulDismiss;
    /// <summary>
    /// The field name differs from the column it is read from (costPoint).
    /// </summary>
    [Column("costPoint")][JSonMember][ProtoMember(11)]
    public int carriagePoint;

    [Column("form1PicID")][JSonMember][ProtoMember(12)]
    public string pic1;
    [Column("form2PicID")][JSonMember][ProtoMember(13)]
    public string pic2;
    [Column("form3PicID")][JSonMember][ProtoMember(14)]
    public string pic3;
    [Column("brPicID")][JSonMember][ProtoMember(15)]
    public string bgPic;

    [Column("startEXP")][JSonMember][ProtoMember(16)]
    public int startEXP;
    [Column("startLV")][JSonMember][ProtoMember(17)]
    public int startLV;
    [Column("startHP")][JSonMember][ProtoMember(18)]
    public int startHP;
    [Column("startATK")][JSonMember][ProtoMember(19)]
    public int startATK;
    [Column("startDEF")][JSonMember][ProtoMember(20)]
    public int startDEF;
    [Column("startalc")][JSonMember][ProtoMember(21)]
    public int startALC;

    /// <summary>
    /// growType selects a row of MaidExtension.s_growthTypes in GetGrowthType and the icon in
    /// GrowthTypeSpriteName. alcType is cast straight to E_MaidGrowth by GetCardAlchemyValue.
    /// </summary>
    [Column("growType")][JSonMember][ProtoMember(22)]
    public int growType;
    [Column("alcType")][JSonMember][ProtoMember(23)]
    public int alcType;

    [Column("maxLV")][JSonMember][ProtoMember(24)]
    public int maxLV;
    [Column("maxHP")][JSonMember][ProtoMember(25)]
    public int maxHP;
    [Column("maxATK")][JSonMember][ProtoMember(26)]
    public int maxATK;
    [Column("maxDEF")][JSonMember][ProtoMember(27)]
    public int maxDEF;
    [Column("maxalc")][JSonMember][ProtoMember(28)]
    public int maxALC;


    [Column("seCost")][JSonMember][ProtoMember(29)]
    public int seCost;
    [Column("sdGain")][JSonMember][ProtoMember(30)]
    public int sdGain;
    [Column("leaderSkillID")][JSonMember][ProtoMember(31)]
    public int leaderSkillID;



    [Column("activeCharSkill1ID")][JSonMember][ProtoMember(32)]
    public int activeCharSkill1ID;
    [Column("activeCharSkill2ID")][JSonMember][ProtoMember(33)]
    public int activeCharSkill2ID;

    [Column("passiveCharSkill1ID")][JSonMember][ProtoMember(34)]
    public int passiveCharSkill1ID;
    [Column("passiveCharSkill2ID")][JSonMember][ProtoMember(35)]
    public int passiveCharSkill2ID;
    [Column("passiveCharSkill3ID")][JSonMember][ProtoMember(36)]
    public int passiveCharSkill3ID;

    [Column("alchemySkill1ID")][JSonMember][ProtoMember(37)]
    public int alchemySkill1ID;
    [Column("alchemySkill2ID")][JSonMember][ProtoMember(38)]
    public int alchemySkill2ID;


    [Column("activeComboSkill1ID")][JSonMember][ProtoMember(39)]
    public int activeComboSkill1ID;
    [Column("activeComboSkill2ID")][JSonMember][ProtoMember(40)]
    public int activeComboSkill2ID;
    [Column("activeComboSkill3ID")][JSonMember][ProtoMember(41)]
    public int activeComboSkill3ID;
    [Column("passiveComboSkill1ID")][JSonMember][ProtoMember(42)]
    public int passiveComboSkill1ID;
    [Column("passiveComboSkill2ID")][JSonMember][ProtoMember(43)]
    public int passiveComboSkill2ID;
    [Column("passiveComboSkill3ID")][JSonMember][ProtoMember(44)]
    public int passiveComboSkill3ID;

    [Column("alchemyComboSkill1ID")][JSonMember][ProtoMember(45)]
    public int alchemyComboSkill1ID;
    [Column("alchemyComboSkill2ID")][JSonMember][ProtoMember(46)]
    public int alchemyComboSkill2ID;
    [Column("alchemyComboSkill3ID")][JSonMember][ProtoMember(47)]
    public int alchemyComboSkill3ID;


    [Column("normalATKAnim1ID")][JSonMember][ProtoMember(48)]
    public int normalATKAnim1ID;
    [Column("normalATKAnim2ID")][JSonMember][ProtoMember(49)]
    public int normalATKAnim2ID;
    [Column("normalATKAnim3ID")][JSonMember][ProtoMember(50)]
    public int normalATKAnim3ID;
    [Column("maidDescID")][JSonMember][ProtoMember(51)]
    public string maidDescID;
    [Column("voice")][JSonMember][ProtoMember(52)]
    public string voice;

    [Column("CollectId")][JSonMember][ProtoMember(53)]
    public int collectId;
    [Column("isBornHuman")][JSonMember][ProtoMember(54)]
    public int isBornHuman;
    [Column("maidEvolveLevel")][JSonMember][ProtoMember(55)]
    public int maidEvolveLevel;
    [Column("maidType")][JSonMember][ProtoMember(56)]
    public int maidType;
    [Column("seGoldCost")][JSonMember][ProtoMember(57)]
    public int seGoldCost;
    [Column("canSoulSacrifice")][JSonMember][ProtoMember(58)]
    public int canSoulSacrifice;

    [Column("riseitemID")][JSonMember][ProtoMember(59)]
    public int riseitemID;
    [Column("riseitemNum")][JSonMember][ProtoMember(60)]
    public int riseitemNum;

    /// <summary>
    /// Filled lazily by LeaderSkillConf. It stays null while no matching skill is found, so a
    /// missing skill is searched for again on every access.
    /// </summary>
    public SkillConfigure m_leaderSkillConf = null;

    public string FullName
    {
        get
        {
            // If the localized title is null or empty, only the localized name is returned;
            // otherwise the result is the title and name joined by "・".
            string t = Localization.instance.Get(title);
            return string.IsNullOrEmpty(t) ? Localization.instance.Get(name) : (t + "・" + Localization.instance.Get(name));
        }
    }

    public E_MaidNature  Nature
    {
        get { return (E_MaidNature)nature; }
        set { nature = (int)value; }
    }

    public E_MaidType Type
    {
        get { return (E_MaidType)maidType; }
        set { maidType = (int)value; }
    }

    public string GrowthTypeSpriteName
    {
        get
        {
            // 0 gives the average icon, 1 to 7 (and any negative value) the early icon, and above
            // 7 the late icon. This only chooses a sprite; the actual stat curves come from
            // GetGrowthType.
            return growType == 0 ? "icon_GrowAverage" : growType <= 7 ? "icon_GrowEarly" : "icon_GrowLate";
        }
    }

    public E_MaidGrowth GetGrowthType(E_MaidGrowthIndex index)
    {
        // growType indexes the outer table and the stat index indexes the inner one, so both must
        // be valid positions in that table.
        return MaidExtension.s_growthTypes[growType][(int)index];
    }

    /// <summary>
    /// Health, attack and defence each take their own curve from the growth table but share maxLV
    /// as the cap, and they pass SCCount through for the percentage bonus.
    /// </summary>
    public int GetCardHealth(int curLv, int SCCount)
    {
        E_MaidGrowth gt = GetGrowthType(E_MaidGrowthIndex.HP);
        return GetCardAttributes(gt, startHP, maxHP, curLv, maxLV, SCCount);
    }

    public int GetCardAttack(int curLv, int SCCount)
    {
        E_MaidGrowth gt = GetGrowthType(E_MaidGrowthIndex.ATK);
        return GetCardAttributes(gt, startATK, maxATK, curLv, maxLV, SCCount);
    }

    public int GetCardDefence(int curLv, int SCCount)
    {
        E_MaidGrowth gt = GetGrowthType(E_MaidGrowthIndex.DEF);
        return GetCardAttributes(gt, startDEF, maxDEF, curLv, maxLV, SCCount);
    }

    public int GetCardAlchemyValue(int curLv)
    {
        // Alchemy uses alcType directly as its curve instead of the table, and it passes 0 as
        // SCCount, so it never gets the bonus.
        E_MaidGrowth gt = (E_MaidGrowth)alcType;
        return GetCardAttributes(gt, startALC, maxALC, curLv, maxLV, 0);
    }

    public string GetSpriteName(int form)
    {
        // Form 0 gives pic1, form 1 gives pic2, and any other value, including negatives, gives
        // pic3. GetAttackAnim uses the same mapping.
        return form == 0 ? pic1 : form == 1 ? pic2 : pic3;
    }

    public int GetAttackAnim(int form)
    {
        return form == 0 ? normalATKAnim1ID : form == 1 ? normalATKAnim2ID : normalATKAnim3ID;
    }


    /// <summary>
    /// Interpolates from initVal at level 1 toward maxVal along the chosen curve. At or above maxLv
    /// it returns maxVal without using the curve. The float result is truncated to int at the end.
    /// </summary>
    private static int GetCardAttributes(E_MaidGrowth growthType, 
        int initVal, int maxVal, int curLv, int maxLv, int SCCount)
    {
        float val = 0;

        if (curLv >= maxLv)
            val = maxVal;
        else
        {
            float difAvg = 0;
            switch (growthType)
            {
                case E_MaidGrowth.Early:
                    // The gap is spread over the triangular number maxLv(maxLv+1)/2, and gains are
                    // largest at low levels. Example with init 100, max 1000 and maxLv 10: difAvg
                    // is 900/55, about 16.36. curLv 1 gives a term of 0, so the value is 100.
                    // curLv 5 gives 4*12 - 14 = 34, so the value is about 656.
                    difAvg = (maxVal - initVal) / ((maxLv + 1f) * maxLv / 2f);
                    val = initVal + difAvg * ((curLv - 1f) * (maxLv + 2f) - ((1f + curLv) * curLv / 2f - 1f));
                    break;
                case E_MaidGrowth.Average:
                    // This guard avoids dividing by zero in maxLv - 1 when the maid has only one
                    // level.
                    if (maxLv <= 1)
                        val = initVal;
                    else
                    {
                        // Linear growth. With init 100, max 1000 and maxLv 10 the step is 100, so
                        // curLv 5 gives 500.
                        difAvg = (maxVal - initVal) / (maxLv - 1f);
                        val = initVal + difAvg * (curLv - 1f);
                    }
                    break;
                case E_MaidGrowth.Late:
                     // Uses the same difAvg as Early, but gains start small and grow. With init
                     // 100, max 1000 and maxLv 10: curLv 5 gives 15 - 1 - 4 = 10, about 263. curLv
                     // 9 gives 36, about 689.
                     difAvg = (maxVal - initVal) / ((maxLv + 1f) * maxLv / 2f);
                     val = initVal + difAvg * ((1f + curLv) * curLv / 2f - 1f - (curLv - 1f));
                    break;
                // Any curve value outside the three cases throws, including an alcType that
                // matches no enum member.
                default:
                    throw new System.ArgumentException("invalid growthType : " + growthType);
            }
        }

        // The bonus is applied after the curve and also to the maxVal case. SCCount 5 multiplies
        // by 1.1, so 500 becomes 550.
        val *= 1 + SCCount * 0.02f;

        return (int)val;
    }

    /// <summary>
    /// Skips ids of 0 or less and adds the first skill in StaticConfigure.ins.skills whose id
    /// matches. An id with no match is dropped silently, so the result can hold fewer entries than
    /// there are slots. AddAlchemySkillConf does the same over alchemySkills.
    /// </summary>
    public static void AddSkillConf(ref System.Collections.Generic.List<SkillConfigure> skillConfs, int skillID)
    {
        if (skillID <= 0) return;

        var sc = StaticConfigure.ins.skills.Find((x) => x.id == skillID);

        if (sc != null)
            skillConfs.Add(sc);
    }

    private static void AddAlchemySkillConf(ref System.Collections.Generic.List<AlchemySkillConfigure> skillConfs, int skillID)
    {
        if (skillID <= 0) return;

        var sc = StaticConfigure.ins.alchemySkills.Find((x) => x.id == skillID);

        if (sc != null)
            skillConfs.Add(sc);
    }

    public SkillConfigure LeaderSkillConf
    {
        get
        {
            // A leaderSkillID of 0 or less returns null without a lookup.
            if (m_leaderSkillConf == null && leaderSkillID > 0)
            {
                m_leaderSkillConf = StaticConfigure.ins.skills.Find((x) => x.id == leaderSkillID);
            }
            return m_leaderSkillConf;
        }
    }

    /// <summary>
    /// Each array is built once per instance on first read; later changes to the skill id fields
    /// are not reflected.
    /// </summary>
    private SkillConfigure[] m_maidSkillConfs = null;
    private SkillConfigure[] m_maidComboConfs = null;
    private AlchemySkillConfigure[] m_alchemySkillConfs = null;
    private AlchemySkillConfigure[] m_alchemyComboConfs = null;

    public SkillConfigure[] MaidSkillConfs
    {
        get
        {
            if (m_maidSkillConfs == null)
            {
                System.Collections.Generic.List<SkillConfigure> skillConfs = new System.Collections.Generic.List<SkillConfigure>();
                // Entries follow the call order: the two active skills, then the three passive
                // ones.
                AddSkillConf(ref skillConfs, activeCharSkill1ID); AddSkillConf(ref skillConfs, activeCharSkill2ID);
                AddSkillConf(ref skillConfs, passiveCharSkill1ID); AddSkillConf(ref skillConfs, passiveCharSkill2ID);
                AddSkillConf(ref skillConfs, passiveCharSkill3ID);
                m_maidSkillConfs = skillConfs.ToArray();
            }
            return m_maidSkillConfs;
        }
    }

    public SkillConfigure[] MaidComboConfs
    {
        get
        {
            if (m_maidComboConfs == null)
            {
                System.Collections.Generic.List<SkillConfigure> skillConfs = new System.Collections.Generic.List<SkillConfigure>();
                AddSkillConf(ref skillConfs, activeComboSkill1ID); AddSkillConf(ref skillConfs, activeComboSkill2ID);
                AddSkillConf(ref skillConfs, activeComboSkill3ID); AddSkillConf(ref skillConfs, passiveComboSkill1ID);
                AddSkillConf(ref skillConfs, passiveComboSkill2ID); AddSkillConf(ref skillConfs, passiveComboSkill3ID);
                m_maidComboConfs = skillConfs.ToArray();
            }
            return m_maidComboConfs;
        }
    }

    public AlchemySkillConfigure[] AlchemySkillConfs
    {
        get
        {
            if (m_alchemySkillConfs == null)
            {
                System.Collections.Generic.List<AlchemySkillConfigure> skillConfs = new System.Collections.Generic.List<AlchemySkillConfigure>();
                AddAlchemySkillConf(ref skillConfs, alchemySkill1ID); AddAlchemySkillConf(ref skillConfs, alchemySkill2ID);
                m_alchemySkillConfs = skillConfs.ToArray();
            }
            return m_alchemySkillConfs;
        }
    }

    public AlchemySkillConfigure[] AlchemyComboConfs
    {
        get
        {
            if (m_alchemyComboConfs == null)
            {
                System.Collections.Generic.List<AlchemySkillConfigure> skillConfs = new System.Collections.Generic.List<AlchemySkillConfigure>();
                AddAlchemySkillConf(ref skillConfs, alchemyComboSkill1ID); AddAlchemySkillConf(ref skillConfs, alchemyComboSkill2ID);
                AddAlchemySkillConf(ref skillConfs, alchemyComboSkill3ID);
                m_alchemyComboConfs = skillConfs.ToArray();
            }
            return m_alchemyComboConfs;
        }
    }

    private int[] m_activeSkills = null;

    public int[] ActiveSkills
    {
        get
        {
            if (m_activeSkills == null)
            {
                System.Collections.Generic.List<int> skills = new System.Collections.Generic.List<int>();
                // These arrays hold raw ids rather than configs, so unlike MaidSkillConfs they
                // keep an id even when no skill entry matches it.
                if (activeCharSkill1ID > 0) skills.Add(activeCharSkill1ID);
                if (activeCharSkill2ID > 0) skills.Add(activeCharSkill2ID);
                m_activeSkills = skills.ToArray();
            }
            return m_activeSkills;
        }
    }

    private int[] m_passiveSkills = null;

    public int[] PassiveSkills
    {
        get
        {
            if (m_passiveSkills == null)
            {
                System.Collections.Generic.List<int> skills = new System.Collections.Generic.List<int>();
                if (passiveCharSkill1ID > 0) skills.Add(passiveCharSkill1ID);
                if (passiveCharSkill2ID > 0) skills.Add(passiveCharSkill2ID);
                if (passiveCharSkill3ID > 0) skills.Add(passiveCharSkill3ID);
                m_passiveSkills = skills.ToArray();
            }
            return m_passiveSkills;
        }
    }

    public BattleUnit.ConfInfo GetConfInfo(int curLv
        , int health, int attack, int defence, int form, int SGCount)
    {
        string sprite = GetSpriteName(form);
        // Form 0 gets playVoice 0; every other form gets 1.
        int playVoice = form == 0 ? 0 : 1;
        int atkAnim = GetAttackAnim(form);

        // Starts as an empty array, so ConfInfo never receives null when no boss-ratio row matches
        // this maid's id.
        BossAtkRatio[] bossAtkRatio = new BossAtkRatio[0];
        var bossAtkRatioConf =  StaticConfigure.ins.maidBossAtkRatio
            .Find((x) => x.id == this.id);
        if(null != bossAtkRatioConf)
        {
            bossAtkRatio = bossAtkRatioConf.bossAtkRatio;
        }

        // hp, atk and def come from the caller rather than from the GetCard methods. The skill id
        // arrays are copied through a new List, so changes to the ConfInfo arrays cannot alter the
        // cached ones.
        return new BattleUnit.ConfInfo()
        {
            nature = this.Nature,
            maxLV = this.maxLV,
            rarity = this.rarity,
            hp = health,
            atk = attack,
            def = defence,
            spriteName = sprite,
            activeSkills = new System.Collections.Generic.List<int>(ActiveSkills).ToArray(),
            passiveSkills =  new System.Collections.Generic.List<int>(PassiveSkills).ToArray(),
            voice = this.voice,
            playVoice = playVoice,
            attackAnim = atkAnim,
            name = this.FullName,
            curMaxLV = MaidInfo.GetCurMaxLevel(maxLV, this.soulGivenCount, SGCount),
            canSoulCombine = this.canSoulCombine,
            bossAtkRatio = bossAtkRatio
        };
    }
}

/// <summary>
/// One row pairing a rarity and a level with a nextExp value; it has no logic of its own.
/// </summary>
[ProtoContract]
[JSonSerializable]
public class MaidLevelConfigure
{
    [Column("Rarity")][JSonMember][ProtoMember(1)]
    public int rarity;
    [Column("level")][JSonMember][ProtoMember(2)]
    public int level;
    [Column("NextExp")][JSonMember][ProtoMember(3)]
    public int nextExp;
}
