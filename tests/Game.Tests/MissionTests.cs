/*
 * Plays missions through CMissionEngine, both online against the harness server and offline in
 * local mode. The tests cover dialogue, battle, tutorial and exploration steps, the result screen,
 * failure handling, locks by level, items and branches, and recall. Online tests sign in, then
 * either change the player's record on h.Server or replace a route handler before entering the
 * mission menu, so the engine fetches the changed state. TapThroughDialogue advances PlotDialogue
 * until it has no current line, and BattleProxy.EndBattle ends a battle at once, so each step can
 * be driven without real input.
 */
using System.Linq;
using SimpleJson;
using Xunit;

namespace Game.Tests
{
    public class MissionTests
    {
        /// <summary>
        /// It asserts that a line is showing first, so a dialogue that never started fails here
        /// instead of passing silently.
        /// </summary>
        static void TapThroughDialogue()
        {
            PlotDialogue dialogue = SingletonProvider<PlotDialogue>.Instance;
            Assert.NotNull(dialogue.CurrentLine);
            while (dialogue.CurrentLine != null)
            {
                dialogue.OnTap();
            }
        }

        [Fact]
        public void OnlineMissionsPlayTheServersStepsThroughToTheResultAndTheNextMission()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                MenuMission menu = Singleton<MenuMission>.ins;
                engine.EnterMissionMenu();
                // EnterMissionMenu fetches the mission info from the server, so frames run until
                // the menu shows mission 1.
                Assert.True(h.RunUntil(() => menu.MissionId == 1));
                Assert.Equal(Localization.instance.Get("Mission_MaidWord1"), menu.Words);

                // Mission 1: dialogue, battle, dialogue.
                engine.StartCurrentMission();
                Assert.True(h.RunUntil(() => SingletonProvider<PlotDialogue>.Instance.CurrentLine != null));
                TapThroughDialogue();
                // The battle exists as soon as the last dialogue line is tapped, with no frames
                // run in between.
                Assert.NotNull(BattleProxy.CurrentBattle);
                Assert.Equal("BGM_Boss", BattleProxy.CurrentBattle.m_BGM);
                BattleProxy.EndBattle();
                // After EndBattle, the closing dialogue only arrives once frames have run.
                Assert.True(h.RunUntil(() => SingletonProvider<PlotDialogue>.Instance.CurrentLine != null));
                TapThroughDialogue();
                Assert.True(h.RunUntil(() => Singleton<MenuMissionResult>.ins.IsShown));
                Assert.Equal(100, Singleton<MenuMissionResult>.ins.Result.reward_gold);
                Singleton<MenuMissionResult>.ins.OnClickClose();
                // Closing the result moves the menu on to mission 2.
                Assert.True(h.RunUntil(() => menu.MissionId == 2));

                // Mission 2: two tutorial steps.
                engine.StartCurrentMission();
                Assert.True(h.RunUntil(() => Singleton<TutorialManager>.ins.Current != null));
                Singleton<TutorialManager>.ins.OnTap();
                // The first tap moves the tutorial to step "3", and the second tap ends it.
                Assert.Equal("3", Singleton<TutorialManager>.ins.Current.m_data.m_id);
                Singleton<TutorialManager>.ins.OnTap();
                Assert.True(h.RunUntil(() => Singleton<MenuMissionResult>.ins.IsShown));
                Singleton<MenuMissionResult>.ins.OnClickClose();

