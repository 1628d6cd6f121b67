/*
 * Holds the player's serialized profile. Timestamp fields go over the wire as int properties,
 * which ServerTime converts to and from the DateTime fields the logic uses. AP, BP, SP and sweep
 * points are each stored as the amount at the last use plus that use's time. The current amount
 * adds one point for every full recovery interval since then, capped at a maximum taken from
 * configuration and VIP level; the Use methods subtract and move the timestamp. In the CN region,
 * sweep points instead refill fully once a day has passed. The class also derives VIP and alchemy
 * levels and keeps a bit-packed collection record.
 */
using System;
using System.Linq;
using Apollo;
using ProtoBuf;
using UnityEngine;
using CodeTitans.JSon;
using Config;

[ProtoContract]
[JSonSerializable]
public class ProfileInfo
{
	[ProtoMember(1), JSonMember]	public string name;
	[ProtoMember(2), JSonMember]	public int lv = 0;
	/// <summary>
	/// Reading converts dtUseAPTime, and writing replaces it. The other int time properties follow
	/// the same pattern for their DateTime fields.
	/// </summary>
	[ProtoMember(18), JSonMember(SuppressThrowWhenMissing = true)]
											public int useAPTime {
												get { return ServerTime.DateTime2CPPTime(dtUseAPTime); }
												set { dtUseAPTime = ServerTime.CPPTime2DateTime(value); }
											}
	[ProtoMember(3), JSonMember]	public int AP = 0;
	[ProtoMember(19), JSonMember(SuppressThrowWhenMissing = true)]
											public int useBPTime {
												get { return ServerTime.DateTime2CPPTime(dtUseBPTime); }
												set { dtUseBPTime = ServerTime.CPPTime2DateTime(value);}
											}
	[ProtoMember(4), JSonMember]	public int BP = 0;
	[ProtoMember(5), JSonMember]	public int CP = 0;
	[ProtoMember(6), JSonMember]	public int FP = 0;
	[ProtoMember(7), JSonMember]	public int exp = 0;
	[ProtoMember(8), JSonMember]	public int Aexp = 0;
	[ProtoMember(9), JSonMember]	public int money = 0;
	[ProtoMember(10), JSonMember]	public int gold = 0;
	[ProtoMember(11), JSonMember]	public int gachaticket = 0;
	[ProtoMember(12), JSonMember]	public long[] formation = new long[12];
	[ProtoMember(13), JSonMember]	public int[] itemformation;
	[ProtoMember(22), JSonMember]
									public int lastSCTime
									{
										get { return ServerTime.DateTime2CPPTime(dtLastSCTime); }
										set { dtLastSCTime = ServerTime.CPPTime2DateTime(value);}
									}
	[ProtoMember(14), JSonMember]	public long[] alchemyformation;
	[ProtoMember(15), JSonMember]	public long captain = 0;
	[ProtoMember(16), JSonMember]	public int missionId = 0;
	[ProtoMember(17), JSonMember]	public int missionState = 0;
	[ProtoMember(20), JSonMember]	public int career;
	[ProtoMember(21), JSonMember(SuppressThrowWhenMissing = true)] public int notify = 0;
	[ProtoMember(23), JSonMember]	public int pkWin = 0;
	[ProtoMember(24), JSonMember]	public int pkLose = 0;
	[ProtoMember(25), JSonMember(SuppressThrowWhenMissing = true)]	public int dailyFlag = 0;
	[ProtoMember(26), JSonMember(SuppressThrowWhenMissing = true)]	public int alchemyAssistCount = 0;
	[ProtoMember(27), JSonMember(SuppressThrowWhenMissing = true)]	public int sayHelloCount = 0;
	[ProtoMember(29), JSonMember(SuppressThrowWhenMissing = true)]	public int missionChapter = 0;
	/// <summary>
	/// Packs tutorialFlag into the high 16 bits and tutorialIndex into the low 16. For example,
	/// flag 2 and index 5 give (2 &lt;&lt; 16) + 5 = 131077, and setting 131077 splits back into
	/// index 5 and flag 2.
	/// </summary>
	[ProtoMember(30), JSonMember(SuppressThrowWhenMissing = true)]
															public int guideFlag	{
																						get { return (tutorialFlag << 16) + (tutorialIndex & 0xFFFF); }
																						set {tutorialIndex = (value & 0xFFFF);
																						tutorialFlag = (value >> 16);}
																					}
	[ProtoMember(31), JSonMember(SuppressThrowWhenMissing = true)]	public int lastMysteryGachaTime = 0;
	/// <summary>
	/// Two bits per collectible and sixteen collectibles per element; SetCollection and
	/// GetCollection grow the array on demand.
	/// </summary>
	[ProtoMember(32), JSonMember(SuppressThrowWhenMissing = true)]	public uint[] collection;
	[ProtoMember(34), JSonMember(SuppressThrowWhenMissing = true)]	public int sweepPoint = 0;
	[ProtoMember(35), JSonMember(SuppressThrowWhenMissing = true)]
															public int lastSweepTime
															{
																get
																{
																	return ServerTime.DateTime2CPPTime(dtUseSweepPointTime);
																}
																set { dtUseSweepPointTime = ServerTime.CPPTime2DateTime(value); }
															}
	[ProtoMember(36), JSonMember(SuppressThrowWhenMissing = true)]	public int additiveMaidSlot = 0;
	[ProtoMember(37), JSonMember(SuppressThrowWhenMissing = true)]	public int monthly = 0; // card of month
	[ProtoMember(38), JSonMember(SuppressThrowWhenMissing = true)]	public int vip = 0;
	[ProtoMember(39), JSonMember(SuppressThrowWhenMissing = true)]	public int goldrealin= 0;     // 真實累積消費
	[ProtoMember(40), JSonMember(SuppressThrowWhenMissing = true)]	public long tower_captain = 0; // 决斗塔队长卡
	[ProtoMember(41), JSonMember(SuppressThrowWhenMissing = true)]	public long[] tower_formation = new long[12]; // 决斗塔队伍
	[ProtoMember(42), JSonMember(SuppressThrowWhenMissing = true)]	public int SP = 0;
	[ProtoMember(43), JSonMember(SuppressThrowWhenMissing = true)]
															public int useSPTime
															{
																get { return ServerTime.DateTime2CPPTime(dtUseSPTime); }
																set { dtUseSPTime = ServerTime.CPPTime2DateTime(value); }
															}
	[ProtoMember(44), JSonMember(SuppressThrowWhenMissing = true)]			public int soulCrystal = 0;
	[ProtoMember(45), JSonMember(SuppressThrowWhenMissing = true)]			public int achievementFlag0;
	[ProtoMember(46), JSonMember(SuppressThrowWhenMissing = true)]			public int achievementFlag1;
	[ProtoMember(47), JSonMember(SuppressThrowWhenMissing = true)]			public int monthlyShineFlag;
	[ProtoMember(48), JSonMember(SuppressThrowWhenMissing = true)]			public int socBossFRTimes; // SocBoss战绩查询次数

