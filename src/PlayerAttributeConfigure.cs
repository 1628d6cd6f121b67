/*
 * Holds one configuration row of player-wide limits and costs: caps and recovery amounts for AP,
 * BP, sweep points and ASP, friend-point values, bag and maid capacities, unlock levels, and
 * various gold or BP costs. The class has only fields, so every value comes from the loaded table
 * or serialized data, and a field the data leaves unset keeps the C# default of 0.
 */
using CodeTitans.JSon;
using ProtoBuf;



[JSonSerializable]
[ProtoContract]
public class PlayerAttributeConfigure
{

    /// <summary>
    /// The resources come in max and recovery pairs: maxAP with APRecovery, maxBP with BPRecovery,
    /// maxSweepPoint with SweepPointRecovery and maxASP with ASPRecovery.
    /// </summary>
    [JSonMember][ProtoMember(1)][Column("maxAP")]                   public int maxAP;
    [JSonMember][ProtoMember(2)][Column("APRecovery")]              public int APRecovery;
    [JSonMember][ProtoMember(3)][Column("maxBP")]                   public int maxBP;
    [JSonMember][ProtoMember(4)][Column("BPRecovery")]              public int BPRecovery;

    [JSonMember][ProtoMember(5)][Column("maxSweepPoint")]           public int maxSweepPoint;
    [JSonMember][ProtoMember(6)][Column("SweepPointRecovery")]      public int SweepPointRecovery;

    [JSonMember][ProtoMember(7)][Column("friendPoint")]             public int friendPoint;
    [JSonMember][ProtoMember(8)][Column("strangerPoint")]           public int strangerPoint;
    [JSonMember][ProtoMember(9)][Column("maxMaidCount")]            public int maxMaidCount;
    /// <summary>
    /// Tags run from 1 to 40 in declaration order without gaps, so a new field needs an unused tag
    /// above 40 for existing protobuf data to keep reading correctly.
    /// </summary>
    [JSonMember][ProtoMember(10)][Column("batDldConcurrent")]       public int batDldConcurrent;
    [JSonMember][ProtoMember(11)][Column("isOpenGiftCode")]         public int isOpenGiftCode;
    [JSonMember][ProtoMember(12)][Column("expaMaidMax")]            public int expaMaidMax;
    [JSonMember][ProtoMember(13)][Column("reliveGold")]             public int reliveGold;
    [JSonMember][ProtoMember(14)][Column("openActivityLv")]         public int openActivityLv;
    [JSonMember][ProtoMember(15)][Column("oldPVPBPCost")]           public int oldPVPBPCost;
    [JSonMember][ProtoMember(16)][Column("ladderBPCost")]           public int ladderBPCost;
    [JSonMember][ProtoMember(17)][Column("ladderEliteSearchGold")]  public int ladderEliteSearchGold;
    [JSonMember][ProtoMember(18)][Column("pvpEntityValidTime")]     public int pvpEntityValidTime;
    [JSonMember][ProtoMember(19)][Column("ladderEliteSearchVIP")]   public int ladderEliteSearchVIP; 
    [JSonMember][ProtoMember(20)][Column("ladderSeeThroughCost")]   public int ladderSeeThroughCost; 
    [JSonMember][ProtoMember(21)][Column("ladderSession")]         public int ladderSession; 
    [JSonMember][ProtoMember(22)][Column("worshipMoney")]           public int worshipMoney;
    [JSonMember][ProtoMember(23)][Column("localizationMode")]       public int localizationMode;
    [JSonMember][ProtoMember(24)][Column("towerLv")]                public int towerLv;
    [JSonMember][ProtoMember(25)][Column("towerVipLv")]             public int towerVipLv;
    [JSonMember][ProtoMember(26)][Column("bagMax")]                 public int bagMax;
    [JSonMember][ProtoMember(27)][Column("bagMailMax")]             public int bagMailMax;
    [JSonMember][ProtoMember(28)][Column("maidExpaMax")]            public int maidExpaMax;

    [JSonMember][ProtoMember(29)][Column("friendPointMax")]         public int friendPointMax;
    [JSonMember][ProtoMember(30)][Column("collectLv")]              public int collectLv;
    [JSonMember][ProtoMember(31)][Column("maxASP")]                 public int maxASP; //agent sp
    /// <summary>
    /// The Column string and the field name differ in case here, ASPRecovery against aSPRecovery,
    /// and the table mapping follows the Column string.
    /// </summary>
    [JSonMember][ProtoMember(32)][Column("ASPRecovery")]            public int aSPRecovery;
    /// <summary>
    /// This and bossCallRelive are the only float fields in the row; all the others are int.
    /// </summary>
    [JSonMember][ProtoMember(33)][Column("ASPchargeBonus")]        public float aSPchargeBonus;
    [JSonMember][ProtoMember(34)][Column("SbossDailyForceReborn")] public int sBossDailyForceReborn;
    [JSonMember][ProtoMember(35)][Column("APDailyBuyCount")]       public int APDailyBuyCount;         // AP 每日最大购买次数

    [JSonMember][ProtoMember(36)][Column("alchemyAccelarateGold")]  public int alchemyAccelarateGold;   //炼金加速单次扣金币
    [JSonMember][ProtoMember(37)][Column("bossCallRelive")]    public float bossCallRelive;         // BOSS 联机复活减少时间
    [JSonMember][ProtoMember(38)][Column("MysticalID")]    public int MysticalID;         // 神秘人物
    [JSonMember][ProtoMember(39)][Column("OpenLvAB")]    public int openLvAB;         // 开启第二个活动的等级
    [JSonMember][ProtoMember(40)][Column("FP2SP")]    public int fP2SP;         // 1点友情点换10点体力。

}
