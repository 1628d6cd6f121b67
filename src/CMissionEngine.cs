/*
 * Runs story missions: it decides whether a mission may start, builds an ordered list of entities
 * (dialogs, battles, tutorials, explorations) and plays them one at a time. Each finished entity
 * reports back through a static handler, which routes to the engine held by PlayerInfoManager;
 * that engine moves m_entityDataIndex forward and starts the next entry. In local connection mode
 * the client works out all progress from StaticConfigure. Otherwise the entity list comes from the
 * server, every finish is reported to it, and its reply can continue, finish or fail the mission.
 * A separate recall path replays a mission's dialogs or tutorials from state 1 and makes no server
 * calls.
 */
using UnityEngine;
using CodeTitans.JSon;
using SimpleJson;
using System;
using System.Collections;

public class CMissionEngine
{
	/// <summary>
	/// Current chapter, mission id and state. State 0 means off, and chapter -1 means every mission
	/// is finished; both are read by CanMissionRun and OnMissionInfo.
	/// </summary>
	MissionInfo m_missionInfo;
	/// <summary>
	/// Entity list being played, and the position of the entity now running; the normal and recall
	/// paths share both.
	/// </summary>
	EntityData[] m_entityDataArray;
	int m_entityDataIndex;
	/// <summary>
	/// Set just before an entity starts and cleared when it finishes. With it false, the local
	/// finish path does nothing and the online path logs an error.
	/// </summary>
	bool m_wait4callback;
	/// <summary>
	/// Set in the online finish path when the next step has to come from the server's finishEntity
	/// reply instead of advancing at once.
	/// </summary>
	bool m_wait4server;
	int m_dialogFail;
	/// <summary>
	/// Assist id passed to every PVE battle started by StartEntity.
	/// </summary>
	int m_buddy;

	public CMissionEngine()
	{
		m_missionInfo = new MissionInfo();
		// Null data for local mode
		if(WWWConnect.ins.State == E_ConnectionState.Local)
		{
			// Local mode has no server to ask, so it begins at chapter 2, mission 1, with the
			// mission off.
			m_missionInfo.chapter = 2;
			m_missionInfo.missionId = 1;
			m_missionInfo.state = 0;// Off
		}
	}

	#region Common

	public void SetMissionInfo(int id, int state, int chapter)
	{
		Debug.Log ("CMissionEngine.SetMissionInfo : id : " + id + " , state : " + state + " , chapter : " + chapter);
		// Overwrites all three fields as given, with no validation.
		m_missionInfo.missionId = id;
		m_missionInfo.state = state;
		m_missionInfo.chapter = chapter;
	}

	public int GetMissionId()
	{
		return m_missionInfo.missionId;
	}

	public bool CheckHaveItem(int item_id)
	{
		bool ret = false;
		// Any positive count is enough; zero or a negative count means the item is missing.
		int item_count = PlayerInfoManager.ins.LocalPlayer.GetItemCount(item_id);
		if(item_count > 0)
		{
			ret = true;
		}

		return ret;
	}

	public bool CheckHaveMaid(int maid_id, int need_form)
	{
		bool ret = false;
		// Matches an owned maid whose form is at least need_form: need_form 2 accepts form 2 or 3
		// but not form 1.
		MaidInfo maid = PlayerInfoManager.ins.LocalPlayer.maidList.Find(x => x.id == maid_id && !(x.form < need_form));
		if (maid != null)
		{
			ret = true;
		}

		return ret;
	}

	public bool CheckGotMaidWithForm(int maid_id, int need_form)
	{
		bool ret = false;
		// Checks the collection record from the maid configuration, not the owned maid list. An id
		// with no configuration gives false.
		MaidConfigure maidConfigure = StaticConfigure.ins.maids.Find(x => x.id == maid_id);
		if (maidConfigure != null)
		{
			ret = PlayerInfoManager.ins.LocalPlayer.profile.IsCollected(maidConfigure, need_form);
		}
		
		return ret;
	}

