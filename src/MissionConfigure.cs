/*
 * Holds one configuration row for a mission section: chapter and section numbers and names, a
 * level requirement, two item requirements, dialog ids and battle targets. ConditionItems resolves
 * the two item ids against StaticConfigure.ins.items on first read and caches the array, so the
 * item list must be loaded before then. The index getters share one step counter, with battles
 * only on steps 2 to 4.
 */
using System.Collections.Generic;

using CodeTitans.JSon;
using ProtoBuf;

[JSonSerializable]
[ProtoContract]
public class MissionConfigure
{

    [JSonMember][ProtoMember(1)][Column("id")]         public int id;
    [JSonMember][ProtoMember(2)][Column("chapter")]    public int chapter;
    [JSonMember][ProtoMember(3)][Column("section")]    public int section;

    [JSonMember][ProtoMember(4)][Column("chapter_name")] public string chapterName;
    /// <summary>
    /// The table column is name while the field is sectionName; the Column attribute sets the table
    /// mapping.
    /// </summary>
    [JSonMember][ProtoMember(5)][Column("name")]         public string sectionName;

    [JSonMember][ProtoMember(6)][Column("condition_level")]  public int condition_level;
    [JSonMember][ProtoMember(7)][Column("condition_item1")]  public int condition_item1;
    [JSonMember][ProtoMember(8)][Column("condition_item2")]  public int condition_item2;
    
    [JSonMember][ProtoMember(9)][Column("type")]         public int type;

    [JSonMember][ProtoMember(10)][Column("dialog_start")]  public int dialog_start;
    [JSonMember][ProtoMember(11)][Column("dialog1")]  public int dialog1;
    [JSonMember][ProtoMember(12)][Column("dialog2")]  public int dialog2;
    [JSonMember][ProtoMember(13)][Column("dialog3")]   public int dialog3;
    [JSonMember][ProtoMember(14)][Column("dialog4")]  public int dialog4;
    [JSonMember][ProtoMember(15)][Column("dialog_finish")]  public int dialog_finish;
    [JSonMember][ProtoMember(16)][Column("dialog_fail")]  public int dialog_fail;

    [JSonMember][ProtoMember(17)][Column("target1")]   public int target1;
    [JSonMember][ProtoMember(18)][Column("target2")]   public int target2;
    [JSonMember][ProtoMember(19)][Column("target3")]   public int target3;
    [JSonMember][ProtoMember(20)][Column("buddy")]       public int buddy;
    [JSonMember][ProtoMember(21)][Column("job")]         public int job;

    private ItemConfigure[] m_conditionItems;
    public ItemConfigure[] ConditionItems
    {
        get
        {
            if (m_conditionItems == null)
            {
                List<ItemConfigure> list = new List<ItemConfigure>();

                // Any non-zero id counts as a requirement here, so a negative id is looked up too;
                // an id with no matching item is dropped from the array.
                if (condition_item1 != 0)
                {
                    ItemConfigure conf1 = StaticConfigure.ins.items.Find(x => x.ItemId == condition_item1);
                    if (conf1 != null)
                        list.Add(conf1);
                }
                if (condition_item2 != 0)
                {
                    ItemConfigure conf2 = StaticConfigure.ins.items.Find(x => x.ItemId == condition_item2);
                    if (conf2 != null)
                        list.Add(conf2);
                }

                // An empty array is cached as well, so a mission with no item conditions is built
                // only once and later changes to the ids are not seen.
                m_conditionItems = list.ToArray();
            }
            return m_conditionItems;
        }
    }

    /// <summary>
    /// Index 1 gives the start dialog, 2 to 5 give dialog1 to dialog4, and 6 gives the finish
    /// dialog; other indices return 0, and dialog_fail has no index.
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
    /// Indices 2 to 4 give target1 to target3, matching the steps that carry dialog1 to dialog3;
    /// any other index returns 0.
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
