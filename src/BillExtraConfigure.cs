/*
 * Describes one timed extra for a bill id. Begin and end times are kept as raw strings, and
 * nothing here parses them.
 */
using CodeTitans.JSon;
using ProtoBuf;

[ProtoContract, JSonSerializable]
public class BillExtraConfigure
{
	[ProtoMember(1), Column("id"), JSonMember]
	public int ID;
	[ProtoMember(2), Column("beginTime"), JSonMember]
	public string BeginTime;
	[ProtoMember(3), Column("endTime"), JSonMember]
	public string EndTime;
	[ProtoMember(4), Column("billID"), JSonMember]
	public float BillID;
	/// <summary>
	/// Column add fills Increment and column bDuring fills ConstantFlag, so column and field names
	/// do not match here.
	/// </summary>
	[ProtoMember(5), Column("add"), JSonMember]
	public int Increment;
	[ProtoMember(6), Column("bDuring"), JSonMember]
	public int ConstantFlag;
}