	/// <summary>
	/// These DateTime fields carry no serialization attributes; they reach the wire only through
	/// the matching int properties.
	/// </summary>
	public DateTime dtUseAPTime = DateTime.MinValue;	// AP恢复计时计算起始时间
	public DateTime dtUseBPTime = DateTime.MinValue;	// BP恢复计时计算起始时间
	public DateTime dtLastSCTime = DateTime.MinValue;	// 升级神器上次冷却的时间
	public DateTime dtUseSweepPointTime = DateTime.MinValue;// 每日挂机点，恢复计时计算起始时间
	public DateTime dtUseSPTime = DateTime.MinValue;	// SP恢复计费起始时间

	public int tutorialIndex;														public int tutorialFlag;

	/// <summary>
	/// Caps Aexp at NextExp of the last alchemyExp entry. If that value were 5000, an Aexp of 6200
	/// would read as 5000.
	/// </summary>
	public int GetAexp()
	{
		return Aexp > StaticConfigure.ins.alchemyExp[StaticConfigure.ins.alchemyExp.Length - 1].NextExp ? StaticConfigure.ins.alchemyExp[StaticConfigure.ins.alchemyExp.Length - 1].NextExp : Aexp;
	}

	/// <summary>
	/// A negative additiveMaidSlot counts as zero.
	/// </summary>
	public int MaxMaidCount		{
										get { return StaticConfigure.ins.playerAttr.maxMaidCount + (additiveMaidSlot > 0 ? additiveMaidSlot : 0); } // 递送卡让玩家增加的女仆槽位会加在总数里面，如果玩家想使用递送卡可以比设计的总数多。
									}
	/// <summary>
	/// Clamped from above only; a negative vip passes through unchanged.
	/// </summary>
	public int vipLv			{
										get { return vip > MaxVIPLevel ? MaxVIPLevel : vip; }
									}
	/// <summary>
	/// Indexes vipConfigures by the raw vip value, limited to MaxVIPLevel - 1. With vip 3 it
	/// returns vipConfigures[3].Recharge.
	/// </summary>
	public int VipLVExp			{
										get { int vipLV = vip;
											if (vipLV >= MaxVIPLevel){vipLV = MaxVIPLevel - 1;}
											return StaticConfigure.ins.vipConfigures[vipLV].Recharge;
										}
									}
	public int vipExp			{
										get { return goldrealin; }		// 玩家当前累积消费钻石的数量 （历史数值）
									}
	/// <summary>
	/// monthly is read as an end time in CPP time, so the countdown turns negative once it has
	/// passed.
	/// </summary>
	public bool IsMonthlyPlayer	{
										get { return ServerTime.CPPTime2DateTime(monthly) > ServerTime.Now; }
									}
	public TimeSpan MonthlyCountdown	{
											get { return ServerTime.CPPTime2DateTime(monthly) - ServerTime.Now; }
										}

