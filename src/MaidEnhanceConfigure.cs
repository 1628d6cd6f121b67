/*
 * Holds one row of a maid enhancement table, giving the per-level gain and the material item id
 * for four attributes: atk, def, hp and alc. Lookups by attribute go through two switches. The
 * matching item configurations are resolved once from StaticConfigure.ins.items and cached per
 * instance.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;


[JSonSerializable]
[ProtoContract]
public class MaidEnhanceConfigure
{
    [JSonMember]
    [ProtoMember(0x00000001)]
    [Column("id")]
    public Int32 id;
    [JSonMember]
    [ProtoMember(0x00000002)]
    [Column("EnhanceLvMax")]
    public Int32 EnhanceLvMax;
    [JSonMember]
    [ProtoMember(0x00000003)]
    [Column("ATKUpPerLv")]
    public Int32 ATKUpPerLv;
    [JSonMember]
    [ProtoMember(0x00000004)]
    [Column("ATKItem")]
    public Int32 ATKItem;
    [JSonMember]
    [ProtoMember(0x00000005)]
    [Column("DEFUpPerLv")]
    public Int32 DEFUpPerLv;
    [JSonMember]
    [ProtoMember(0x00000006)]
    [Column("DEFItem")]
    public Int32 DEFItem;
    [JSonMember]
    [ProtoMember(0x00000007)]
    [Column("HPUpPerLv")]
    public Int32 HPUpPerLv;
    [JSonMember]
    [ProtoMember(0x00000008)]
    [Column("HPItem")]
    public Int32 HPItem;
    [JSonMember]
    [ProtoMember(0x00000009)]
    [Column("ALCUpPerLv")]
    public Int32 ALCUpPerLv;
    [JSonMember]
    [ProtoMember(0x0000000a)]
    [Column("ALCItem")]
    public Int32 ALCItem;

    /// <summary>
    /// Any attribute other than the four handled returns 0 rather than throwing.
    /// </summary>
    public int GetUpPerLv(MaidInfo.E_Attr attr)
    {
        switch (attr)
        {
            case MaidInfo.E_Attr.atk:
                return ATKUpPerLv;
            case MaidInfo.E_Attr.def:
                return DEFUpPerLv;
            case MaidInfo.E_Attr.hp:
                return HPUpPerLv;
            case MaidInfo.E_Attr.alc:
                return ALCUpPerLv;
            default:
                return 0;
        }
    }

    private int GetItemID(MaidInfo.E_Attr attr)
    {
        switch (attr)
        {
            case MaidInfo.E_Attr.atk:
                return ATKItem;
            case MaidInfo.E_Attr.def:
                return DEFItem;
            case MaidInfo.E_Attr.hp:
                return HPItem;
            case MaidInfo.E_Attr.alc:
                return ALCItem;
            default:
                return 0;
        }
    }

    private ItemConfigure[] m_itemConfs = null;
    private ItemConfigure[] ItemConfs
    {
        get
        {
            if (null == m_itemConfs)
            {
                // The cache has four entries, and entry i holds the item whose ItemId equals
                // GetItemID((MaidInfo.E_Attr)i). An entry is null when no item matches. The cache
                // is filled on first access, so the item table must already be loaded by then.
                int c = 4;
                m_itemConfs = new ItemConfigure[c];
                for (int i = 0; i < c; ++i)
                {
                    m_itemConfs[i] = StaticConfigure.ins.items.Find(x => x.ItemId == GetItemID((MaidInfo.E_Attr)i));
                }

            }

            return m_itemConfs;
        }
    }

    public ItemConfigure GetItemConf(MaidInfo.E_Attr attr)
    {
        // Indexing by (int)attr throws IndexOutOfRangeException for any attribute whose value lies
        // outside 0 to 3.
        return ItemConfs[(int)attr];
    }

    static public int MAXEnhanceLevel
    {
        get
        {
            // Reads EnhanceLvMax from the last row of the table, so the row order of maidEnhances
            // decides the result.
            return StaticConfigure.ins.maidEnhances.Tail().EnhanceLvMax;
        }
    }

}
