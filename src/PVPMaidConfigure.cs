/*
 * One PVP maid row with icons, an unlock level, a description, and the ids of a normal and a
 * special MaidConfigure. The two properties resolve those ids against StaticConfigure.ins.maids
 * lazily and cache the first match for later reads.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class PVPMaidConfigure
{
    [Column("id")][JSonMember][ProtoMember(1)]
    public int id;
    [Column("name")][JSonMember][ProtoMember(2)]
    public string name;

    [Column("pieceIcon")][JSonMember][ProtoMember(3)]
    public string pieceIcon;
    [Column("stoneIcon")][JSonMember][ProtoMember(4)]
    public string stoneIcon;

    [Column("unlockLv")][JSonMember][ProtoMember(5)]
    public int unlockLv;

    [Column("normalMaidID")][JSonMember][ProtoMember(6)]
    public int normalMaidID;
    [Column("specialMaidID")][JSonMember][ProtoMember(7)]
    public int specialMaidID;

    [Column("desc")][JSonMember][ProtoMember(8)]
    public string desc;

    private MaidConfigure m_cachedNormalConf;
    private MaidConfigure m_cachedSpecialConf;

    public  MaidConfigure CachedNormalConf
    {
        get
        {
            if (m_cachedNormalConf == null)
            {
                m_cachedNormalConf = StaticConfigure.ins.maids.Find(x => x.id == normalMaidID);
                // When no maid matches, Debug.Log is called with a false condition and a message
                // containing the id, and null is returned. Because the cache stays null, each
                // later access searches and logs again.
                if (m_cachedNormalConf == null)
                {
                    Debug.Log(null != m_cachedNormalConf, "找不到PVP女仆[normalMaidID]" + normalMaidID + "对应的配置信息");
                }
                
            }
            return m_cachedNormalConf;
        }
    }

    public MaidConfigure CachedSpecialConf
    {
        get
        {
            if (m_cachedSpecialConf == null)
            {
                m_cachedSpecialConf = StaticConfigure.ins.maids.Find(x => x.id == specialMaidID);
                if (m_cachedSpecialConf == null)
                {
                    Debug.Log(null != m_cachedSpecialConf, "找不到PVP女仆[specialMaidID]" + specialMaidID + "对应的配置信息");

                }
                
            }
            return m_cachedSpecialConf;
        }
    }
}