	/// <summary>
	/// Derived on every read. AP itself holds the amount as of dtUseAPTime, not the current amount.
	/// </summary>
	public int CurAP	{
								get { return GetCurAP(AP, MaxAP, dtUseAPTime, StaticConfigure.ins.playerAttr.APRecovery); }
							}
	public int CurBP	{
								get { return GetCurAP(BP, MaxBP, dtUseBPTime, StaticConfigure.ins.playerAttr.BPRecovery); }
							}
	public int CurSP	{
								get { return GetCurAP(SP, MaxSP, dtUseSPTime, StaticConfigure.ins.playerAttr.aSPRecovery); }
							}
	public int CurSweepPoint	{
									// Outside CN, sweep points refill over time like AP. In CN
									// they stay at the stored value until a full day has passed
									// since the use from full that started the day, then jump to
									// the maximum.
									get { if (StaticConfigure.APP_REAGION != "CN")
											{ return GetCurAP(sweepPoint, MaxSweepPoint, dtUseSweepPointTime, StaticConfigure.ins.playerAttr.SweepPointRecovery);}
										  else
											{ return ServerTime.Now < dtUseSweepPointTime.AddDays(1) ? sweepPoint : MaxSweepPoint;}
										}
								}
	/// <summary>
	/// Outside CN the cap adds the VIP entry's AdditiveAP. In CN, playerAPs is scanned from last to
	/// first, and the first entry whose VIP or level requirement is met gives the bonus, or 0 if
	/// none is met. With entries {vip 1, lv 10, +5} and {vip 3, lv 30, +10}, a level-35 player at
	/// vip 0 gets +10.
	/// </summary>
	public int MaxAP	{
							get
							{
								if (StaticConfigure.APP_REAGION != "CN")
								{
									VIPConfigure conf = GetVIPConfigure();
									int maxAP = StaticConfigure.ins.playerAttr.maxAP;
									return conf == null ? maxAP : maxAP + conf.AdditiveAP;
								}
								int apPlus = 0;
								for (int i = StaticConfigure.ins.playerAPs.Length - 1; i >= 0; i--)
								{
									PlayerAPConfigure apCfg = StaticConfigure.ins.playerAPs[i];
									if (vipLv >= apCfg.unlockVIPLv || lv >= apCfg.unlockLv)
									{
										apPlus = apCfg.apPlus;
										break;
									}
								}
								return StaticConfigure.ins.playerAttr.maxAP + apPlus;
							}
						}
	public int MaxBP	{
							get { return StaticConfigure.ins.playerAttr.maxBP; }
						}
	/// <summary>
	/// Uses index vipLv - 1, so VIP 2 adds vipConfigures[1].SweepTime to the base maximum.
	/// </summary>
	public int MaxSweepPoint {
								get {
									if (vipLv > 0)
									{
										return StaticConfigure.ins.vipConfigures[vipLv - 1].SweepTime + StaticConfigure.ins.playerAttr.maxSweepPoint;
									}
									return StaticConfigure.ins.playerAttr.maxSweepPoint;
								}
							}
	public int MaxSP	{
							get { return StaticConfigure.ins.playerAttr.maxASP; }
						}