	bool CanMissionRun()
	{
		// A mission already on or ready runs without checking its conditions again.
		if( m_missionInfo.state != 0) // On or Ready
		{
			return true;
		}

		if(m_missionInfo.chapter == -1) // all mission are all finish
		{
			return false;
		}
		
		// The mission id must exist in the configured missions, because the result is used
		// directly. Each condition is skipped when it is 0 or less; with condition_level 10, a
		// level 9 player gets false.
		MissionConfigure missionConfigure = StaticConfigure.ins.missions.Find(x => (x.id == m_missionInfo.missionId));
		if(missionConfigure.condition_level > 0)
		{
			if( PlayerInfoManager.ins.LocalPlayer.profile.lv < missionConfigure.condition_level)
			{
				return false;
			}
		}

		if(missionConfigure.condition_item1 > 0)
		{
			if(!CheckHaveItem(missionConfigure.condition_item1))
			{
				return false;
			}
		}
		
		if(missionConfigure.condition_item2 > 0)
		{
			if(!CheckHaveItem(missionConfigure.condition_item2))
			{
				return false;
			}
		}

		return true;
	}

	#endregion
	#region MissionEngine

	public bool HaveTaskToRun()
	{
		bool ret = false;
		
		// The branch engine is asked only when the main mission cannot run.
		if(CanMissionRun())
		{
			ret = true;
		}
		else if(PlayerInfoManager.ins.BranchEngine.HaveBranchToRun())
		{
			ret = true;
		}
		
		return ret;
	}

	public void Init()
	{

	}

	public void EnterMissionMenu()
	{
		if(WWWConnect.ins.State == E_ConnectionState.Local)
		{
			// Local mode shows the menu at once with the cached mission id. Online mode sends an
			// empty request, and OnMissionInfo shows the menu when the reply arrives.
			Singleton<MenuMission>.ins.Show(m_missionInfo.missionId);
		}
		else
		{
			Debug.Log("CMissionEngine.EnterMissionMenu");
			SimpleJson.JsonObject json = new SimpleJson.JsonObject();
			WWWConnect.ins.Request("area.missionHandler.getMissionInfo", json, E_SignalType.OnMissionInfo, OnMissionInfo);
		}
	}

	void OnMissionInfo(SimpleJson.JsonObject data)
	{
		Debug.Log("CMissionEngine.OnMissionInfo");
		if (data.StandardErrorHandler())
		{
			return;
		}
		// Replaces the whole mission info with the server's values. A key missing from the reply
		// keeps its class default.
		m_missionInfo = data.ToString().FromJSonString<MissionInfo>();
		Debug.Log(string.Format( "OnMissionInfo chapter = {0},missionId = {1},state = {2}", m_missionInfo.chapter, m_missionInfo.missionId, m_missionInfo.state));
		Singleton<MenuMission>.ins.Show(m_missionInfo.missionId);

		// Three menu states: all finished (maid message only), locked (lock text with the required
		// level and items), or available.
		if(m_missionInfo.chapter == -1)
		{
			Singleton<MenuMission>.ins.SetMissionState(false, Localization.instance.Get("Mission_MaidWord2"), false, string.Empty);
		}
		else if( m_missionInfo.state == 0)
		{
			MissionConfigure missionConfigure = StaticConfigure.ins.missions.Find(x => (x.id == m_missionInfo.missionId));
			string lockText = string.Empty;

			if(missionConfigure.ConditionItems.Length > 0)
			{
				string itemNames = string.Empty;
				foreach (ItemConfigure item in missionConfigure.ConditionItems) {
					if (!string.IsNullOrEmpty(itemNames))
						itemNames += " ";
					// Localized condition item names are joined with single spaces, e.g. "A B",
					// and placed into the Mission_Lock2 format after the level.
					itemNames += Localization.instance.Get(item.ItemName);
				}
				lockText = string.Format(Localization.instance.Get("Mission_Lock2"), missionConfigure.condition_level, itemNames);
			}
			else
			{
				lockText = string.Format(Localization.instance.Get("Mission_Lock1"), missionConfigure.condition_level);
			}

			Singleton<MenuMission>.ins.SetMissionState(false, string.Empty, true, lockText);
		}
		else
		{
			Singleton<MenuMission>.ins.SetMissionState(true, Localization.instance.Get("Mission_MaidWord1"), false, string.Empty);
		}
	}

	#endregion

	#region start

