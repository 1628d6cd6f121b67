/*
 * Checks the lists and look-ups derived from configuration rows. It covers reward slots gathered
 * into CKReward lists, mission and branch step indexes mapped to dialogue and battle ids,
 * condition lists and temple costs. It also covers cached cross-table look-ups, event date
 * parsing, battle backgrounds, coefficients, skill effects and combo costs, and the
 * StaticConfigureExtension array helpers. Rows come from the sample configuration or are built
 * inline to reach edge cases. Text turns each reward into type/id/count so whole lists compare as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Reward lists and the other table look-ups on the sample configuration.</summary>
    public class TableTests
    {
        /// <summary>
        /// Reloaded before every test, since xUnit builds a new instance for each.
        /// </summary>
        public TableTests()
        {
            Sample.Load();
        }

        static IEnumerable<string> Text(List<CKReward> rewards)
        {
            return rewards.Select(r => r.type + "/" + r.id + "/" + r.count);
        }

        [Fact]
        public void RewardLists()
        {
            // slot 2 has no count and slot 3 no type; slot 1 (money, item 0) counts; slot 5 closes the gap
            Assert.Equal(new[] { "1/701/2", "2/0/1000", "1/703/1" }, Text(StaticConfigure.ins.bulletinRewards[0].RewardList));
            // Carriage reward row 2 has a single filled slot.
            Assert.Equal(new[] { "1/703/2" }, Text(StaticConfigure.ins.carriageRewards[2].RewardList));
            // region 1: rows 1 and 2; row 2 gives crystal 701 again, which is listed once (the first)
            Assert.Equal(new[] { "1/701/1", "2/0/500", "1/702/1" }, Text(StaticConfigure.ins.carriageRegions[0].RewardList));
        }

        [Fact]
        public void CarriageSlotsNeedANonZeroTypeButRewardSlotsAPositiveTypeAndCount()
        {
            // A carriage slot is kept with type -1 even at count 0. The CK row drops its -1 slot
            // and keeps only slot 19, whose type and count are both positive.
            Assert.Equal(new[] { "-1/5/0" }, Text(new CarriageRewardConfigure { reward7Type = -1, reward7ID = 5 }.RewardList));
            var ck = new CKRewardConfigure { reward4Type = -1, reward4Value = 3, reward19Type = 1, rewardItem19ID = 9, reward19Value = 1 };
            Assert.Equal(new[] { "1/9/1" }, Text(ck.RewardList));
        }

        [Fact]
        public void MissionAndBranchLeadToDialoguesBattlesAndConditions()
        {
            MissionConfigure mission = StaticConfigure.ins.missions.Find(x => x.id == 201);
            // Index 1 is dialog_start. Index 3 reaches target2, a battle whose row sets its own
            // background and music.
            Assert.Equal(20101, mission.GetDialogIdByIndex(1));
            PVEBattleConfigure battle = StaticConfigure.ins.pveBattles.Find(x => x.id == mission.GetBattleIdByIndex(3));
            Assert.Equal("bg_4", battle.BGPath);
            Assert.Equal("BGM_Boss", battle.BGM);
            // Item names come back as localization keys.
            Assert.Equal(new[] { "ITEM_NAME_101" }, mission.ConditionItems.Select(i => i.ItemName));

            BranchConfigure branch = StaticConfigure.ins.branchs[0];
            Assert.Equal(new[] { 3001, 3021 }, branch.MaidConfs.Select(m => m.id));
            Assert.Equal(new[] { 1, 2 }, branch.MaidForms);
            Assert.Equal("ITEM_NAME_501", branch.ItemConf.ItemName);
            Assert.Equal(30101, branch.GetDialogIdByIndex(1));
            // The first tower row's levelTypes are read in their stored order.
            Assert.Equal(new[] { 1, 1, 2, 1, 1, 3 }, StaticConfigure.ins.towerConfigures[0].levelTypes);
        }

        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(1, 1, 0)]
        [InlineData(2, 2, 12)]
        [InlineData(3, 3, 13)]
        [InlineData(4, 4, 14)]
        [InlineData(5, 5, 0)]
        [InlineData(6, 6, 0)]
        public void StepIndexPicksTheDialogueAndBattleColumns(int index, int dialog, int battle)
        {
            // Indexes start at 1: 1 gives dialog_start, 2 to 5 give dialog1 to dialog4, 6 gives
            // dialog_finish, and 0 gives 0. Battles come only at indexes 2 to 4, from target1 to
            // target3. No index from 0 to 6 reaches dialog_fail, and missions and branches map
            // alike.
            var mission = new MissionConfigure { dialog_start = 1, dialog1 = 2, dialog2 = 3, dialog3 = 4, dialog4 = 5, dialog_finish = 6, dialog_fail = 7, target1 = 12, target2 = 13, target3 = 14 };
            var branch = new BranchConfigure { dialog_start = 1, dialog1 = 2, dialog2 = 3, dialog3 = 4, dialog4 = 5, dialog_finish = 6, dialog_fail = 7, target1 = 12, target2 = 13, target3 = 14 };
            Assert.Equal(dialog, mission.GetDialogIdByIndex(index));
            Assert.Equal(battle, mission.GetBattleIdByIndex(index));
            Assert.Equal(dialog, branch.GetDialogIdByIndex(index));
            Assert.Equal(battle, branch.GetBattleIdByIndex(index));
        }

        [Fact]
        public void ConditionListsLeaveOutEmptyAndUnknownIds()
        {
            // 4242 has no item row and is dropped; 102 is kept.
            Assert.Equal(new long[] { 102 }, new MissionConfigure { condition_item1 = 4242, condition_item2 = 102 }.ConditionItems.Select(i => i.ItemId));
            // MaidConfs drops the unknown 4242, but MaidIDs keeps every non-zero id. MaidForms
            // keeps the forms of slots 2 and 4, whose ids are set, and leaves out maid1_form 9,
            // whose id is 0. With no item, ItemConf is null.
            var branch = new BranchConfigure { condition_maid2 = 4242, condition_maid4 = 3003, maid1_form = 9, maid2_form = 1, maid4_form = 2 };
            Assert.Equal(new[] { 3003 }, branch.MaidConfs.Select(m => m.id));
            Assert.Equal(new[] { 4242, 3003 }, branch.MaidIDs);
            Assert.Equal(new[] { 1, 2 }, branch.MaidForms);
            Assert.Null(branch.ItemConf);
        }

        [Theory]
        [InlineData(0, 50, 0)]
        [InlineData(1, 0, 50)]
        [InlineData(2, 0, 0)]
        public void TempleCostByCostType(int costType, int gold, int silver)
        {
            // costType 0 sends the cost to gold, 1 to silver, and 2 to neither.
            var temple = new PVPTempleConfigure { costType = costType, cost = 50 };
            Assert.Equal(gold, temple.guideCostGoldCoin);
            Assert.Equal(silver, temple.guideCostSilverCoin);
        }

        [Fact]
        public void ChipAndPvpMaidLookups()
        {
            PVEChipConfigure chip = StaticConfigure.ins.pveChips[0];
            Assert.Equal("ITEM_NAME_801", chip.CachedItemConf.ItemName);
            Assert.Equal(3008, chip.CachedMaidConf.id);
            PVPMaidConfigure pvpMaid = StaticConfigure.ins.pvpMaidConf[0];
            Assert.Equal(3012, pvpMaid.CachedNormalConf.id);
            Assert.Equal(3014, pvpMaid.CachedSpecialConf.id);
            // An unknown id gives null and writes a Debug line naming it.
            Assert.Null(new PVPMaidConfigure { normalMaidID = 4242 }.CachedNormalConf);
            Assert.Contains(UnityEngine.Debug.Lines, l => l.Contains("4242"));
        }

        [Fact]
        public void EventDatesUseOneFixedFormat()
        {
            Assert.Equal(new DateTime(2026, 1, 1, 10, 0, 0), StaticConfigure.ins.gachaUIConfigures[0].dtBegin);
            Assert.Equal(new DateTime(2026, 2, 14, 23, 59, 59), StaticConfigure.ins.orderConfigures[0].OrderEndTime);
            // dtEnd does not parse a string in this dash-and-space layout and yields CPP_TIME_0,
            // while OrderStartTime throws FormatException for a date without a time.
            Assert.Equal(ServerTime.CPP_TIME_0, new GachaUIConfigure { endDateTime = "2026-01-31 23:59:59" }.dtEnd);
            Assert.Throws<FormatException>(() => new OrderConfigure { StartDate = "2026-02-01" }.OrderStartTime);
        }

        [Fact]
        public void PlainBattleGetsTheDefaultBackgroundAndMusic()
        {
            // Battle 20101 sets no background or music, so the defaults bg_1 and BGM_Battle come
            // back.
            PVEBattleConfigure battle = StaticConfigure.ins.pveBattles.Find(x => x.id == 20101);
            Assert.Equal("bg_1", battle.BGPath);
            Assert.Equal("BGM_Battle", battle.BGM);
        }

        [Theory]
        [InlineData(0, 1.5f)]     // ke0
        [InlineData(7, 0.9f)]     // beike3
        [InlineData(13, 0f)]      // beike6, not set
        [InlineData(14, 1f)]      // past the table: neutral
        public void CoefficientByIndex(int index, float expected)
        {
            // Index 13 is inside the table but unset, giving 0; index 14 is past the end and gives
            // the neutral 1.
            Assert.Equal(expected, StaticConfigure.ins.battleCoefficient[0].GetCoefficientByIndex(index));
        }

        [Fact]
        public void SkillEffectsBuffsAndComboCosts()
        {
            SkillConfigure strike = StaticConfigure.ins.skills.Find(x => x.id == 1001);
            // Effects come in the listed order, and Buffs follow table order rather than the
            // buff1, buff2 columns.
            Assert.Equal(new[] { 101, 102 }, strike.Effects.Select(e => e.id));
            Assert.Equal(new[] { 201, 202 }, StaticConfigure.ins.skills.Find(x => x.id == 2001).Buffs.Select(b => b.id));   // table order, not buff1, buff2
            // A skill without combo data throws NullReferenceException on TotalMaidCount, while
            // combo 4002, which has no row, gives 0.
            Assert.Throws<NullReferenceException>(() => strike.TotalMaidCount);   // not a combo skill

            SkillConfigure combo = StaticConfigure.ins.skills.Find(x => x.id == 4001);   // Alice 3, Bianca 4, Chloe 5 points
            var owned = new List<MaidInfo> { MaidInfo.Create(1, 3003, 1, 0, 0) };
            // 12 is 3 + 4 + 5. Owning 3003 removes its 4 points, leaving 8, and leaves 3001 and
            // 3008 still needed, a count of 2.
            Assert.Equal(12, combo.TotalCPCost);
            Assert.Equal(8, combo.GetCostNeeded(owned));
            // A null maid list gives the value -777.
            Assert.Equal(-777, combo.GetCostNeeded(null));
            Assert.Equal(new[] { 3001, 3008 }, combo.GetMaidsNeeded(owned));
            Assert.Equal(2, combo.GetMaidsCountNeeded(owned));
            Assert.Equal(0, StaticConfigure.ins.skills.Find(x => x.id == 4002).TotalMaidCount);   // combo without a row
        }

        [Fact]
        public void ArrayHelpers()
        {
            int[] a = { 1, 2, 3, 4 }, none = new int[0];
            Assert.Equal(new[] { 2, 4 }, StaticConfigureExtension.FindAll(a, x => x % 2 == 0));
            // FindAll on null gives an empty array, and Find on an empty one gives the default 0.
            Assert.Empty(StaticConfigureExtension.FindAll((int[])null, x => true));
            Assert.Equal(0, StaticConfigureExtension.Find(none, x => true));
            // SubArray clips a range that runs past the end and returns empty for a negative
            // start.
            Assert.Equal(new[] { 3, 4 }, StaticConfigureExtension.SubArray(a, 2, 5));   // clipped at the end
            Assert.Empty(StaticConfigureExtension.SubArray(a, -1, 2));
            Assert.Equal(new[] { 1, 3 }, StaticConfigureExtension.RemoveAll(a, x => x % 2 == 0));
            // RemoveAll on an empty array returns that same instance. Likewise, Concat with an
            // empty second array returns the first, and a null first array gives the second's
            // items.
            Assert.Same(none, StaticConfigureExtension.RemoveAll(none, x => true));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, StaticConfigureExtension.Push(a, 5));
            Assert.Same(a, StaticConfigureExtension.Concat(a, none));
            Assert.Equal(new[] { 5 }, StaticConfigureExtension.Concat(null, new[] { 5 }));
            Assert.Equal(2, StaticConfigureExtension.IndexOf(a, 3));
            Assert.Equal(-1, StaticConfigureExtension.FindIndex(a, x => x > 9));
            Assert.True(StaticConfigureExtension.Exists(a, 4));
            Assert.False(StaticConfigureExtension.Exists(a, x => x > 9));
            // Tail is the last element, or the default 0 for an empty array.
            Assert.Equal(4, StaticConfigureExtension.Tail(a));
            Assert.Equal(0, StaticConfigureExtension.Tail(none));
        }
    }
}