	/// <summary>
	/// Returns true when full, and leaves both ref arguments untouched in that case.
	/// </summary>
	public bool IsAPFull(ref DateTime nextRecoverTime, ref DateTime fullRecoverTime)
	{
		return !GetNextAPRecoverTime(AP, MaxAP, dtUseAPTime, StaticConfigure.ins.playerAttr.APRecovery, ref nextRecoverTime, ref fullRecoverTime);
	}

	public bool IsBPFull(ref DateTime nextRecoverTime, ref DateTime fullRecoverTime)
	{
		return !GetNextAPRecoverTime(BP, MaxBP, dtUseBPTime, StaticConfigure.ins.playerAttr.BPRecovery, ref nextRecoverTime, ref fullRecoverTime);
	}

	public bool IsSPFull(ref DateTime nextRecoverTime, ref DateTime fullRecoverTime)
	{
		return !GetNextAPRecoverTime(SP, MaxSP, dtUseSPTime, StaticConfigure.ins.playerAttr.aSPRecovery, ref nextRecoverTime, ref fullRecoverTime);
	}

	public bool IsSweepPointFull(ref DateTime nextRecoverTime, ref DateTime fullRecoverTime)
	{
		if (StaticConfigure.APP_REAGION != "CN")
		{
			return !GetNextAPRecoverTime(sweepPoint, MaxSweepPoint, dtUseSweepPointTime, 
				StaticConfigure.ins.playerAttr.SweepPointRecovery, ref nextRecoverTime, ref fullRecoverTime);
		}
			
		// CN版逻辑
		if (CurSweepPoint == MaxSweepPoint)
		{
			return true;
		}
		else
		{
			// In CN, the next and full recovery times coincide, one day after the use that started the day.
			nextRecoverTime = dtUseSweepPointTime.AddDays(1);
			fullRecoverTime = nextRecoverTime;
			return false;
		}
	}

	public bool UseAP(int consume)
	{
		return TryUseAP(ref AP, MaxAP, ref dtUseAPTime, StaticConfigure.ins.playerAttr.APRecovery, consume);
	}

	public bool UseBP(int consume)
	{
		return TryUseAP(ref BP, MaxBP, ref dtUseBPTime, StaticConfigure.ins.playerAttr.BPRecovery, consume);
	}

	public bool UseSP(int consume)
	{
		return TryUseAP(ref SP, MaxSP, ref dtUseSPTime, StaticConfigure.ins.playerAttr.aSPRecovery, consume);
	}

	public bool UseSweepPoint(int consume)
	{
		if (StaticConfigure.APP_REAGION != "CN")
		{
			return TryUseAP(ref sweepPoint, MaxSweepPoint, ref dtUseSweepPointTime, StaticConfigure.ins.playerAttr.SweepPointRecovery, consume);
		}

		// CN版逻辑: spends what CurSweepPoint shows; a use from full starts the day, later uses keep it.
		int currentSweepPoint = CurSweepPoint;
		if (currentSweepPoint < consume)
		{
			return false;
		}
		if (currentSweepPoint >= MaxSweepPoint)
		{
			dtUseSweepPointTime = ServerTime.Now;
		}
		sweepPoint = currentSweepPoint - consume;
		return true;
	}

	/// <summary>
	/// Takes the Id of the last configuration entry as the highest VIP level, so the table must end
	/// with its highest Id.
	/// </summary>
	public int MaxVIPLevel
	{
		get { return StaticConfigure.ins.vipConfigures.Last().Id; }
	}

	/// <summary>
	/// Looks up by Id, unlike VipLVExp and MaxSweepPoint, which index by position.
	/// </summary>
	public VIPConfigure GetVIPConfigure()
	{
		if (vipLv < 1)
		{
			return null;
		}

		int clampedVIPLevel = vipLv > MaxVIPLevel ? MaxVIPLevel : vipLv;
		return StaticConfigure.ins.vipConfigures.Find(x => x.Id == clampedVIPLevel);
	}

	/// <summary>
	/// Each pot holds four consecutive slots of alchemyformation, so a maid at index 9 is in pot 2.
	/// </summary>
	public int GetPotIndexByMaidID(long maidID)
	{
		int index = alchemyformation.IndexOf(maidID);
		if (index == -1)
		{
			return -1;
		}
		return index / 4;
	}

