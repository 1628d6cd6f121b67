// Part of the game server stand-in: the story-mission routes. The player's mission (chapter, id,
// state) lives in the profile; startMission builds the entity list from the mission row (an
// exploration mission's step, after its start dialogue, explores level = the row's chapter and
// stage = its section), and finishEntity advances through it and on to the next mission.
using System.Collections.Generic;
using SimpleJson;

namespace GameServer
{
    public partial class Server
    {
        private EntityData[] m_entities = new EntityData[0];

        private void AddMissionRoutes()
        {
            Routes["area.missionHandler.getMissionInfo"] = GetMissionInfo;
            Routes["area.missionHandler.startMission"] = StartMission;
            Routes["area.missionHandler.finishEntity"] = FinishEntity;
        }

        private JsonObject GetMissionInfo(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            JsonObject reply = Ok();
            reply["chapter"] = Int(Current.profile, "missionChapter");
            reply["missionId"] = Int(Current.profile, "missionId");
            reply["state"] = Int(Current.profile, "missionState");
            return reply;
        }

        private JsonObject StartMission(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            MissionConfigure mission = Configure.missions.Find(x => x.id == Int(req, "missionId"));
            if (mission == null || Int(req, "missionId") != Int(Current.profile, "missionId")) return Error("ERR_MISSION");
            // Dialogue slots, each followed by its battle in a battle mission (slot 1 by the exploration
            // in an exploration mission); a tutorial mission's dialogue ids are tutorial ids.
            List<EntityData> entities = new List<EntityData>();
            for (int slot = System.Math.Max(1, Int(req, "state")); slot <= 6; slot++)
            {
                if (mission.GetDialogIdByIndex(slot) != 0)
                {
                    entities.Add(new EntityData { state = slot, type = mission.type == (int)E_EntityType.Type_Newbie ? (int)E_EntityType.Type_Newbie : (int)E_EntityType.Type_Dialog, value = mission.GetDialogIdByIndex(slot) });
                }
                if (mission.type == (int)E_EntityType.Type_Battle && mission.GetBattleIdByIndex(slot) != 0)
                {
                    entities.Add(new EntityData { state = slot, type = (int)E_EntityType.Type_Battle, boss = mission.GetBattleIdByIndex(slot) });
                }
                if (mission.type == (int)E_EntityType.Type_Explore && slot == 1)
                {
                    entities.Add(new EntityData { state = slot, type = (int)E_EntityType.Type_Explore, level = mission.chapter, stage = mission.section });
                }
            }
            m_entities = entities.ToArray();
            Current.profile["missionState"] = 1;
            JsonObject reply = Ok();
            JsonArray array = new JsonArray();
            foreach (EntityData e in m_entities)
            {
                array.Add(new JsonObject { { "state", e.state }, { "type", e.type }, { "value", e.value }, { "boss", e.boss }, { "level", e.level }, { "stage", e.stage }, { "time", e.time } });
            }
            reply["entityDataArray"] = array;
            reply["dialogFail"] = mission.dialog_fail;
            reply["buddy"] = mission.buddy;
            return reply;
        }

        private JsonObject FinishEntity(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            int index = Int(req, "arrayIndex");
            if (Int(req, "missionId") != Int(Current.profile, "missionId") || index < 0 || index >= m_entities.Length) return Error("ERR_MISSION");
            JsonObject reply = Ok();
            EntityData entity = m_entities[index];
            if (entity.state == 6 || index == m_entities.Length - 1)
            {
                reply["action"] = (int)E_EntityFinishAction.Action_MissionFinished;
                reply["reward_gold"] = 100;
                Current.profile["money"] = Int(Current.profile, "money") + 100;
                AdvanceMission();
            }
            else
            {
                Current.profile["missionState"] = m_entities[index + 1].state;
                bool waits = entity.type != (int)E_EntityType.Type_Dialog && entity.type != (int)E_EntityType.Type_Newbie;
                reply["action"] = (int)(waits ? E_EntityFinishAction.Action_NextEntity : E_EntityFinishAction.Action_AutoNextEntity);
            }
            return reply;
        }

        /// <summary>On to the next mission row; open (state 1) when the player meets its conditions, chapter -1 after the last.</summary>
        private void AdvanceMission()
        {
            MissionConfigure next = Configure.missions.Find(x => x.id == Int(Current.profile, "missionId") + 1);
            if (next == null)
            {
                Current.profile["missionChapter"] = -1;
                Current.profile["missionState"] = 0;
                return;
            }
            bool open = Int(Current.profile, "lv") >= next.condition_level
                && System.Array.TrueForAll(new[] { next.condition_item1, next.condition_item2 }, id => id <= 0 || HasItem(id));
            Current.profile["missionId"] = next.id;
            Current.profile["missionChapter"] = next.chapter;
            Current.profile["missionState"] = open ? 1 : 0;
        }

        private bool HasItem(int configid)
        {
            foreach (JsonObject item in Current.items)
            {
                if (Int(item, "configid") == configid && Int(item, "amount") > 0) return true;
            }
            return false;
        }
    }
}
