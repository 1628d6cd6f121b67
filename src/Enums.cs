using System;

/// <summary>
/// Kinds of mission step. The values are those the server and mission table send.
/// </summary>
public enum E_EntityType
{
	Type_Dialog = 1,
	Type_Battle = 2,
	Type_Explore = 3,
	Type_Alchemy = 4,
	Type_Newbie = 5,
}

/// <summary>
/// What the server says follows a finished mission step.
/// </summary>
public enum E_EntityFinishAction
{
	Action_AutoNextEntity = 1,
	Action_NextEntity = 2,
	Action_MissionFinished = 3,
	Action_MissionFailed = 4,
}

/// <summary>
/// Bit flags of a battle unit, stored in BattleUnit.m_attribute.
/// </summary>
[Flags]
public enum E_BattleUnitType
{
	None = 0,
	NPC = 1,
	Assist = 2,
	Leader = 4,
}

/// <summary>
/// Unit attribute bits that NPC tables set; they share their values with E_BattleUnitType.
/// </summary>
public enum E_Attribute
{
	NPC = E_BattleUnitType.NPC,
}

/// <summary>
/// Solid, Liquid and Gas index the 3x3 nature table.
/// </summary>
public enum E_MaidNature
{
	Solid = 0,
	Liquid = 1,
	Gas = 2,
}

public enum E_MaidGrowth
{
	Average = 0,
	Early = 1,
	Late = 2,
}

public enum E_MaidGrowthIndex
{
	HP = 0,
	ATK = 1,
	DEF = 2,
}

public enum E_NPCType
{
	SocialBoss = 1,
}

public enum E_PVPEntityType
{
	OldPVP = 0,
	Tower = 1,
}

public enum E_SkillType
{
	ActiveMajou = 1,
	PassiveMajou = 2,
	ActiveCombo = 3,
	PassiveCombo = 4,
}

public enum ALCHEMY_SKILL_TYPE
{
	TYPE_COMBO = 2,
}

public enum E_TutorialType
{
	Simple = 0,
}

public enum E_BattleAssistType
{
	NPC = 1,
}

public enum SceneType
{
	MissionType = 0,
}

/// <summary>
/// Connection to the game server; Local is the offline mode with no server.
/// </summary>
public enum E_ConnectionState
{
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Local = 3,
}

/// <summary>
/// Names the reply a request waits for.
/// </summary>
public enum E_SignalType
{
	OnGetFPEX,
	OnGetLoginInfo,
	OnMissionInfo,
	OnStartMission,
	OnFinishEntity,
	OnSetGuideFlag,
}

// Enums that the tables only cast their stored numbers to.
public enum E_SkillTarget { None = 0 }
public enum E_SkillTiming { None = 0 }
public enum E_SkillCondition { None = 0 }
public enum E_ItemType { None = 0 }
public enum ITEM_TYPE { None = 0 }
public enum FORMULA_TYPE { None = 0 }
public enum E_CostType { None = 0 }
public enum E_ShopItemType { None = 0 }
public enum E_MaidType { None = 0 }
public enum E_BattleType { None = 0 }
public enum ActivityEventType { None = 0 }
