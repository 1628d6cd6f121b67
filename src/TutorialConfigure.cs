/*
 * Defines tutorial data: a table row naming a chapter, section, cover picture and unlock level,
 * and per-step command data that places a picture, a speech bubble, text, a click area and a drop
 * area. Vector3 positions, rotations and scales are not serialized directly. Each group goes
 * through a float[] property whose getter packs the vectors with MonoUtil.Vector3ToArray and whose
 * setter unpacks them with MonoUtil.ArrayToVector3. The initial field values are the layout used
 * when no data overrides them.
 */
using System;
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;


[JSonSerializable]
[ProtoContract]
public class TutorialConfigure
{
    [JSonMember]
    [ProtoMember(0x00000001)]
    [Column("id")]
    public Int32 id;
    [JSonMember]
    [ProtoMember(0x00000002)]
    [Column("chapter")]
    public Int32 chapter;
    [JSonMember]
    [ProtoMember(0x00000003)]
    [Column("section")]
    public Int32 section;
    [JSonMember]
    [ProtoMember(0x00000004)]
    [Column("chapter_name")]
    public String chapterName;
    [JSonMember]
    [ProtoMember(0x00000005)]
    [Column("name")]
    public String sectionName;
    [JSonMember]
    [ProtoMember(0x00000006)]
    [Column("cover_npc")]
    public String picture;
    [JSonMember]
    [ProtoMember(0x00000007)]
    [Column("cover_npc_type")]
    public Int32 pictureType;
    [JSonMember]
    [ProtoMember(0x00000008)]
    [Column("unlockLv")]
    public Int32 unlockLv;
}

[JSonSerializable]
[ProtoContract]
[Serializable]
public class TutorialCommandData
{
    /// <summary>
    /// JSON reads and writes the type as an int through this property, while protobuf uses m_type
    /// directly under tag 2. Both paths end up in the same field.
    /// </summary>
    [JSonMember]
    public int m_iType
    {
        get { return (int)m_type; }
        set { m_type = (E_TutorialType)value; }
    }
    [ProtoMember(2)]
    public E_TutorialType m_type = E_TutorialType.Simple;
    /// <summary>
    /// Protobuf tags here do not follow declaration order: m_id is 1 and m_type is 2. Existing data
    /// depends on these numbers.
    /// </summary>
    [JSonMember]
    [ProtoMember(1)]
    public string m_id = string.Empty;

    [JSonMember]
    [ProtoMember(3)]
    public bool m_extendDetails = false;

    [JSonMember]
    [ProtoMember(4)]
    public string m_prefab = string.Empty;

    [JSonMember]
    [ProtoMember(5)]
    public string m_picture = "npc_fira_1";
    /// <summary>
    /// The getter packs position, rotation and scale in that order, and the setter reads them back
    /// as entries 0, 1 and 2. A value that yields fewer than three vectors, or none, leaves all
    /// three fields unchanged.
    /// </summary>
    [JSonMember]
    [ProtoMember(6)]
    public float[] m_picturePRS
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_picturePos, m_pictureRot, m_pictureScl);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 3)
            {
                m_picturePos = tmp[0];
                m_pictureRot = tmp[1];
                m_pictureScl = tmp[2];
            }
        }
    }
    public Vector3 m_picturePos = new Vector3(-150, 0, 0);
    public Vector3 m_pictureRot;
    public Vector3 m_pictureScl = new Vector3(512, 512, 1.0f);

    [JSonMember]
    [ProtoMember(7)]
    public string m_bubble = string.Empty;
    [JSonMember]
    [ProtoMember(8)]
    public float[] m_bubblePRS
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_bubblePos, m_bubbleRot, m_bubbleScl);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 3)
            {
                m_bubblePos = tmp[0];
                m_bubbleRot = tmp[1];
                m_bubbleScl = tmp[2];
            }
        }
    }
    public Vector3 m_bubblePos = new Vector3(0, -160, 0);
    public Vector3 m_bubbleRot;
    public Vector3 m_bubbleScl = new Vector3(500, 140, 1.0f);
    [JSonMember]
    [ProtoMember(9)]
    public string m_text = "Please touch the screen.";
    /// <summary>
    /// Only the text scale is carried here, as a single vector, and one vector is enough for the
    /// setter to apply it.
    /// </summary>
    [JSonMember]
    [ProtoMember(10)]
    public float[] m_textPRS
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_textScl);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 1)
            {
                m_textScl = tmp[0];
            }
        }
    }
    public Vector3 m_textScl = new Vector3(24, 24, 1.0f);
    [JSonMember]
    [ProtoMember(11)]
    public int m_textLength = 400;

    /// <summary>
    /// Click and drop areas carry position and scale only, in that order, and need at least two
    /// vectors before either field is replaced.
    /// </summary>
    [JSonMember]
    [ProtoMember(12)]
    public float[] m_clickAreaPRS
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_clickAreaPos, m_clickAreaScl);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 2)
            {
                m_clickAreaPos = tmp[0];
                m_clickAreaScl = tmp[1];
            }
        }
    }
    public Vector3 m_clickAreaPos;
    public Vector3 m_clickAreaScl = new Vector3(100, 100, 1.0f);

    [JSonMember]
    [ProtoMember(13)]
    public float[] m_dropAreaPRS
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_dropAreaPos, m_dropAreaScl);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 2)
            {
                m_dropAreaPos = tmp[0];
                m_dropAreaScl = tmp[1];
            }
        }
    }
    public Vector3 m_dropAreaPos = new Vector3(0, -100, 0);
    public Vector3 m_dropAreaScl = new Vector3(100, 100, 1.0f);

    [JSonMember]
    [ProtoMember(14)]
    public float[] m_reservedV3Array
    {
        get
        {
            return MonoUtil.Vector3ToArray(m_reservedV3a, m_reservedV3b);
        }
        set
        {
            var tmp = MonoUtil.ArrayToVector3(value);
            if (null != tmp && tmp.Length >= 2)
            {
                m_reservedV3a = tmp[0];
                m_reservedV3b = tmp[1];
            }
        }
    }
    public Vector3 m_reservedV3a;
    public Vector3 m_reservedV3b;
}

[JSonSerializable]
[ProtoContract]
[Serializable]
public class TutorialCommand
{
    /// <summary>
    /// Initialized to a new instance, so a newly constructed command always has data with the
    /// defaults above.
    /// </summary>
    [JSonMember(SuppressThrowWhenMissing = true)]
    [ProtoMember(1)]
    public TutorialCommandData m_data = new TutorialCommandData();
}
