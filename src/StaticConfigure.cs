/*
 * Holds every static game table as one object that is read from a single compressed protobuf blob
 * and kept as a lazily created singleton. The first read of ins, or of GetInstance, loads the
 * "Configure" resource as a TextAsset and passes its bytes to CreateByBytes. CreateByBytes
 * decompresses them with CLZF2, deserializes the result into a new StaticConfigure and stores it
 * in the shared _instance field. Each table field carries three attributes: a protobuf tag, a JSON
 * member marker and an Excel attribute naming a workbook, a row type and, on most fields, an
 * integer. Fields that share a workbook, such as skill_all.xls, use different integers, and one
 * field can list several workbooks.
 */
using ProtoBuf;
using CodeTitans.JSon;
using UnityEngine;

/// <summary>
/// 配置
/// </summary>
[ProtoBuf.ProtoContract]
[JSonSerializable]
public class StaticConfigure
{
	#region 单例
	/// <summary>
	/// The constructor is private, so code outside the class cannot create an instance with new.
	/// Within the code shown, the only place an instance is assigned to _instance is the
	/// deserialization in CreateByBytes.
	/// </summary>
	private StaticConfigure()
	{
	}
	
	/// <summary>
	/// Unlike the table fields, this value is static and has no ProtoMember or JSonMember
	/// attribute, so it is not part of the loaded blob. It keeps this fixed value whichever
	/// configuration bytes are loaded, and it can be read without touching ins and without
	/// triggering a load.
	/// </summary>
	public static readonly string APP_REAGION = "CN";
	
	/// <summary>
	/// This is the single shared instance behind ins, GetInstance and HasInstance. It stays null
	/// until CreateByBytes assigns it. If loading fails in the ins getter, it is left null, so the
	/// next access tries the whole load again.
	/// </summary>
	private static StaticConfigure _instance = null;
	/// <summary>
	/// This getter loads lazily, and callers must handle a null result. If the resource is missing,
	/// it logs an error and returns null without caching anything. Each later access then repeats
	/// the Resources.Load attempt and logs the error again until a load succeeds or CreateByBytes
	/// is called directly.
	/// </summary>
	public static StaticConfigure ins
	{
		// The load only runs while _instance is null. After one successful load, every later call
		// returns the cached object and does not read the resource again.
		get{
			// This null check is also how an instance set earlier by CreateByBytes takes
			// precedence. If bytes were supplied by calling CreateByBytes directly, this check
			// finds _instance non-null and the resource is never loaded.
			if(_instance == null)
			{
				// Resources.Load takes a path with no file extension, relative to a Resources
				// folder, so a file named Configure.bytes is found as "Configure". The as cast
				// gives null both when no asset exists and when the asset found is not a
				// TextAsset, and the next check treats both cases the same way.
				TextAsset config = Resources.Load("Configure") as TextAsset;
				// Both the missing-asset case and the wrong-type case reach this branch. The
				// getter then gives up for this call instead of passing null into CreateByBytes.
				if (config==null)
				{
					// The message names Configure.bytes because a file with the .bytes extension
					// is imported as a TextAsset whose bytes property holds the raw file content.
					Debug.LogError("Configure.bytes not found.");
					// The getter returns null here instead of throwing, so a missing resource
					// shows up at the caller as a null reference. _instance is not changed, which
					// keeps HasInstance false.
					return null;
				}
				// These are the raw file contents, still compressed. They are handed unchanged to
				// CreateByBytes, which does the decompression itself.
				byte[] bytes = config.bytes;
				// CreateByBytes returns nothing and works only through its side effect of
				// assigning _instance. That is why the next line returns the field instead of a
				// value from this call.
				CreateByBytes(bytes);
			}
			// Reaching this line means either an earlier load already cached the instance or
			// CreateByBytes has just assigned it.
			return _instance;
		}
	}
	
	/// <summary>
	/// This method returns exactly what the ins getter returns, so the first call triggers the same
	/// lazy load. It returns null in the same situation, when the resource is missing.
	/// </summary>
	public static StaticConfigure GetInstance()
	{
		// Delegating here keeps one loading path: the null check, the resource load and the error
		// logging all live in the ins getter.
		return ins;
	}
	