	/// <summary>
	/// Returns the next level's NextExp below the maximum level, the current level's own NextExp at
	/// the maximum, and 0 for level 0.
	/// </summary>
	public int NextAlchemyLevelExp()
	{
		var nextExp = 0;

		if (AlchemyLevel() >= 1 && AlchemyLevel() < Global.ALCHEMY_LEVEL_MAX)
		{
			nextExp = StaticConfigure.ins.alchemyExp.Find(x => x.Level == AlchemyLevel() + 1).NextExp;
		}
		else if (AlchemyLevel() == Global.ALCHEMY_LEVEL_MAX)
		{
			nextExp = StaticConfigure.ins.alchemyExp.Find(x => x.Level == AlchemyLevel()).NextExp;
		}
		
		return nextExp;
	}

	/// <summary>
	/// Walks adjacent pairs of the DataCenter threshold table. With levels 1, 2, 3 at NextExp 0,
	/// 100, 300, an exp of 150 gives level 2 and 300 gives level 3. An exp outside every pair
	/// leaves the result 0.
	/// </summary>
	public int AlchemyLevel()
	{
		int curExpLevel = 0;
		AlchemyLevelNeedExp[] levelExpArray = SingletonProvider<DataCenter>.Instance.AlchemyLevelNeedExp;
		for (int i = 0; i < levelExpArray.Length - 1; i++)
		{
			AlchemyLevelNeedExp NearestSmallLevel = levelExpArray[i];
			AlchemyLevelNeedExp NearestLargeLevel = levelExpArray[i+1];
			if(GetAexp() == NearestSmallLevel.NextExp)
			{
				curExpLevel = NearestSmallLevel.Level;
				break;
			}
			if(GetAexp() > NearestSmallLevel.NextExp && GetAexp() < NearestLargeLevel.NextExp)
			{
				curExpLevel = NearestSmallLevel.Level;
				break;
			}
			if(GetAexp() == NearestLargeLevel.NextExp)
			{
				curExpLevel = NearestLargeLevel.Level;
				break;
			}
		}
		return curExpLevel;
	}

	/// <summary>
	/// Only ever raises the stored state. For collectId 20, mid is 19, arrayIndex is 1 and
	/// singleIndex is 6, so bits 6–7 of collection[1] are used. Form 1 stores 2, and a later form 0
	/// (value 1) leaves it at 2. form must be 0 to 2 for form + 1 to fit in two bits.
	/// </summary>
	public void SetCollection(MaidConfigure maidConf, int form)
	{
		if (maidConf == null || maidConf.collectId < 1)
		{
			return;
		}

		const int ARRAY_ITEM_SIZE = 16; 		// 32 / 2
		const int CHUNK_BITS = 2;				// 是每个女仆所拥有的位数，每2个为1组，占用2位：00 01 10 11 分别为：没收集、小收集，大收集，超收集
		const int BIT_CLEAR_MASK = 0x03;		// 域的掩码。用于清理所占的bit位。

		var mid = maidConf.collectId - 1;   	// 女仆对应的ID。从零开始。

		var arrayIndex = mid/ARRAY_ITEM_SIZE;	// 算出女仆位于哪组里面。
		var singleIndex = (mid%ARRAY_ITEM_SIZE)*CHUNK_BITS;		// 获取单组中的对应位。 xxxx xxxx xxxx xxxx  xxxx xxxx xxxx xxxx表示占有16组，singleIndex表示是某组中的第几位。

		EnsureCollectionLength(arrayIndex);

		uint c = (collection[arrayIndex] & ((uint)BIT_CLEAR_MASK << singleIndex)) >> singleIndex;		// 获取改组数据。例如可能为11,表示大收集已收集
		if (c < form + 1)		// +1是因为，form是从0开始的，c首先是从1开始的。所以这里要加1
		{
			collection[arrayIndex] &= ~((uint)BIT_CLEAR_MASK << singleIndex);	// 重置该组信息
			collection[arrayIndex] |= (uint)((form + 1) << singleIndex);		// 设置对应女仆收集信息。
		}
	}

	/// <summary>
	/// Grows the array to exactly arrayIndex + 1 elements, keeping the old values; it never
	/// shrinks.
	/// </summary>
	private void EnsureCollectionLength(int arrayIndex)
	{
		if (collection == null)
		{
			collection = new uint[arrayIndex + 1];
		}
		else if (arrayIndex >= collection.Length)
		{
			uint[] tmp = new uint[arrayIndex + 1];
			for (var i = 0; i < collection.Length; ++i)
			{
				tmp[i] = collection[i];
			}
			collection = tmp;
		}
	}

