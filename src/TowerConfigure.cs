/*
 * Tower layout row with six type and state slots, five monster position values, a background
 * string and a direction, serialized through protobuf-net and JSON. levelTypes and levelStates
 * expose the six slots as arrays built on their first read.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

[ProtoContract]
[JSonSerializable]
public class TowerConfigure
{
	[Column("id")]		[ProtoMember(1)]	[JSonMember]	public int ID;

	[Column("type1")]		[ProtoMember(2)]	[JSonMember]	public int type1;

	[Column("state1")]		[ProtoMember(3)]	[JSonMember]	public int state1;

	[Column("monsterPos1")]		[ProtoMember(4)]	[JSonMember]	public int monsterPos1;


	[Column("type2")]		[ProtoMember(5)]	[JSonMember]	public int type2;


	[Column("state2")]		[ProtoMember(6)]	[JSonMember]	public int state2;


	[Column("monsterPos2")]		[ProtoMember(7)]	[JSonMember]	public int monsterPos2;

	[Column("type3")]		[ProtoMember(8)]	[JSonMember]	public int type3;


	[Column("state3")]		[ProtoMember(9)]	[JSonMember]	public int state3;


	[Column("monsterPos3")]		[ProtoMember(10)]	[JSonMember]	public int monsterPos3;

	[Column("type4")]		[ProtoMember(11)]	[JSonMember]	public int type4;


	[Column("state4")]		[ProtoMember(12)]	[JSonMember]	public int state4;


	[Column("monsterPos4")]		[ProtoMember(13)]	[JSonMember]	public int monsterPos4;

	[Column("type5")]		[ProtoMember(14)]	[JSonMember]	public int type5;


	[Column("state5")]		[ProtoMember(15)]	[JSonMember]	public int state5;


	[Column("monsterPos5")]		[ProtoMember(16)]	[JSonMember]	public int monsterPos5;

	[Column("type6")]		[ProtoMember(17)]	[JSonMember]	public int type6;


	[Column("state6")]		[ProtoMember(18)]	[JSonMember]	public int state6;


	[Column("towerBg")]		[ProtoMember(19)]	[JSonMember]	public string towerBg;


	[Column("PosDirection")]		[ProtoMember(20)]	[JSonMember]	public int posDirection;

	/// <summary>
	/// Built once from type1 through type6 in slot order, so index 0 is type1. The same array is
	/// returned on every read, so a caller writing into it changes what later readers see, and
	/// later edits to the typeN fields are not reflected.
	/// </summary>
	private int[] m_levelTypes;

	public int[] levelTypes
	{
		get
		{
			if (m_levelTypes == null)
			{
				m_levelTypes = new int[]{type1, type2, type3, type4, type5, type6};
			}
			return m_levelTypes;
		}
	}

	/// <summary>
	/// Cached in the same way as levelTypes, from state1 through state6, so levelStates[i] lines up
	/// with levelTypes[i].
	/// </summary>
	private int[] m_levelStates;

	public int[] levelStates
	{
		get
		{
			if (m_levelStates == null)
			{
				m_levelStates = new int[]{state1, state2, state3, state4, state5, state6};
			}
			return m_levelStates;
		}
	}
}