                // Mission 3 is locked by level and items.
                Assert.True(h.RunUntil(() => menu.MissionId == 3));
                Assert.True(menu.IsLocked);
                // Mission_Lock2 is formatted with the required level 99 and the two item names
                // joined by a space, the same level and items that
                // ALockedMissionRunsOnlyAtItsLevelWithBothItems varies.
                Assert.Equal(string.Format(Localization.instance.Get("Mission_Lock2"), 99,
                    Localization.instance.Get("ITEM_NAME_101") + " " + Localization.instance.Get("ITEM_NAME_102")), menu.LockText);
            }
        }

        [Fact]
        public void AnExplorationStepReturnsToItsStateAndReportsItsFinish()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                // Changing missionId on the server-side profile before EnterMissionMenu makes the
                // engine fetch mission 4, which leads into an exploration step.
                h.Server.Players["bob"].profile["missionId"] = 4;
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                engine.EnterMissionMenu();
                Assert.True(h.RunUntil(() => Singleton<MenuMission>.ins.MissionId == 4));
                engine.StartCurrentMission();
                Assert.True(h.RunUntil(() => SingletonProvider<PlotDialogue>.Instance.CurrentLine != null));
                TapThroughDialogue();
                Assert.True(h.RunUntilState<GS_Explore>());
                GS_Explore explore = (GS_Explore)h.Game.CurState;
                Assert.Equal(new[] { 2, 4 }, new[] { explore.Level, explore.Stage });
                Assert.False(Singleton<MenuMission>.ins.IsShown);
                // Leave returns to GS_Lobby at once and shows the mission menu again. The finish
                // report then needs frames before the result appears.
                explore.Leave();
                Assert.IsType<GS_Lobby>(h.Game.CurState);
                Assert.True(Singleton<MenuMission>.ins.IsShown);
                Assert.True(h.RunUntil(() => Singleton<MenuMissionResult>.ins.IsShown));
            }
        }

        [Fact]
        public void AFailedMissionShowsTheFailureAndAsksForTheMissionAgain()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                h.Server.Players["bob"].profile["missionState"] = 2; // mission 1 resumes at its battle
                // This replacement handler answers every entity finish with Action_MissionFailed.
                h.Server.Routes["area.missionHandler.finishEntity"] = req =>
                {
                    JsonObject reply = GameServer.Server.Ok();
                    reply["action"] = (int)E_EntityFinishAction.Action_MissionFailed;
                    return reply;
                };
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                engine.EnterMissionMenu();
                Assert.True(h.RunUntil(() => Singleton<MenuMission>.ins.MissionId == 1));
                engine.StartCurrentMission();
                Assert.True(h.RunUntil(() => BattleProxy.CurrentBattle != null));
                BattleProxy.EndBattle();
                Assert.True(h.RunUntil(() => Singleton<MenuMissionResult>.ins.IsShown));
                // On failure the result screen opens with no Result object.
                Assert.Null(Singleton<MenuMissionResult>.ins.Result);
                Singleton<MenuMissionResult>.ins.OnClickClose();
                // Closing it requests the mission info again, which logs a second OnMissionInfo
                // line after the one from entering the menu.
                Assert.True(h.RunUntil(() => UnityEngine.Debug.Lines.Count(x => x == "CMissionEngine.OnMissionInfo") == 2));
            }
        }

        [Fact]
        public void WhenTheStoryIsOverTheMenuShowsTheClosingText()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                // missionChapter -1 on the server side leaves nothing to play, so the menu shows
                // Mission_MaidWord2 and cannot start.
                h.Server.Players["bob"].profile["missionChapter"] = -1;
                PlayerInfoManager.ins.MissionEngine.EnterMissionMenu();
                Assert.True(h.RunUntil(() => Singleton<MenuMission>.ins.Words == Localization.instance.Get("Mission_MaidWord2")));
                Assert.False(Singleton<MenuMission>.ins.CanStart);
            }
        }

        [Fact]
        public void OfflineMissionsPlayFromTheConfigurationAndTheCompletionBoxLeadsToTheNext()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                MenuLogin.EnterLocalMode();
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                // In local mode the missions come from the configuration and no frames are run.
                // Each step below follows directly from the previous call.
                Assert.True(engine.HaveTaskToRun());
                engine.StartCurrentMission();
                TapThroughDialogue();
                // The first battle's Team1 holds only card 9001.
                Assert.Equal(new[] { 9001 }, BattleProxy.CurrentBattle.m_init.Team1Units.Select(x => x.m_cardID));
                BattleProxy.EndBattle();
                TapThroughDialogue();
                // Offline, completion is shown in a message box rather than MenuMissionResult.
                // Pressing OK moves both the engine and the menu to mission 2.
                Assert.True(Singleton<MenuMessageBox>.ins.IsShown);
                Singleton<MenuMessageBox>.ins.OnClickOK();
                Assert.Equal(2, engine.GetMissionId());
                Assert.Equal(2, Singleton<MenuMission>.ins.MissionId);
            }
        }

        [Fact]
        public void ALockedMainMissionStillLeavesABranchToRun()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                MenuLogin.EnterLocalMode();
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                // This is the same call ALockedMissionRunsOnlyAtItsLevelWithBothItems uses to
                // reach a main mission locked at the default level.
                engine.SetMissionInfo(3, 0, 2);
                PlayerInfo player = PlayerInfoManager.ins.LocalPlayer;
                BranchConfigure branch = StaticConfigure.ins.branchs[0];
                player.items[branch.condition_item] = 1;
                // The condition item alone is not enough; every listed maid must also be collected
                // in its matching form. Taking the item away afterwards stops the branch again.
                Assert.False(engine.HaveTaskToRun());
                for (int i = 0; i < branch.MaidIDs.Length; i++)
                {
                    player.profile.SetCollection(StaticConfigure.ins.maids.Find(x => x.id == branch.MaidIDs[i]), branch.MaidForms[i]);
                }
                Assert.True(engine.HaveTaskToRun());
                player.items[branch.condition_item] = 0;
                Assert.False(engine.HaveTaskToRun());
            }
        }

        [Theory]
        [InlineData(98, 1, false)]
        [InlineData(99, 0, false)]
        [InlineData(99, 1, true)]
        public void ALockedMissionRunsOnlyAtItsLevelWithBothItems(int lv, int item2, bool runs)
        {
            using (Harness h = new Harness())
            {
                h.Start();
                MenuLogin.EnterLocalMode();
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                engine.SetMissionInfo(3, 0, 2);
                PlayerInfo player = PlayerInfoManager.ins.LocalPlayer;
                player.profile.lv = lv;
                player.items[101] = 1;
                player.items[102] = item2;
                // Of the three rows, only level 99 with both 101 and 102 held runs. One level
                // lower, or no 102, keeps the mission locked.
                Assert.Equal(runs, engine.HaveTaskToRun());
            }
        }

        [Fact]
        public void RecallReplaysAMissionsDialogueFromSlotOneWithoutTouchingProgress()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                MenuLogin.EnterLocalMode();
                CMissionEngine engine = PlayerInfoManager.ins.MissionEngine;
                // The recall plays only dialogue entities: two Type_Dialog starts are logged, no
                // battle is created, and the finish handler logs the end of the recall.
                engine.StartOneMissionRecall(1);
                TapThroughDialogue();
                Assert.Null(BattleProxy.CurrentBattle);
                Assert.Equal(2, UnityEngine.Debug.Lines.Count(x => x.StartsWith("CMissionEngine.StartRecallEntity.Type_Dialog")));
                Assert.Contains("CMissionEngine.FinishRecallEntityHandler : recall one mission end", UnityEngine.Debug.Lines);
                // Progress is untouched, so the current mission id stays at 1.
                Assert.Equal(1, engine.GetMissionId());
            }
        }
    }
}
