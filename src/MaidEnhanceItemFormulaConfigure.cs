/*
 * Computes how many enhancement items a maid needs as the product of two quadratics, one in rarity
 * and one in target level, whose coefficients come from data.
 */
using UnityEngine;
using ProtoBuf;
using CodeTitans.JSon;

[ProtoContract]
[JSonSerializable]
public class MaidEnhanceItemFormulaConfigure
{
    [ProtoMember(1)]
    [JSonMember]
    [Column("rareSqrtFactor")]
    public float rareSqrtFactor;
    [ProtoMember(2)]
    [JSonMember]
    [Column("rareLinrFactor")]
    public float rareLinrFactor;
    [ProtoMember(3)]
    [JSonMember]
    [Column("rareConst")]
    public float rareConst;
    [ProtoMember(4)]
    [JSonMember]
    [Column("lvSqrtFactor")]
    public float lvSqrtFactor;
    [ProtoMember(5)]
    [JSonMember]
    [Column("lvLinrFactor")]
    public float lvLinrFactor;
    [ProtoMember(6)]
    [JSonMember]
    [Column("lvConst")]
    public float lvConst;

    /// <summary>
    /// 获取Rare等级品质升强化材料的需求量（从Level1开始）
    /// </summary>
    /// <param name="rarity">女仆品质</param>
    /// <param name="targetLevel">目标强化等级</param>
    /// <returns>所需的数量</returns>
    public int GetItemCount(int rarity, int targetLevel)
    {
        // Example: with rare factors 0, 1, 0 and level factors 1, 0, 0, rarity 3 and level 2 give
        // 3 * 4 = 12. A product of 12.7 would floor to 12.
        var count = (rareSqrtFactor * rarity * rarity + rareLinrFactor * rarity + rareConst) * (lvSqrtFactor * targetLevel * targetLevel + lvLinrFactor * targetLevel + lvConst);
        return Mathf.FloorToInt(count);
    }
}