	public ArrayList CreateMissionDialogEntityList(MissionConfigure missionConfigure, int currentState)
	{
		ArrayList entityDataList = new ArrayList();
		// Scans slots currentState to 6 inclusive and adds one entity for each non-zero dialog id,
		// tagged with its slot as state. With currentState 3 and dialogs only in slots 3 and 5,
		// you get two entries with state 3 and 5. A currentState above 6 gives an empty list.
		for(int i= currentState; i <= 6; i++ )
		{
			int dialog = missionConfigure.GetDialogIdByIndex(i);
			if(dialog != 0)
			{
				EntityData entityData = new EntityData();
				entityData.state = i;
				entityData.type = (int)E_EntityType.Type_Dialog;
				entityData.value = dialog;
				entityDataList.Add(entityData);
			}
		}
		return entityDataList;
	}

	public ArrayList CreateMissionBattleEntityList(MissionConfigure missionConfigure, int currentState)
	{
		ArrayList entityDataList = new ArrayList();
		for(int i= currentState; i <= 6; i++ )
		{
			// In each slot the dialog, if any, is queued before that slot's battle, so a slot
			// holding both plays the dialog first.
			int dialog = missionConfigure.GetDialogIdByIndex(i);
			if(dialog != 0)
			{
				EntityData entityData = new EntityData();
				entityData.state = i;
				entityData.type = (int)E_EntityType.Type_Dialog;
				entityData.value = dialog;
				entityDataList.Add(entityData);
			}

			int battle = missionConfigure.GetBattleIdByIndex(i);
			if(battle != 0)
			{
				EntityData entityData = new EntityData();
				entityData.state = i;
				entityData.type = (int)E_EntityType.Type_Battle;
				entityData.boss = battle;
				entityDataList.Add(entityData);
			}
		}
		return entityDataList;
	}

	public ArrayList CreateMissionNewbieEntityList(MissionConfigure missionConfigure, int currentState)
	{
		ArrayList entityDataList = new ArrayList();
		for(int i= currentState; i <= 6; i++ )
		{
			// Tutorial missions keep their tutorial ids in the dialog slots, so these become
			// Type_Newbie entities.
			int newbie = missionConfigure.GetDialogIdByIndex(i);
			if(newbie != 0)
			{
				EntityData entityData = new EntityData();
				entityData.state = i;
				entityData.type = (int)E_EntityType.Type_Newbie;
				entityData.value = newbie;
				entityDataList.Add(entityData);
			}
		}
		return entityDataList;
	}

	public EntityData[] CreateMissionEntityList(MissionConfigure missionConfigure, int currentState)
	{
		ArrayList entityDataList = null;
		switch((E_EntityType)missionConfigure.type)
		{
		// Alchemy and Explore missions produce only dialog entities here.
		case E_EntityType.Type_Dialog:
		case E_EntityType.Type_Alchemy:
		case E_EntityType.Type_Explore:
			entityDataList = CreateMissionDialogEntityList(missionConfigure, currentState);
			break;
		case E_EntityType.Type_Battle:
			entityDataList = CreateMissionBattleEntityList(missionConfigure, currentState);
			break;
		case E_EntityType.Type_Newbie:
			entityDataList = CreateMissionNewbieEntityList(missionConfigure, currentState);
			break;
		}
		
		// Copies the untyped ArrayList into the typed array that the playback code indexes.
		EntityData[] entityDataArray = new EntityData[entityDataList.Count];
		for (int i = 0; i < entityDataList.Count; i++)
		{
			entityDataArray[i] = (EntityData)entityDataList[i];
		}
		return entityDataArray;
	}
	
	public void StartCurrentMission()
	{
		// Get entityDataArray and start the first enettiy
		if (WWWConnect.ins.State == E_ConnectionState.Local)
		{
			MissionConfigure missionConfigure = StaticConfigure.ins.missions.Find(x => (x.id == m_missionInfo.missionId));
			
			// Starts at the saved state, so a resumed mission skips earlier slots. The list must
			// hold at least one entity, because element 0 is started at once.
			m_entityDataArray = CreateMissionEntityList(missionConfigure, m_missionInfo.state);
			m_dialogFail = missionConfigure.dialog_fail;
			m_buddy = missionConfigure.buddy;
			
			m_entityDataIndex = 0;
			EntityData entityData = m_entityDataArray[m_entityDataIndex];
			StartEntity(entityData);
		}
		else
		{
			JsonObject json = new JsonObject();
			json.Add("missionId", m_missionInfo.missionId);
			json.Add("state", m_missionInfo.state);
			// The server replies with the entity list, and OnStartCurrentMission then starts its
			// first entry.
			WWWConnect.ins.Request("area.missionHandler.startMission", json, E_SignalType.OnStartMission, OnStartCurrentMission);
		}
	}
	