	/// <summary>
	/// Reporting the top state makes IsCollected true for forms 0 to 2 when a config entry has no
	/// collect ID.
	/// </summary>
	const uint UNKNOWN_FORM = 3;

	// 根据女仆配置Id和形态，返回描述女仆图鉴状态的Flag
	public uint GetCollection(MaidConfigure maidConf)
	{
		if (maidConf == null || maidConf.collectId < 1)
		{
			return UNKNOWN_FORM;	// 0-无  1-小  2-大  3-超 ->返回超图鉴状态
		}

		// 下面解释请参考上面实现注释方法
		const int ARRAY_ITEM_SIZE = 16;
		const int CHUNK_BITS = 2;
		const int BIT_CLEAR_MASK = 0x03;

		var mid = maidConf.collectId - 1;
		var arrayIndex = mid/ARRAY_ITEM_SIZE;
		var singleIndex = (mid%ARRAY_ITEM_SIZE)*CHUNK_BITS;

		// Even a read can grow collection here.
		EnsureCollectionLength(arrayIndex);

		return (collection[arrayIndex] & ((uint)BIT_CLEAR_MASK << singleIndex)) >> singleIndex;
	}

	/// <summary>
	/// The stored state is form + 1, so with a stored 2, forms 0 and 1 count as collected and form
	/// 2 does not.
	/// </summary>
	public bool IsCollected(MaidConfigure maidConf, int form)
	{
		uint formFlag = GetCollection(maidConf);
		return formFlag > form;
	}

	/// <summary>
	/// With 10 AP, a maximum of 50, a 360-second interval and 1000 seconds elapsed, 10 + 2 = 12. A
	/// future timestamp counts as no time elapsed.
	/// </summary>
	private static int GetCurAP(int curAP, int maxAP, DateTime useAPTime, int recoverAPTime)
	{
		if (curAP >= maxAP)
		{
			return maxAP;
		}
		
		double intervalSeconds = (ServerTime.Now - useAPTime).TotalSeconds;
		if (intervalSeconds < 0)
		{
			intervalSeconds = 0;
		}
		curAP += (int)(intervalSeconds / recoverAPTime);
		return curAP > maxAP ? maxAP : curAP;
	}

	/// <summary>
	/// Returns true while not yet full. Continuing the 1000-second example, the next point arrives
	/// in 360 - 280 = 80 seconds, and with a maximum of 15, full comes 2 × 360 seconds after that.
	/// </summary>
	private static bool GetNextAPRecoverTime(int curAP, int maxAP, DateTime useAPTime, int recoverAPTime,
											  ref DateTime nextRecoverTime, ref DateTime fullRecoverTime)
	{
		if (curAP >= maxAP)
		{
			return false;
		}

		DateTime now = ServerTime.Now;
		
		double intervalSeconds = (now - useAPTime).TotalSeconds;
		curAP += (int)(intervalSeconds / recoverAPTime);		// 计算出恢复完满体力的时间
		if (curAP >= maxAP)
		{
			return false;
		}

		nextRecoverTime = now.AddSeconds(recoverAPTime - (intervalSeconds % recoverAPTime));
		fullRecoverTime = nextRecoverTime.AddSeconds((double)recoverAPTime * (maxAP - curAP - 1));
		return true;
	}

	/// <summary>
	/// Fails without changing anything when the current amount is short.
	/// </summary>
	private static bool TryUseAP(ref int curAP, int maxAP, ref DateTime useAPTime, int recoverAPTime, int consume)
	{
		// Points above the maximum (from items) are shown as the maximum but are spent in full.
		int currentAP = curAP > maxAP ? curAP : GetCurAP(curAP, maxAP, useAPTime, recoverAPTime);
		if (currentAP < consume)
		{
            return false;
		}

		// Starting from full, the recovery clock restarts at the moment of use.
		if (currentAP >= maxAP)
		{
			useAPTime = ServerTime.Now;
		}
		else
		{
			// Moves the timestamp back by the progress into the current interval, so 280 seconds
			// of partial recovery carry over and the next point still arrives 80 seconds later.
			DateTime serverTime = ServerTime.Now;
            double interval = (serverTime - useAPTime).TotalSeconds;
            double recoverSeconds = interval % recoverAPTime;
            useAPTime = serverTime.AddSeconds(-recoverSeconds);
		}
        curAP = currentAP - consume;
		return true;
	}
}
