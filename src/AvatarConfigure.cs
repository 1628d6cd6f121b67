using ProtoBuf;
using CodeTitans.JSon;

/// <summary>
/// 主角头像信息
/// </summary>
[JSonSerializable]
[ProtoContract]
public class AvatarConfigure
{
	/// <summary>
	/// 主角ID
	/// </summary>
	[JSonMember(IsRequired = true)]
	[Column("id")]
	[ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	public int ID;
	
	/// <summary>
	/// 对应的头像id
	/// </summary>
	[JSonMember(IsRequired = true)]
	[Column("headPicId")]
	[ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	public int headPicID;
	
	/// <summary>
	/// 初始体力
	/// </summary>
	[JSonMember(IsRequired = true)]
	[Column("startAP")]
	[ProtoMember(3, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	public int startAP;
	
	/// <summary>
	/// 初始精力
	/// </summary>
	[JSonMember(IsRequired = true)]
	[Column("startSP")]
	[ProtoMember(4, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	public int startSP;
	
	/// <summary>
	/// 初始资金
	/// </summary>
	[JSonMember(IsRequired = true)]
	[Column("startCP")]
	[ProtoMember(5, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	public int startCP;
}
