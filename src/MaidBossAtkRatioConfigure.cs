/*
 * Maps one row of up to four boss id and attack value pairs, and exposes the filled pairs as a
 * cached BossAtkRatio array. The array is built on first read and reused afterwards, so later
 * edits to the slot fields are not reflected.
 */
using System.Collections.Generic;
using CodeTitans.JSon;
using ProtoBuf;

/// <summary>
/// Plain pair of a boss id and its ratio value, built only by the bossAtkRatio getter.
/// </summary>
public class BossAtkRatio {
    public int bossID;                  //BossID
    public int ratio;                   //BOSS技攻击倍率比
}

[ProtoContract]
[JSonSerializable]
public class MaidBossAtkRatioConfigure {
    [JSonMember][ProtoMember(1)][Column("id")]
    public int id;                      //生命值ID
    [JSonMember][ProtoMember(2)][Column("atkBonusBOSS1ID")]
    public int atkBonusBOSS1ID;         //mBOSS1ID
    [JSonMember][ProtoMember(3)][Column("atkBonusValue1")]
    public int atkBonusValue1;          //mIncrease1ID:mRate1ID
    [JSonMember][ProtoMember(4)][Column("atkBonusBOSS2ID")]
    public int atkBonusBOSS2ID;         //mBOSS2ID
    [JSonMember][ProtoMember(5)][Column("atkBonusValue2")]
    public int atkBonusValue2;          //mIncrease2ID:mRate2ID
    [JSonMember][ProtoMember(6)][Column("atkBonusBOSS3ID")]
    public int atkBonusBOSS3ID;         //mBOSS3ID
    [JSonMember][ProtoMember(7)][Column("atkBonusValue3")]
    public int atkBonusValue3;          //mIncrease3ID:mRate3ID
    [JSonMember][ProtoMember(8)][Column("atkBonusBOSS4ID")]
    public int atkBonusBOSS4ID;         //mBOSS4ID
    [JSonMember][ProtoMember(9)][Column("atkBonusValue4")]
    public int atkBonusValue4;          //mIncrease4ID:mRate4ID

    /// <summary>
    /// Null until the first read of bossAtkRatio.
    /// </summary>
    private BossAtkRatio[] m_bossAtkRatio;
    public BossAtkRatio[] bossAtkRatio {
        get {
            if (m_bossAtkRatio == null) {
                List<BossAtkRatio> lst = new List<BossAtkRatio>();
                // Only slots with a boss id above zero are kept, in slot order; e.g. ids 5, 0, 7,
                // 0 give two entries, (5, value1) and (7, value3), and value2 and value4 are
                // dropped even if nonzero.
                if (atkBonusBOSS1ID > 0) {
                    BossAtkRatio ba = new BossAtkRatio();
                    ba.bossID = this.atkBonusBOSS1ID;
                    ba.ratio = this.atkBonusValue1;
                    lst.Add(ba);
                }
                if (atkBonusBOSS2ID > 0) {
                    BossAtkRatio ba = new BossAtkRatio();
                    ba.bossID = this.atkBonusBOSS2ID;
                    ba.ratio = this.atkBonusValue2;
                    lst.Add(ba);
                }
                if (atkBonusBOSS3ID > 0) {
                    BossAtkRatio ba = new BossAtkRatio();
                    ba.bossID = this.atkBonusBOSS3ID;
                    ba.ratio = this.atkBonusValue3;
                    lst.Add(ba);
                }
                if (atkBonusBOSS4ID > 0) {
                    BossAtkRatio ba = new BossAtkRatio();
                    ba.bossID = this.atkBonusBOSS4ID;
                    ba.ratio = this.atkBonusValue4;
                    lst.Add(ba);
                }

                // An empty array, never null, when no slot has a positive id.
                m_bossAtkRatio = lst.ToArray();
            }
            return m_bossAtkRatio;
        }
    }
}
