/*
 * Configuration rows for story content: sections, dialogue lines, stories, NPCs, roles,
 * announcements and other small records, all read through protobuf-net and CodeTitans JSON. Only
 * SectionContentConf has logic. It turns its Content key into text through Localization.instance,
 * either as stored or with a career-specific variant chosen from a list after the last '@'. Every
 * other class here is a plain holder of fields.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;

[JSonSerializable]
[ProtoContract]
public class SectionInfoConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("SectionId")]
    [JSonMember]
    public int SectionId;
    [ProtoMember(2)]
    [Column("Background")]
    [JSonMember]
    public int Background;
    [ProtoMember(3)]
    [Column("ContentCount")]
    [JSonMember]
    public int ContentCount;
    [ProtoMember(4)]
    [Column("StartContentId")]
    [JSonMember]
    public int StartContentId;
    [ProtoMember(5)]
    [Column("AnnounceId")]
    [JSonMember]
    public int AnnounceId;
    [ProtoMember(6)]
    [Column("StoryID")]
    [JSonMember]
    public int StoryID;
    //[X]}
}

/// <summary>
/// NPCId, NPCType and several flag and index fields are Strings here, while NPCInfoConf stores
/// NPCId and NPCType as ints, so matching the two needs a conversion.
/// </summary>
[JSonSerializable]
[ProtoContract]
public class SectionContentConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("NPCId")]
    [JSonMember]
    public String NPCId;
    [ProtoMember(2)]
    [Column("NPCType")]
    [JSonMember]
    public String NPCType;
    [ProtoMember(3)]
    [Column("ParticipateNPCId")]
    [JSonMember]
    public String ParticipateNPCId;
    [ProtoMember(4)]
    [Column("Content")]
    [JSonMember]
    public String Content;
    [ProtoMember(5)]
	[Column("SectionId")]
	[JSonMember]
	public int SectionId;
	[ProtoMember(6)]
	[Column("SomethingType")]
	[JSonMember]
	public int SomethingType;
	[ProtoMember(7)]
	[Column("BackgroundIndex")]
	[JSonMember]
	public String BackgroundIndex;
	[ProtoMember(8)]
	[Column("NameBackgroundFlag")]
	[JSonMember]
	public String NameBackgroundFlag;
	[ProtoMember(9)]
	[Column("ContentId")]
	[JSonMember]
	public int ContentId;
	[ProtoMember(10)]
	[Column("SomethingId")]
	[JSonMember]
	public int SomethingId;
	[ProtoMember(11)]
	[Column("IsAttack")]
	[JSonMember]
	public int IsAttack;
	[ProtoMember(12)]
	[Column("NPCPositionIndex")]
	[JSonMember]
	public String NPCPositionIndex;
	[ProtoMember(13)]
	[Column("NPCTowardFlag")]
	[JSonMember]
	public String NPCTowardFlag;
	/// <summary>
	/// The Audio field is filled from the BGM column.
	/// </summary>
	[ProtoMember(14)]
	[Column("BGM")]
	[JSonMember]
	public String Audio;
	[ProtoMember(15)]
	[Column("DialogueFrameTowardFlag")]
	[JSonMember]
	public String DialogueFrameTowardFlag;
	[ProtoMember(16)]
	[Column("NPCNameFlag")]
	[JSonMember]
	public String NPCNameFlag;
	//[X]}


    public String ContentValue
    {
        // Looks up the whole Content as one key and ignores the '@' rule below: for Content "k@2"
        // it asks Localization for "k@2" as written.
        get
        {
            return Localization.instance.Get(Content);
        }
    }


    /// <summary>
    /// Splits Content at its last '@' into a base key and a career list. With "greet@1,3", career 3
    /// gives key "greet@3" and career 2 gives "greet". An earlier '@' stays in the base key, so
    /// "a@b@1" with career 2 gives "a@b".
    /// </summary>
    public string GetCententValue(int career)
    {
        //content新规则:  "localeID@策划指定的3种character意志之力,..."
        int pos = Content.LastIndexOf('@');
        if (pos == -1)
        {
            //没有指定具体哪个Character说这句话
            return Localization.instance.Get(Content);
        }
        else
        {
            string localizeKey = Content.Substring(0, pos);
            // A trailing '@' leaves ws empty, so no career matches and the base key is used.
            string ws = Content.Length - 1 > pos ? Content.Substring(pos + 1) : string.Empty;
            // Contains is a substring test on the whole list text, so a list "12" matches careers
            // 1, 2 and 12.
            string key = ws.Contains(career.ToString()) ? localizeKey + "@" + career.ToString() : localizeKey;
            return Localization.instance.Get(key);
        }
    }
}

/// <summary>
/// The Contents field is filled from the Content column; unlike SectionContentConf, this class has
/// no localization helper.
/// </summary>
[JSonSerializable]
[ProtoContract]
public class StoryConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("StoryId")]
    [JSonMember]
    public int StoryId;
    [ProtoMember(2)]
    [Column("StoryImages")]
    [JSonMember]
    public String StoryImages;
	[ProtoMember(3)]
	[Column("SomethingType")]
	[JSonMember]
	public int SomethingType;
	[ProtoMember(4)]
	[Column("SomethingId")]
	[JSonMember]
	public int SomethingId;
	[ProtoMember(5)]
	[Column("Type")]
	[JSonMember]
	public String Type;
	[ProtoMember(6)]
	[Column("SpriteName")]
	[JSonMember]
	public String SpriteName;
	[ProtoMember(7)]
	[Column("Content")]
	[JSonMember]
	public String Contents;
	//[X]}
}

[JSonSerializable]
[ProtoContract]
public class ProgressAnimConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("Id")]
    [JSonMember]
    public int Id;
    [ProtoMember(2)]
	[Column("SomethingType")]
	[JSonMember]
	public int SomethingType;
	[ProtoMember(3)]
	[Column("SomethingId")]
	[JSonMember]
	public int SomethingId;
	//[X]}
}


[ProtoContract]
[JSonSerializable]
public class NPCInfoConf
{
	//[X]{
	[ProtoMember(1)]
	[Column("NPCId")]
	[JSonMember]
	public int NPCId;
	[ProtoMember(2)]
	[Column("NPCType")]
	[JSonMember]
	public int NPCType;
	[ProtoMember(3)]
	[Column("Name")]
	[JSonMember]
	public String Name;
	[ProtoMember(4)]
	[Column("PhotoName")]
	[JSonMember]
	public String PhotoName;
	[ProtoMember(5)]
	[Column("IsMaid")]
	[JSonMember]
	public int IsMaid;
	//[X]}
}

/// <summary>
/// ShowItemConf, StoryConf, ProgressAnimConf and SectionContentConf each carry a SomethingType and
/// SomethingId pair; nothing in this file reads them.
/// </summary>
[JSonSerializable]
[ProtoContract]
public class ShowItemConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("ShowItemId")]
    [JSonMember]
    public int ShowItemId;
    [ProtoMember(2)]
    [Column("ShowItemAtlas")]
    [JSonMember]
    public String ShowItemAtlas;
    [ProtoMember(3)]
    [Column("ShowItemSpriteName")]
    [JSonMember]
    public String ShowItemSpriteName;
	[ProtoMember(4)]
	[Column("SomethingType")]
	[JSonMember]
	public int SomethingType;
	[ProtoMember(5)]
	[Column("SomethingId")]
	[JSonMember]
	public int SomethingId;
	[ProtoMember(6)]
	[Column("ItemName")]
	[JSonMember]
	public String ItemName;
	//[X]}
}

[ProtoContract]
[JSonSerializable]
public class RoleConf
{
	//[X]{
	[ProtoMember(1)]
	[Column("RoleId")]
	[JSonMember]
	public int RoleId;
	[ProtoMember(2)]
	[Column("RolePhoto")]
	[JSonMember]
	public String RolePhoto;
	[ProtoMember(3)]
	[Column("RoleDescription")]
	[JSonMember]
	public String RoleDescription;
	//[X]}
}

/// <summary>
/// CardsId holds the column as one String, and this class does not split it into separate ids.
/// </summary>
[JSonSerializable]
[ProtoContract]
public class SendCardsConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("SendCardsId")]
    [JSonMember]
    public int SendCardsId;
    [ProtoMember(2)]
    [Column("CardsId")]
    [JSonMember]
    public String CardsId;

    //[X]}
}

/// <summary>
/// Content is kept as stored; this class does no Localization lookup.
/// </summary>
[JSonSerializable]
[ProtoContract]
public class AnnounceConf
{
    //[X]{
    [ProtoMember(1)]
    [Column("Id")]
    [JSonMember]
    public int Id;
    [ProtoMember(2)]
    [Column("Content")]
    [JSonMember]
    public String Content;
    [ProtoMember(3)]
    [Column("DoSomethingType")]
    [JSonMember]
    public int DoSomethingType;
    [ProtoMember(4)]
    [Column("DoSomethingId")]
    [JSonMember]
    public int DoSomethingId;
    //[X]}
}
