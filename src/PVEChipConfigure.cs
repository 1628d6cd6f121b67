/*
 * One PVE chip row linking a chip item id to a maid id and the number of chips required. The two
 * cached properties look up the matching item and maid config in StaticConfigure.ins on first read
 * and keep the first match.
 */
using CodeTitans.JSon;
using ProtoBuf;


[ProtoContract]
[JSonSerializable]
public class PVEChipConfigure
{
    [Column("id")][JSonMember][ProtoMember(1)]
    public int pveChipID;
    [Column("maidID")][JSonMember][ProtoMember(2)]
    public int maidID;
    [Column("requireChips")][JSonMember][ProtoMember(3)]
    public int requireChips;

    private ItemConfigure m_itemConf;
    public ItemConfigure CachedItemConf
    {
        get
        {
            // On a miss the cache stays null and the search runs again on every access.
            if (m_itemConf == null)
                m_itemConf = StaticConfigure.ins.items.Find(x => x.ItemId == pveChipID);
            return m_itemConf;
        }
    }

    private MaidConfigure m_maidConf;
    public MaidConfigure CachedMaidConf
    {
        get
        {
            if (m_maidConf == null)
                m_maidConf = StaticConfigure.ins.maids.Find(x => x.id == maidID);
            return m_maidConf;
        }
    }
}
