/*
 * Holds one combo row of up to eight maid ids, marked for column, JSON and protobuf mapping.
 * MaidConfs turns these ids into MaidConfigure entries from StaticConfigure.ins.maids, building
 * the list on first read and caching it.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeTitans.JSon;
using CodeTitans.JSon.Reflection;
using ProtoBuf;

[ProtoContract]
[JSonSerializable]
public class ComboMaidConfigure
{
	[JSonMemberAttribute][ColumnAttribute("id")][ProtoMember(1)]
	public int id;
	/// <summary>
	/// Each slot holds a maid id; zero or negative marks the slot as unused.
	/// </summary>
	[JSonMemberAttribute][ColumnAttribute("maid1")][ProtoMember(2)]
	public int maid1;
	[JSonMemberAttribute][ColumnAttribute("maid2")][ProtoMember(3)]
	public int maid2;
	[JSonMemberAttribute][ColumnAttribute("maid3")][ProtoMember(4)]
	public int maid3;
	[JSonMemberAttribute][ColumnAttribute("maid4")][ProtoMember(5)]
	public int maid4;
	[JSonMemberAttribute][ColumnAttribute("maid5")][ProtoMember(6)]
	public int maid5;
	[JSonMemberAttribute][ColumnAttribute("maid6")][ProtoMember(7)]
	public int maid6;
	[JSonMemberAttribute][ColumnAttribute("maid7")][ProtoMember(8)]
	public int maid7;
	[JSonMemberAttribute][ColumnAttribute("maid8")][ProtoMember(9)]
	public int maid8;

	private static void AddMaidConf(ref List<MaidConfigure> maidConfs, int maidID)
	{
		if (maidID <= 0)
		{
			return;
		}
		// Find returns the first maid with this id, and an id with no match is dropped without
		// error.
		MaidConfigure maidConfig = StaticConfigure.ins.maids.Find(x => x.id == maidID);
		if (maidConfig != null)
		{
			maidConfs.Add(maidConfig);
		}
	}

	private MaidConfigure[] m_maidConfs;
	public MaidConfigure[] MaidConfs
	{
		get
		{
			// The array is built once and kept, so later changes to maid1..maid8 are not
			// reflected. Slot order is kept: maid1=5, maid2=0, maid3=7 gives [maid 5, maid 7] when
			// both ids are found.
			if (this.m_maidConfs == null)
			{
				List<MaidConfigure> maidConfs = new List<MaidConfigure>();
				AddMaidConf(ref maidConfs, maid1);
				AddMaidConf(ref maidConfs, maid2);
				AddMaidConf(ref maidConfs, maid3);
				AddMaidConf(ref maidConfs, maid4);
				AddMaidConf(ref maidConfs, maid5);
				AddMaidConf(ref maidConfs, maid6);
				AddMaidConf(ref maidConfs, maid7);
				AddMaidConf(ref maidConfs, maid8);
				this.m_maidConfs = maidConfs.ToArray();
			}
			return this.m_maidConfs;
		}
	}
}