	/// <summary>
	/// This property reports whether an instance exists without starting a load. Callers can use it
	/// to avoid the Resources.Load call and the error log that reading ins would cause when nothing
	/// has been loaded yet.
	/// </summary>
	public static bool HasInstance
	{
		// The getter has no side effects, unlike the ins getter on the same field.
		get
		{
			// This is true after a successful CreateByBytes, whether that was called by the ins
			// getter or directly. It stays false after a failed resource load.
			return _instance != null;
		}
	}
	
	/// <summary>
	/// Callers can use this public entry point to install configuration bytes from any source, not
	/// only the bundled resource. Each call replaces _instance with a newly deserialized object.
	/// Code that saved a reference to the previous object keeps that old object, while ins returns
	/// the new one. The input must be in the compressed form CLZF2.Decompress reads, not plain
	/// protobuf bytes.
	/// </summary>
	public static void CreateByBytes(byte[] bytes)
	{
		// The stored blob is compressed, so it is decompressed before deserialization. The
		// uncompressed protobuf message exists only in this local array.
		byte[] protoBytes = CLZF2.Decompress(bytes);
		// Deserialization matches fields by their ProtoMember tag numbers, not by their order in
		// the class. Fields present in the data overwrite the empty-array initializers, and the
		// resulting object becomes the shared singleton straight away.
		_instance = protoBytes.FromProtoBuff<StaticConfigure>();
		// This logs the deserialized version number as a warning each time bytes are installed,
		// whether through the lazy load or a direct call. The log shows which configuration build
		// is active.
		Debug.LogWarning("Configure version: "+_instance.version);
	}
	#endregion
	
    /// <summary>
    /// This field uses tag 1 with TwosComplement, which is protobuf's plain varint encoding for
    /// int; a negative value takes ten bytes on the wire. Changing a tag number or data format
    /// stops the field matching blobs that were written with the old setting, so existing tags must
    /// stay as they are. Any new table needs a tag that is not used elsewhere in this class.
    /// </summary>
    [JSonMember(IsRequired = true)]
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int version;
    
	/// <summary>
	/// 玩家
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(21, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("player.xls", typeof(PlayerAttributeConfigure), 1)]
	public PlayerAttributeConfigure playerAttr = null;
	
   /// <summary>
   /// This table is declared near the top but uses tag 71, between carriageRegions (70) and
   /// carriageCollects (72), so declaration order has no effect on the wire format. It is a single
   /// object, not an array, and its initializer is null, so it stays null when the data lacks this
   /// tag. It shares carriage.xls with the other carriage tables, each of which passes a different
   /// integer.
   /// </summary>
   [JSonMember(IsRequired = true)]
    [ProtoMember(71, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    [Excel("carriage.xls", typeof(CarriageAttributeConfigure), 2)]
    public CarriageAttributeConfigure carriageAttr = null;
   
    /// <summary>
    /// This field uses tag 79, while maidEnhances, which reads the same Enhance.xls workbook, uses
    /// tag 78 and passes no integer to its Excel attribute. This one passes 2. Like carriageAttr,
    /// it is a single object that starts as null rather than as an empty array.
    /// </summary>
    [JSonMember(IsRequired = true)]
    [ProtoMember(79, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    [Excel("Enhance.xls", typeof(MaidEnhanceItemFormulaConfigure), 2)]
    public MaidEnhanceItemFormulaConfigure maidEnhanceItemFormula = null;
   
	/// <summary>
	/// 女仆等级
	/// </summary>
    [JSonMember(IsRequired = true)]
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("level.xls", typeof(MaidLevelConfigure))]
	public MaidLevelConfigure[] maidLevels = new MaidLevelConfigure[] {};
	
	/// <summary>
	/// 女仆
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(3, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("maid.xls", typeof(MaidConfigure))]
	public MaidConfigure[] maids = new MaidConfigure[] {};
	
	/// <summary>
	/// 技能
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(4, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("skill_all.xls", typeof(SkillConfigure))]
	public SkillConfigure[] skills = new SkillConfigure[] {};
	
	/// <summary>
	/// 技能效果
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(5, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("skill_all.xls", typeof(EffectConfigure), 1)]
	public EffectConfigure[] effects = new EffectConfigure[] {};
	
	/// <summary>
	/// 技能可造成的附加buff
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(6, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("skill_all.xls", typeof(SkillBuffConfigure), 2)]
	public SkillBuffConfigure[] skillBuffs = new SkillBuffConfigure[] {};
	
	/// <summary>
	/// 小节剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(7, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(SectionInfoConf), 0)]
	public SectionInfoConf[] sections = new SectionInfoConf[] {};
	
	/// <summary>
	/// 小节剧情内容
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(8, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(SectionContentConf), 1)]
	public SectionContentConf[] sectionContents = new SectionContentConf[] {};
	
	/// <summary>
	/// 故事剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(9, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(StoryConf), 2)]
	public StoryConf[] storys = new StoryConf[] {};
	
	/// <summary>
	/// 需要用到的NPC头像们
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(10, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(NPCInfoConf), 3)]
	public NPCInfoConf[] npcs = new NPCInfoConf[] {};
	
	/// <summary>
	/// 道具展示
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(11, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(ShowItemConf), 4)]
	public ShowItemConf[] showItems = new ShowItemConf[] {};
	