	void StartEntity(EntityData entityData)
	{
		// Must be set before dispatch, because FinishEntityHandler acts only while this flag is
		// set.
		m_wait4callback = true;
		switch((E_EntityType)entityData.type)
		{
		case E_EntityType.Type_Dialog:
			Debug.Log("StartEntity.Type_Dialog dialog = " + entityData.value);
			SingletonProvider <PlotDialogue>.Instance.Show(entityData.value, StaticFinishEntityHandler);
			break;

		case E_EntityType.Type_Battle:
			Debug.Log("StartEntity.Type_Battle boss = " + entityData.boss + " ,buddy = " + m_buddy);
			// The battle log given to the finish callback is ignored; any battle result simply
			// advances the mission.
			BattleProxy.StartPVEBattle(entityData.boss, StaticFinishBattleHandler, E_BattleAssistType.NPC, m_buddy, null);
			break;
		case E_EntityType.Type_Explore:
			Debug.Log("StartEntity.Type_Explore");
			// Switches to the exploration state with level and stage from the entity, GS_Lobby as
			// the state to return to, and a callback that re-shows the mission menu before
			// finishing the entity.
			MonoSingleton<GameStateManager>.ins.ChangeToState(typeof(GS_Explore), new object[] { entityData.level,entityData.stage, null, typeof(GS_Lobby),new Action(StaticFinishEntityHandlerWithStateChange), 0, SceneType.MissionType });
			
			break;
		case E_EntityType.Type_Newbie:
			Debug.Log("StartEntity.Type_Newbie newbie = " + entityData.value);
			Singleton<TutorialManager>.ins.StartInMission(entityData.value, StaticFinishEntityHandler);
			break;
		}
	}
	
	void OnStartCurrentMission(SimpleJson.JsonObject data)
	{
		Debug.Log("CMissionEngine.OnStartCurrentMission");
		if (data.StandardErrorHandler())
		{
			return;
		}
		EntityDataStruct eds= data.ToString().FromJSonString<EntityDataStruct>();
		
		// Server-supplied values replace any list, fail dialog and buddy from an earlier run.
		m_entityDataArray = eds.entityDataArray;
		m_dialogFail = eds.dialogFail;
		m_buddy = eds.buddy;
		
		m_entityDataIndex = 0;
		EntityData entityData = m_entityDataArray[m_entityDataIndex];
		StartEntity(entityData);
	}
	#endregion

	#region finish

	public delegate void FinishEntityDelegate();

	/// <summary>
	/// Used after exploration, where the game state changed, so the mission menu is shown again
	/// before the entity is finished.
	/// </summary>
	public static void StaticFinishEntityHandlerWithStateChange()
	{
		Singleton<MenuMission>.ins.Show();
		Debug.Log("CMissionEngine.StaticFinishEntityHandler");
		PlayerInfoManager.ins.MissionEngine.FinishEntityHandler();
	}

	public static void StaticFinishEntityHandler()
	{
		Debug.Log("CMissionEngine.StaticFinishEntityHandler");
		// Static handlers forward to PlayerInfoManager's engine instance, so completion reaches
		// that engine rather than the caller.
		PlayerInfoManager.ins.MissionEngine.FinishEntityHandler();
	}
	
	public static void StaticFinishBattleHandler(BattleLog battleLog)
	{
		Debug.Log("CMissionEngine.StaticFinishEntityHandler");
		PlayerInfoManager.ins.MissionEngine.FinishEntityHandler();
	}
	
