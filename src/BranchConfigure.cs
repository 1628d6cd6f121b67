/*
 * Holds one configuration row for a branch entry: up to four required maid ids with their forms, a
 * required item, dialog ids, battle targets and rewards. Lazy properties resolve the maid and item
 * ids against the StaticConfigure.ins lists on first read and cache the result, so those lists
 * must be loaded before the first access. The index getters let a caller walk dialogs and battles
 * with one step counter, where steps 2 to 4 carry both a dialog and a battle.
 */
using System.Collections.Generic;

using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class BranchConfigure
{

    [JSonMember][ProtoMember(1)][Column("id")]          public int id;
    [JSonMember][ProtoMember(2)][Column("name")]          public string name;

    /// <summary>
    /// A maid id of zero or below marks an empty slot, and MaidConfs, MaidIDs and MaidForms all
    /// skip such slots.
    /// </summary>
    [JSonMember][ProtoMember(3)][Column("condition_maid1")]   public int condition_maid1;
    [JSonMember][ProtoMember(4)][Column("condition_maid2")]   public int condition_maid2;
    [JSonMember][ProtoMember(5)][Column("condition_maid3")]   public int condition_maid3;
    [JSonMember][ProtoMember(6)][Column("condition_maid4")]   public int condition_maid4;
    [JSonMember][ProtoMember(7)][Column("condition_item")]   public int condition_item;
    
    [JSonMember][ProtoMember(8)][Column("type")]             public int type;

    [JSonMember][ProtoMember(9)][Column("dialog_start")]   public int dialog_start;
    [JSonMember][ProtoMember(10)][Column("dialog1")]        public int dialog1;
    [JSonMember][ProtoMember(11)][Column("dialog2")]        public int dialog2;
    [JSonMember][ProtoMember(12)][Column("dialog3")]        public int dialog3;
    [JSonMember][ProtoMember(13)][Column("dialog4")]        public int dialog4;
    [JSonMember][ProtoMember(14)][Column("dialog_finish")]  public int dialog_finish;
    /// <summary>
    /// GetDialogIdByIndex has no index for dialog_fail, so this field is reachable only by name.
    /// </summary>
    [JSonMember][ProtoMember(15)][Column("dialog_fail")]    public int dialog_fail;

    [JSonMember][ProtoMember(16)][Column("target1")]        public int target1;
    [JSonMember][ProtoMember(17)][Column("target2")]        public int target2;
    [JSonMember][ProtoMember(18)][Column("target3")]        public int target3;
    [JSonMember][ProtoMember(19)][Column("buddy")]          public int buddy;

    [JSonMember][ProtoMember(20)][Column("reward1_type")]          public int reward1_type;
    [JSonMember][ProtoMember(21)][Column("reward1")]          public int reward1;
    [JSonMember][ProtoMember(22)][Column("reward2_type")]          public int reward2_type;
    [JSonMember][ProtoMember(23)][Column("reward2")]          public int reward2;

    /// <summary>
    /// Each form belongs to the maid slot with the same number and appears in MaidForms only when
    /// that slot's condition_maid id is above zero.
    /// </summary>
    [JSonMember][ProtoMember(24)][Column("maid1_form")]       public int maid1_form;
    [JSonMember][ProtoMember(25)][Column("maid2_form")]       public int maid2_form;
    [JSonMember][ProtoMember(26)][Column("maid3_form")]       public int maid3_form;
    [JSonMember][ProtoMember(27)][Column("maid4_form")]       public int maid4_form;

    /// <summary>
    /// Null means not built yet; an empty array is a finished result, so a row with no maids is not
    /// rebuilt on later reads.
    /// </summary>
    private MaidConfigure[] m_maidConfs;
    public MaidConfigure[] MaidConfs
    {
        get
        {
            if (m_maidConfs == null)
            {
                List<MaidConfigure> list = new List<MaidConfigure>();

                // Slots are checked in order 1 to 4, and an id with no match in maids is dropped,
                // so this array can be shorter than MaidIDs and its positions need not line up
                // with MaidForms.
                if (condition_maid1 > 0)
                {
                    MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == condition_maid1);
                    if (conf != null)
                        list.Add(conf);
                }
                if (condition_maid2 > 0)
                {
                    MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == condition_maid2);
                    if (conf != null)
                        list.Add(conf);
                }
                if (condition_maid3 > 0)
                {
                    MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == condition_maid3);
                    if (conf != null)
                        list.Add(conf);
                }
                if (condition_maid4 > 0)
                {
                    MaidConfigure conf = StaticConfigure.ins.maids.Find(x => x.id == condition_maid4);
                    if (conf != null)
                        list.Add(conf);
                }
                // Cached from the first read, so later changes to the ids or to the maids list are
                // not reflected here.
                m_maidConfs = list.ToArray();
            }
            return m_maidConfs;
        }
    }

    private ItemConfigure m_itemConf;
    public ItemConfigure ItemConf
    {
        get
        {
            // This test runs before the cache, so a non-positive item id always yields null.
            if (condition_item <= 0)
                return null;

            // A failed lookup leaves the cache null, so the search repeats on every read until a
            // matching item exists.
            if (m_itemConf == null)
                m_itemConf = StaticConfigure.ins.items.Find(x => x.ItemId == condition_item);

            return m_itemConf;
        }
    }

    private int[] m_maidIDs;
    public int[] MaidIDs
    {
        get
        {
            if (m_maidIDs == null)
            {
                List<int> list = new List<int>();

                // Example: maid ids 5, 0, 8, 0 give [5, 8].
                if (condition_maid1 > 0)
                    list.Add(condition_maid1);
                if (condition_maid2 > 0)
                    list.Add(condition_maid2);
                if (condition_maid3 > 0)
                    list.Add(condition_maid3);
                if (condition_maid4 > 0)
                    list.Add(condition_maid4);

                m_maidIDs = list.ToArray();
            }
            return m_maidIDs;
        }
    }
    private int[] m_maidForms;
    public int[] MaidForms
    {
        get
        {
            if (m_maidForms == null)
            {
                List<int> list = new List<int>();

                // The test is on the maid id, not the form, so a form of 0 is kept and the array
                // stays parallel to MaidIDs; maid ids 5, 0, 8, 0 with forms 1, 2, 3, 4 give [1,
                // 3].
                if (condition_maid1 > 0)
                    list.Add(maid1_form);
                if (condition_maid2 > 0)
                    list.Add(maid2_form);
                if (condition_maid3 > 0)
                    list.Add(maid3_form);
                if (condition_maid4 > 0)
                    list.Add(maid4_form);


                m_maidForms = list.ToArray();
            }
            return m_maidForms;
        }
    }

    /// <summary>
    /// Index 1 gives the start dialog, 2 to 5 give dialog1 to dialog4, and 6 gives the finish
    /// dialog; any other index, 0 included, returns 0.
    /// </summary>
    public int GetDialogIdByIndex(int index)
    {
        int ret = 0;
        switch (index)
        {
            case 1:
                ret = dialog_start;
                break;
            case 2:
                ret = dialog1;
                break;
            case 3:
                ret = dialog2;
                break;
            case 4:
                ret = dialog3;
                break;
            case 5:
                ret = dialog4;
                break;
            case 6:
                ret = dialog_finish;
                break;
            default:
                break;
        }
        return ret;
    }

    /// <summary>
    /// Only indices 2, 3 and 4 map to target1 to target3, the same steps that give dialog1 to
    /// dialog3; every other index returns 0.
    /// </summary>
    public int GetBattleIdByIndex(int index)
    {
        int ret = 0;
        switch (index)
        {
            case 2:
                ret = target1;
                break;
            case 3:
                ret = target2;
                break;
            case 4:
                ret = target3;
                break;
            default:
                break;
        }
        return ret;
    }

}