	/// <summary>
	/// 可转场主角
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(12, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(RoleConf), 5)]
	public RoleConf[] roles = new RoleConf[] {};
	
	/// <summary>
	/// 表示发牌的值
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(13, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(SendCardsConf), 6)]
	public SendCardsConf[] sendCards = new SendCardsConf[] {};
	
	/// <summary>
	/// 进度动画
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(14, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(ProgressAnimConf), 7)]
	public ProgressAnimConf[] progressAnims = new ProgressAnimConf[] {};
	
	/// <summary>
	/// 公告
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(15, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BeginnerGuidePlot.xls", typeof(AnnounceConf), 9)]
	public AnnounceConf[] announces = new AnnounceConf[] {};
	
	/// <summary>
	/// 战斗NPC
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(16, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("NPC.xls", typeof(NPCConfigure))]
	public NPCConfigure[] battlenpcs = new NPCConfigure[] {};
	
	/// <summary>
	/// 任务
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(17, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("mission.xls", typeof(MissionConfigure))]
	public MissionConfigure[] missions = new MissionConfigure[] {};
	
	/// <summary>
	/// 公式
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(18, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("formula.xls", typeof(FormulaConfigure), 0)]
	public FormulaConfigure[] formulas = new FormulaConfigure[] {};
	
	/// <summary>
	/// 材料道具
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(19, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("item.xls", typeof(ItemConfigure), 0)]
	public ItemConfigure[] items = new ItemConfigure[] {};
	
	/// <summary>
	/// 玩家经验
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(20, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("player.xls", typeof(PlayerLevelConfigure), 0)]
	public PlayerLevelConfigure[] playerLevels = new PlayerLevelConfigure[] {};
	
	/// <summary>
	/// 炼金技能更新
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(22, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("alchemy_skill.xls", typeof(AlchemySkillConfigure), 0)]
	public AlchemySkillConfigure[] alchemySkills = new AlchemySkillConfigure[] {};
	
	/** 合体技成员 */
    [JSonMember(IsRequired = true)]
	[ProtoMember(23, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("alchemy_skill.xls", typeof(AlchemyComboSkillMemberConfigure), 1)]
	public AlchemyComboSkillMemberConfigure[] alchemyComboSkillsMember = new AlchemyComboSkillMemberConfigure[] {};
	
	/// <summary>
	/// 任务小节剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(24, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("MissionDialog_02.xls", typeof(SectionInfoConf), 0)]
	[Excel("MissionDialog_03.xls", typeof(SectionInfoConf), 0)]
	[Excel("MissionDialog_04.xls", typeof(SectionInfoConf), 0)]
	[Excel("MissionDialog_05.xls", typeof(SectionInfoConf), 0)]
	[Excel("MissionDialog_06.xls", typeof(SectionInfoConf), 0)]
	[Excel("MissionDialog_07.xls", typeof(SectionInfoConf), 0)]
	public SectionInfoConf[] missionSectionsInfo = new SectionInfoConf[] {};
	
	/**  任务小节剧情内容*/
    [JSonMember(IsRequired = true)]
	[ProtoMember(25, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("MissionDialog_02.xls", typeof(SectionContentConf), 1)]
	[Excel("MissionDialog_03.xls", typeof(SectionContentConf), 1)]
	[Excel("MissionDialog_04.xls", typeof(SectionContentConf), 1)]
	[Excel("MissionDialog_05.xls", typeof(SectionContentConf), 1)]
	[Excel("MissionDialog_06.xls", typeof(SectionContentConf), 1)]
	[Excel("MissionDialog_07.xls", typeof(SectionContentConf), 1)]
	public SectionContentConf[] missionSectionContents = new SectionContentConf[] {};
	
	/// <summary>
	/// 任务故事剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(27, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("MissionDialog_02.xls", typeof(StoryConf), 2)]
	[Excel("MissionDialog_03.xls", typeof(StoryConf), 2)]
	[Excel("MissionDialog_04.xls", typeof(StoryConf), 2)]
	[Excel("MissionDialog_05.xls", typeof(StoryConf), 2)]
	[Excel("MissionDialog_06.xls", typeof(StoryConf), 2)]
	[Excel("MissionDialog_07.xls", typeof(StoryConf), 2)]
	public StoryConf[] missionStorysInfo = new StoryConf[] {};
	
	/// <summary>
	/// 任务道具展示
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(26, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("MissionDialog_02.xls", typeof(ShowItemConf), 3)]
	[Excel("MissionDialog_03.xls", typeof(ShowItemConf), 3)]
	[Excel("MissionDialog_04.xls", typeof(ShowItemConf), 3)]
	[Excel("MissionDialog_05.xls", typeof(ShowItemConf), 3)]
	[Excel("MissionDialog_06.xls", typeof(ShowItemConf), 3)]
	[Excel("MissionDialog_07.xls", typeof(ShowItemConf), 3)]
	public ShowItemConf[] missionShowItemsInfo = new ShowItemConf[] {};
	
	/// <summary>
	/// 任务公告
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(28, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("MissionDialog_02.xls", typeof(AnnounceConf), 5)]
	[Excel("MissionDialog_03.xls", typeof(AnnounceConf), 5)]
	[Excel("MissionDialog_04.xls", typeof(AnnounceConf), 5)]
	[Excel("MissionDialog_05.xls", typeof(AnnounceConf), 5)]
	[Excel("MissionDialog_06.xls", typeof(AnnounceConf), 5)]
	[Excel("MissionDialog_07.xls", typeof(AnnounceConf), 5)]
	public AnnounceConf[] missionAnnouncesInfo = new AnnounceConf[] {};
	
	/// <summary>
	/// 场景配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(29, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Scene.xls", typeof(SceneConfigure), 0)]
	public SceneConfigure[] sceneConfig = new SceneConfigure[] {};
	
	/// <summary>
	/// 宝箱配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(30, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Box.xls", typeof(BoxConfigure), 0)]
	public BoxConfigure[] boxConfig = new BoxConfigure[] {};
	
	/// <summary>
	/// 炼金经验
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(31, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("alchemy_lv.xls", typeof(AlchemyLevelNeedExp), 0)]
	public AlchemyLevelNeedExp[] alchemyExp = new AlchemyLevelNeedExp[] {};
	
	/// <summary>
	/// 测试-小节剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(32, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("TestPlotDialogue.xls", typeof(SectionInfoConf), 0)]
	public SectionInfoConf[] testSections = new SectionInfoConf[] {};
	
	/// <summary>
	/// 测试-小节剧情内容
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(33, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("TestPlotDialogue.xls", typeof(SectionContentConf), 1)]
	public SectionContentConf[] testSectionContents = new SectionContentConf[] {};
	
	/// <summary>
	/// 测试-故事剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(34, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("TestPlotDialogue.xls", typeof(StoryConf), 2)]
	public StoryConf[] testStorys = new StoryConf[] {};
	
	/// <summary>
	/// 测试-道具展示
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(35, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("TestPlotDialogue.xls", typeof(ShowItemConf), 4)]
	public ShowItemConf[] testShowItems = new ShowItemConf[] {};
	
	/// <summary>
	/// 女仆信息
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(36, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("PVPMaid.xls", typeof(PVPMaidConfigure), 0)]
	public PVPMaidConfigure[] pvpMaidConf = new PVPMaidConfigure[] {};
	
	/// <summary>
	/// 战斗信息
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(37, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Battle.xls", typeof(PVEBattleConfigure), 0)]
	public PVEBattleConfigure[] pveBattles = new PVEBattleConfigure[] {};
	
	/// <summary>
	/// 女仆猎取
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(38, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("gacha.xls", typeof(HunterConfigure), 0)]
	public HunterConfigure[] hunters = new HunterConfigure[] {};
	
		/// <summary>
	/// 女仆猎取收集奖励
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(39, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("gacha.xls", typeof(MaidsHuntedCollectionConfigure), 1)]
	public MaidsHuntedCollectionConfigure[] maidsHuntedCollection = new MaidsHuntedCollectionConfigure[] {};
	
		/// <summary>
	/// 支线任务
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(40, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branch.xls", typeof(BranchConfigure))]
	public BranchConfigure[] branchs = new BranchConfigure[] {};

	/// <summary>
	/// 连续技女仆
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(41, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("skill_all.xls", typeof(ComboMaidConfigure), 3)]
	public ComboMaidConfigure[] comboMaids = new ComboMaidConfigure[] {};
	
	/// <summary>
	/// 支线任务小节剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(42, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branchdialogue.xls", typeof(SectionInfoConf), 0)]
	public SectionInfoConf[] branchMissionSectionsInfo = new SectionInfoConf[] {};
	
	/**  支线任务小节剧情内容*/
    [JSonMember(IsRequired = true)]
	[ProtoMember(43, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branchdialogue.xls", typeof(SectionContentConf), 1)]
	public SectionContentConf[] branchMissionSectionContents = new SectionContentConf[] {};
	
	/// <summary>
	/// 支线任务故事剧情
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(45, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branchdialogue.xls", typeof(StoryConf), 2)]
	public StoryConf[] branchMissionStorysInfo = new StoryConf[] {};
	
	/// <summary>
	/// 支线任务道具展示
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(44, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branchdialogue.xls", typeof(ShowItemConf), 3)]
	public ShowItemConf[] branchMissionShowItemsInfo = new ShowItemConf[] {};
	
	/// <summary>
	/// 支线任务公告
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(46, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("branchdialogue.xls", typeof(AnnounceConf), 4)]
	public AnnounceConf[] branchMissionAnnounces = new AnnounceConf[] {};
	
	/// <summary>
	/// PVP神殿
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(47, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("PVPTemple.xls", typeof(PVPTempleConfigure), 0)]
	public PVPTempleConfigure[] pvpTemples = new PVPTempleConfigure[] {};
	
	/// <summary>
	/// 引导
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(48, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tutorial.xls", typeof(TutorialConfigure), 0)]
	public TutorialConfigure[] tutorials = new TutorialConfigure[0];
	
	/// <summary>
	/// 商店
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(49, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("shop.xls", typeof(ShopConfigure), 0)]
	public ShopConfigure[] Shops = new ShopConfigure[] {};
	
	/// <summary>
	/// 充值商品
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(50, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("billing.xls", typeof(ItemInPurcaseConfigure), 0)]
	public ItemInPurcaseConfigure[] itemsInPurcase = new ItemInPurcaseConfigure[] {};
	
	/// <summary>
	/// 任务公式需求Id
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(51, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("QuestFormula.xls", typeof(MissionFormulaNeedId), 0)]
	public MissionFormulaNeedId[] missionFormulaNeedId = new MissionFormulaNeedId[] {};
	
	/// <summary>
	/// PVE芯片
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(52, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("pveChip.xls", typeof(PVEChipConfigure), 0)]
	public PVEChipConfigure[] pveChips = new PVEChipConfigure[0];
	
	/// <summary>
	/// 挑战祭坛开启次数对应价格
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(53, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("fightRetry.xls", typeof(FightRetryRatio), 0)]
	public FightRetryRatio[] fightRetry = new FightRetryRatio[0];
	
	/// <summary>
	/// 女仆扩容
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(54, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("maidExpension.xls", typeof(MaidExpansion), 0)]
	public MaidExpansion[] maidExpansion = new MaidExpansion[0];
	
	/// <summary>
	/// 战斗系数
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(55, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("BattleCoefficient.xls", typeof(BattleCoefficient), 0)]
	public BattleCoefficient[] battleCoefficient = new BattleCoefficient[0];
	
	/// <summary>
	/// VIP等级表
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(56, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("vip.xls", typeof(VIPConfigure), 0)]
	public VIPConfigure[] vipConfigures = new VIPConfigure[] {};
	
	/// <summary>
	/// 月卡
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(57, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("monthly.xls", typeof(MonthlyConfigure), 0)]
	public MonthlyConfigure[] monthlyConfigures = new MonthlyConfigure[] {};
	
	/// <summary>
	/// 公告URL
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(58, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("AnnounceURL.xls", typeof(AnnounceURLConfigure), 0)]
	public AnnounceURLConfigure[] announceURLConfigures = new AnnounceURLConfigure[] {};
	
	/// <summary>
	/// gachaUI
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(59, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("gacha_ui.xls", typeof(GachaUIConfigure), 1)]
	public GachaUIConfigure[] gachaUIConfigures = new GachaUIConfigure[] {};
	
	/// <summary>
	/// PVP积分奖励
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(60, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("pvpscorereward.xls", typeof(PVPScoreReward), 0)]
	public PVPScoreReward[] pvpScoreReward = new PVPScoreReward[] {};
	
	/// <summary>
	/// 调整简介动态id
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(61, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("order.xls", typeof(OrderConfigure), 0)]
	public OrderConfigure[] orderConfigures = new OrderConfigure[] {};
	
	/// <summary>
	/// 调整简介类型
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(63, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("order.xls", typeof(OrderListConfigure), 1)]
	public OrderListConfigure[] orderListConfigures = new OrderListConfigure[] {};
	
	/// <summary>
	/// 爬塔奖励
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(64, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tower.xls", typeof(TowerConfigure), 5)]
	public TowerConfigure[] towerConfigures = new TowerConfigure[] {};
	
	/// <summary>
	/// 爬塔-宝箱配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(65, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Box.xls", typeof(BoxTowerConfigure), 1)]
	public BoxTowerConfigure[] boxTowerConfig = new BoxTowerConfigure[] {};
	
	/// <summary>
	/// 爬塔-战斗信息
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(66, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Battle.xls", typeof(PVEBattleTowerConfigure), 1)]
	public PVEBattleTowerConfigure[] towerBattles = new PVEBattleTowerConfigure[] {};
	
	/// <summary>
	/// 爬塔-vip
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(67, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tower.xls", typeof(TowerVipConfigure), 0)]
	public TowerVipConfigure[] towerVipConfigures = new TowerVipConfigure[] {};
	
	/// <summary>
	/// 爬塔-刷新价
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(68, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tower.xls", typeof(TowerRefreshPriceConfigure), 1)]
	public TowerRefreshPriceConfigure[] towerRefreshPriceConfigures= new TowerRefreshPriceConfigure[] {};
	
	/// <summary>
	/// 女仆boss数值
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(69, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("maid.xls", typeof(MaidBossAtkRatioConfigure), 1)]
	public MaidBossAtkRatioConfigure[] maidBossAtkRatio = new MaidBossAtkRatioConfigure[] {};
	
	/// <summary>
	/// 女仆巴士配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(70, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageRegionConfigure), 1)]
	public CarriageRegionConfigure[] carriageRegions = new CarriageRegionConfigure[] {};
	
	/// <summary>
	/// 成就配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(72, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageCollectConfigure), 3)]
	public CarriageCollectConfigure[] carriageCollects = new CarriageCollectConfigure[] {};
	
	/// <summary>
	/// 女仆巴士加座配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(73, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageAddSeatConfigure), 4)]
	public CarriageAddSeatConfigure[] carriageAddSeats = new CarriageAddSeatConfigure[] {};
	
	/// <summary>
	/// 女仆巴士阶层
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(74, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageAddDamageLimitConfigure), 5)]
	public CarriageAddDamageLimitConfigure[] carriageAddDamageLimits = new CarriageAddDamageLimitConfigure[] {};
	
	/// <summary>
	/// 女仆巴士刷新冷却配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(75, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageColldownResetConfigure), 6)]
	public CarriageColldownResetConfigure[] carriageCooldownResets = new CarriageColldownResetConfigure[] {};
	
	/// <summary>
	/// 世界开放布局
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(76, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageUnlockConfigure), 7)]
	public CarriageUnlockConfigure[] carriageUnlocks = new CarriageUnlockConfigure[] {};
	
	/// <summary>
	/// 女仆巴士奖励配置
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(77, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("carriage.xls", typeof(CarriageRewardConfigure), 0)]
	public CarriageRewardConfigure[] carriageRewards = new CarriageRewardConfigure[] {};
	
	/// <summary>
	/// 女仆强化
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(78, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("Enhance.xls", typeof(MaidEnhanceConfigure))]
	public MaidEnhanceConfigure[] maidEnhances = new MaidEnhanceConfigure[] {};
	
	/// <summary>
	/// boss助战
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(80, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("socialBoss.xls", typeof(AssistBossConfigure), 0)]
	public AssistBossConfigure[] assistBossConfigure = new AssistBossConfigure[] {};
	
	/// <summary>
	/// 每日登陆
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(81, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("dailyLoginReward.xls", typeof(DailyLoginRewardConfigure), 0)]
	public DailyLoginRewardConfigure [] dailyLoginRewardConfigure = new DailyLoginRewardConfigure[] {};
	
	/// <summary>
	/// 体力信息
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(82, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("playerAP.xls", typeof(PlayerAPConfigure), 0)]
	public PlayerAPConfigure[] playerAPs = new PlayerAPConfigure[] {};
	
	/// <summary>
	/// boss助战信用星配置
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(83, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("socialBossRewardClient.xls", typeof(AssistBossReward), 0)]
	public AssistBossReward[] assistBossRewardConfigure = new AssistBossReward[] {};
	
	/// <summary>
	/// 女仆献身
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(84, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("maid.xls", typeof(MaidDedication), 2)]
	public MaidDedication[] maidDedication = new MaidDedication[] {};
	
	/// <summary>
	/// 每日登陆索引配置
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(85, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("dailyLoginRewardIndexTable.xls", typeof(DailyLoginRewardIndexConfigure), 0)]
	public DailyLoginRewardIndexConfigure [] dailyLoginRewardIndexTable = new DailyLoginRewardIndexConfigure[] {};
	
	/// <summary>
	/// 成就配置
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(86, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("dAchivement.xls", typeof(AchievementConfigure), 0)]
	public AchievementConfigure[] achievementConfigure = new AchievementConfigure[] {};
	
	/// <summary>
	/// 成就奖励索引配置
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(87, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("achievementRewardIndexTable.xls", typeof(AchievementRewardIndexConfigure), 0)]
	public AchievementRewardIndexConfigure[] achievementRewardIndexConfigure = new AchievementRewardIndexConfigure[] {};
	
	/// <summary>
	/// 爬塔奖励
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(88, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tower.xls", typeof(TowerRewardConfigure), 4)]
	public TowerRewardConfigure[] towerRewardConfigures = new TowerRewardConfigure[] {};
	
	/// <summary>
	/// 爬塔最大次数
	/// </summary>
    [JSonMember(IsRequired = true)]
	[ProtoMember(89, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("tower.xls", typeof(TowerConfigure), 6)]
	public TowerConfigure[] towerConfigures2 = new TowerConfigure[] {};
	
	/// <summary>
	/// 告示牌-魔剑栏-每日任务奖励
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(90, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("bulletin_reward.xls", typeof(CKRewardConfigure), 0)]
	public CKRewardConfigure[] bulletinRewards = new CKRewardConfigure[] {};
	
	/// <summary>
	/// 充值额外配置
	/// </summary>
	[JSonMember(IsRequired = true)]
	[ProtoMember(91, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
	[Excel("billingExtra.xls", typeof(BillExtraConfigure), 0)]
	public BillExtraConfigure[] billExtraConfigures = new BillExtraConfigure[] {};
}