	void FinishEntityHandler()
	{
		if (WWWConnect.ins.State == E_ConnectionState.Local)
		{
			if (m_wait4callback)
			{
				m_wait4callback = false;
				EntityData entityData = m_entityDataArray[m_entityDataIndex];
				// Local mode ends the mission when the finished entity sits in slot 6 or is the
				// last entry; otherwise it starts the next one right away.
				if( entityData.state == 6 || (m_entityDataIndex >= (m_entityDataArray.Length - 1) ))
				{// Mission Finish
					
					Singleton<MenuMessageBox>.ins.Show("Mission completed!\n Id = " + m_missionInfo.missionId,string.Empty,UIWidget.Pivot.Center,StaticFinishMissionHandler);
				}
				else
				{// Next Entity
					m_entityDataIndex++;
					EntityData entityDataNext = m_entityDataArray[m_entityDataIndex];
					StartEntity(entityDataNext);
				}
			}
		}
		else
		{
			Debug.Log("CMissionEngine.FinishEntityHandler");
			if (m_wait4callback)
			{
				m_wait4callback = false;
				// Assume the server's reply is needed; only the case below clears this.
				m_wait4server = true;
				
				// Notice server
				JsonObject json = new JsonObject();
				json.Add("missionId", m_missionInfo.missionId);
				json.Add("arrayIndex", m_entityDataIndex);
				WWWConnect.ins.Request("area.missionHandler.finishEntity", json, E_SignalType.OnFinishEntity, OnFinishEntity);
				
				EntityData entityData = m_entityDataArray[m_entityDataIndex];
				switch ((E_EntityType)entityData.type)
				{
				case E_EntityType.Type_Dialog:
				case E_EntityType.Type_Newbie:
					// A dialog or tutorial that is not final advances without waiting for the
					// reply. With three dialogs and index 0 finished, index 1 starts while the
					// request is still pending. Battles, explorations and final entities wait for
					// OnFinishEntity.
					if( entityData.state == 6 || (m_entityDataIndex >= (m_entityDataArray.Length - 1) ))
					{
					}
					else
					{
						m_wait4server = false;
					}
					break;
				}
				
				if( m_wait4server )
				{
					return;
				}
				else
				{
					// Next
					m_entityDataIndex++;
					// Guards against going past the end when the advance was not checked against
					// the array length.
					if (m_entityDataIndex >= m_entityDataArray.Length)
					{
						Debug.LogError("FinishStateHandler data error");
						return;
					}
					EntityData entityDataNext = m_entityDataArray[m_entityDataIndex];
					StartEntity(entityDataNext);
				}
			}
			else
			{
				Debug.LogError("FinishStateHandler wait4callback or entityArrayindex error");
				return;
			}
		}
	}
	
	void OnFinishEntity(SimpleJson.JsonObject data)
	{
		Debug.Log("CMissionEngine.OnFinishEntity");
		if (data.StandardErrorHandler())
		{
			return;
		}
		
		FinishEntity fe= data.ToString().FromJSonString<FinishEntity>();
		Debug.Log(string.Format("OnFinishEntity action = {0}" , fe.action));
		
		// AutoNextEntity leaves the index alone, since the client may already have advanced.
		// NextEntity advances here, MissionFinished shows the rewards, and MissionFailed shows the
		// failure result.
		switch ((E_EntityFinishAction)fe.action)
		{
		case E_EntityFinishAction.Action_AutoNextEntity:
			break;
		case E_EntityFinishAction.Action_NextEntity:
			// Next entity
			m_entityDataIndex++;
			// The server decides that another entity follows; the index is not checked against the
			// array length here.
			EntityData entityData = m_entityDataArray[m_entityDataIndex];
			StartEntity(entityData);
			break;
		case E_EntityFinishAction.Action_MissionFinished:
			Singleton<MenuMissionResult>.ins.Show(fe, StaticFinishMissionHandler);
			break;
		case E_EntityFinishAction.Action_MissionFailed:
			Singleton<MenuMissionResult>.ins.Show(StaticFailedMissionHandler);
			break;
		}
	}
	
	static void StaticFinishMissionHandler()
	{
		Debug.Log("CMissionEngine.StaticFinishMissionHandler");
		PlayerInfoManager.ins.MissionEngine.FinishMissionHandler();
	}
	
	void FinishMissionHandler()
	{
		if (WWWConnect.ins.State == E_ConnectionState.Local)
		{
			// Next mission
			m_missionInfo.missionId++;
			// Local mode moves to the next id with state 1 (ready), so CanMissionRun returns true
			// for it. The next id must be configured, because its chapter is read directly.
			m_missionInfo.state = 1;
			MissionConfigure missionConfigure = StaticConfigure.ins.missions.Find(x => (x.id == m_missionInfo.missionId));
			m_missionInfo.chapter = missionConfigure.chapter;
			Singleton<MenuMission>.ins.Show(m_missionInfo.missionId);
		}
		else
		{
			JsonObject json = new JsonObject();
			// Online mode reloads the mission info from the server, and OnMissionInfo refreshes
			// the menu.
			WWWConnect.ins.Request("area.missionHandler.getMissionInfo", json, E_SignalType.OnMissionInfo, OnMissionInfo);
		}
	}
	
	static void StaticFailedMissionHandler()
	{
		Debug.Log("CMissionEngine.StaticFailedMissionHandler");
		PlayerInfoManager.ins.MissionEngine.FailedMissionHandler();
	}
	
	void FailedMissionHandler()
	{
		JsonObject json = new JsonObject();
		// After a failure the info is always fetched from the server, whatever the connection
		// mode.
		WWWConnect.ins.Request("area.missionHandler.getMissionInfo", json, E_SignalType.OnMissionInfo, OnMissionInfo);
	}
	#endregion


	#region MissionRecall

	public EntityData[] CreateMissionRecallEntityList(MissionConfigure missionConfigure)
	{
		ArrayList entityDataList = null;

		// Recall starts at slot 1 and includes only dialogs or tutorials; battles and explorations
		// are never replayed.
		if (missionConfigure.type != (int)E_EntityType.Type_Newbie)
		{
			entityDataList = CreateMissionDialogEntityList(missionConfigure, 1);
		}
		else
		{
			entityDataList = CreateMissionNewbieEntityList(missionConfigure, 1);
		}
		
		EntityData[] entityDataArray = new EntityData[entityDataList.Count];
		for (int i = 0; i < entityDataList.Count; i++)
		{
			entityDataArray[i] = (EntityData)entityDataList[i];
		}
		return entityDataArray;
	}

	public void StartOneMissionRecall(int mission_id)
	{
		Debug.Log ("CMissionEngine.StartOneMissionRecall mission_id " + mission_id);
		MissionConfigure missionConfigure = StaticConfigure.ins.missions.Find(x => (x.id == mission_id));

		m_entityDataIndex = 0;
		// Uses the same array and index fields as a normal mission, so starting a recall replaces
		// the entity list in progress.
		m_entityDataArray = CreateMissionRecallEntityList(missionConfigure);
		EntityData entityData = m_entityDataArray[m_entityDataIndex];
		StartRecallEntity(entityData);
	}

	void StartRecallEntity(EntityData entityData)
	{
		m_wait4callback = true;

		switch((E_EntityType)entityData.type)
		{
		case E_EntityType.Type_Dialog:
			Debug.Log("CMissionEngine.StartRecallEntity.Type_Dialog dialog = " + entityData.value);
			// Completion goes through PlayerInfoManager's engine to the recall handler, which
			// makes no server request.
			SingletonProvider <PlotDialogue>.Instance.Show(entityData.value, PlayerInfoManager.ins.MissionEngine.FinishRecallEntityHandler);
			break;

		case E_EntityType.Type_Newbie:
			Debug.Log("CMissionEngine.StartRecallEntity.Type_Newbie newbie = " + entityData.value);
			Singleton<TutorialManager>.ins.RecallInMission(entityData.value, PlayerInfoManager.ins.MissionEngine.FinishRecallEntityHandler);
			break;
		}
	}

	void FinishRecallEntityHandler()
	{
		// Advances until the last index, then only logs; no state changes when a recall ends.
		if (m_entityDataIndex < (m_entityDataArray.Length - 1) )
		{// Next Entity
			m_entityDataIndex++;
			EntityData entityDataNext = m_entityDataArray[m_entityDataIndex];
			StartRecallEntity(entityDataNext);
		}
		else
		{
			Debug.Log("CMissionEngine.FinishRecallEntityHandler : recall one mission end");
		}
	}

	#endregion

}
