/*
 * Checks battle set-up and the seeded BattleRandom against the sample data loaded before each
 * test. A test report's init info is expanded into two teams of configured units, and a battle
 * result decides victory, drops and catches. Fighters are converted to units and back through a
 * packed position value, and teams sort their fighters and take the leader's skill. BattleRandom
 * is held to a fixed, repeatable sequence, and its Range, Next and shuffle helpers are traced
 * number by number from seed 5. Expected names and sprite names come from that sample data.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Battle set-up (BattleInitInfo, teams, fighters, log) and BattleRandom.</summary>
    public class BattleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so Sample.Load runs before every
        /// test.
        /// </summary>
        public BattleTests()
        {
            Sample.Load();
        }

        [Fact]
        public void TestReportUnitsWithTheirConfiguration()
        {
            BattleLog log = BattleLog.TestReport;
            // The unit lists are read only after Init, and the assertions below depend on Init
            // having built them from the report.
            log.m_init.Init();
            List<BattleUnit> team1 = log.m_init.Team1Units, team2 = log.m_init.Team2Units;
            Assert.Equal(new[] { 1, 2, 3, 4 }, team1.Select(u => u.m_position));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, team2.Select(u => u.m_position));
            Assert.True(team1[0].HasAttribute(E_BattleUnitType.Leader));
            Assert.Equal("Storm Queen・Grace", team1[0].Conf.name);
            Assert.Equal("maid_3010_3", team2[0].Conf.spriteName);
            // The configured sprite name ends in _3, but GetSpriteName(0) gives _1: the last
            // character becomes the form plus one, so form 0 gives 1.
            Assert.Equal("maid_3010_1", team2[0].GetSpriteName(0));
            Assert.All(log.m_init.AllUnits, u => Assert.NotNull(u.Conf));
            Assert.False(log.IsVictory());
            Assert.Empty(log.GetDroppedItems());
            Assert.Empty(log.GetCatchedMaids());
        }

        [Fact]
        public void ResultDecidesVictoryDropsAndCatches()
        {
            // Winner 0 counts as victory. The second result sets winner 1 and no item list, and
            // the dropped items are then expected to be empty rather than null.
            var log = new BattleLog { m_battleResult = new BattleResult { m_winner = 0, m_getItems = new[] { 701 }, m_catchedMaids = new[] { 3008 } } };
            Assert.True(log.IsVictory());
            Assert.Equal(new[] { 701 }, log.GetDroppedItems());
            Assert.Equal(new[] { 3008 }, log.GetCatchedMaids());
            log.m_battleResult = new BattleResult { m_winner = 1 };
            Assert.False(log.IsVictory());
            Assert.Empty(log.GetDroppedItems());
        }

        [Fact]
        public void PackedPositionUnpacksAndPacksBack()
        {
            var fighter = new BattleInitFighter { m_maidID = 3003, m_maidLV = 5, m_form = 1, m_pos = 7, m_baseHP = 400, m_baseAttack = 200, m_baseDefence = 100, m_SGCount = 2 };
            // Form 1 gives sprite suffix _2, and the fighter's base HP of 400 becomes the unit's
            // configured hp.
            BattleUnit unit = fighter.GetBattleUnit(1, 1);
            Assert.Equal(3, unit.m_position);                // 7 % 5 + 1
            Assert.Equal(7, unit.m_guid);
            Assert.Equal("maid_3003_2", unit.Conf.spriteName);
            Assert.Equal(400, unit.Conf.hp);
            unit.m_health = 150;
            BattleInitFighter back = BattleInitFighter.FromBattleUnit(unit);
            Assert.Equal(7, back.m_pos);                      // 1 * 5 + 3 - 1
            Assert.Equal(150, back.m_baseHP);                 // current health, not the maximum
            // The SG count of 2 is not carried through the round trip; the rebuilt fighter has 0.
            Assert.Equal(0, back.m_SGCount);
        }

        [Fact]
        public void NpcFighterTakesItsFiguresFromTheNpcTable()
        {
            // With type NPC, the id 9101 is looked up in the NPC table instead of the maid table.
            BattleUnit slime = new BattleInitFighter { m_maidID = 9101, m_type = (int)E_BattleUnitType.NPC, m_pos = 5, m_baseHP = 300 }.GetBattleUnit(1, 1);
            Assert.Equal("Slime", slime.Conf.name);
            Assert.Equal("npc_slime_3", slime.GetSpriteName(2));   // the last character becomes form + 1
            // An id found in neither table gives a unit with a null Conf, not an exception.
            Assert.Null(new BattleInitFighter { m_maidID = 4242 }.GetBattleUnit(0, 0).Conf);
        }

        [Fact]
        public void SetFightersSortsByPositionAndTakesTheLeadersSkill()
        {
            var units = new List<BattleUnit>
            {
                MaidInfo.Create(3, 3012, 10, 0, 0).GetBattleUnit(3, 0, 3, E_BattleUnitType.None),
                MaidInfo.Create(1, 3001, 10, 0, 0).GetBattleUnit(1, 0, 2, E_BattleUnitType.Leader),
                MaidInfo.Create(2, 3003, 10, 0, 0).GetBattleUnit(2, 0, 1, E_BattleUnitType.None),
            };
            var team = new BattleInitTeam();
            // Fighters are ordered by the third GetBattleUnit argument (1, 2, 3), which gives
            // 3003, 3001, 3012, and each m_pos is that argument minus one. The leader was given 2,
            // so m_captainPos is 1.
            team.SetFighters(units);
            Assert.Equal(new[] { 3003, 3001, 3012 }, team.m_fighters.Select(f => f.m_maidID));
            Assert.Equal(new[] { 0, 1, 2 }, team.m_fighters.Select(f => f.m_pos));
            Assert.Equal(3012, units[0].m_cardID);            // the caller's list keeps its order
            Assert.Equal(5001, team.m_captainSkill);          // Alice's leader skill
            Assert.Equal(1, team.m_captainPos);               // zero-based
            Assert.Equal(3, team.GetBattleUnits(0).Count);

            BattleUnit npcLeader = StaticConfigure.ins.battlenpcs.Find(x => x.id == 9001).GetBattleUnit(1, 0, 2, E_BattleUnitType.Leader);
            // The second SetFighters replaces the earlier three fighters rather than adding to
            // them, since one unit comes back. An NPC leader from the battlenpcs table yields
            // captain skill 0.
            team.SetFighters(new List<BattleUnit> { npcLeader });
            Assert.Equal(0, team.m_captainSkill);
            Assert.Equal(0, team.m_captainPos);
            Assert.Single(team.GetBattleUnits(0));
        }

        [Fact]
        public void SameSeedGivesTheSameSequence()
        {
            // Numerical Recipes' ran1 worked out with plain modular arithmetic: seed 5 starts from state 6.
            var r = new BattleRandom(5);
            Assert.Equal(0.284787089, r.ran(), 6);
            Assert.Equal(0.46192497, r.ran(), 6);
            Assert.Equal(0.161572665, r.ran(), 6);
            // RanCount counts numbers drawn: three ran calls give 3.
            Assert.Equal(3, r.RanCount);
            Assert.Equal(0.415999353, new BattleRandom().ran(), 6);   // as seed 0, state 1

            BattleRandom a = new BattleRandom(12345), b = new BattleRandom(12345);
            float[] first = Enumerable.Range(0, 200).Select(_ => a.ran()).ToArray();
            Assert.Equal(first, Enumerable.Range(0, 200).Select(_ => b.ran()));
            // Each of the 200 values lies in [0, 0.9999999], so ran never returns 1.
            Assert.All(first, v => Assert.InRange(v, 0f, 0.9999999f));
        }

        [Fact]
        public void RangeAndNextTruncateIntoTheRange()
        {
            var r = new BattleRandom(5);                 // 0.2848, 0.4619, 0.1616
            // Each call draws one number and truncates min + r·(max − min): 2 + 0.2848·3 gives 2,
            // 0.4619·10 gives 4, and 3 + 0.1616·5 gives 3.
            Assert.Equal(2, r.Range(2, 5));              // 2.85
            Assert.Equal(4, r.Next(10));                 // 4.62
            Assert.Equal(3, r.Next(3, 8));               // 3.81
        }

        [Fact]
        public void RandArrayShufflesTheRangeAndKeepsTheFirstCount()
        {
            // {3,4,5,6}: 0.2848 swaps slot 0 with slot 0 + (int)(0.2848·4) = 1, then 0.4619 swaps
            // slot 1 with slot 1 + (int)(0.4619·3) = 2, giving {4,5,3,6}
            var r = new BattleRandom(5);
            Assert.Equal(new[] { 4, 5 }, r.GetRandArray(3, 7, 2));
            // Only one number is drawn per kept slot, so keeping 2 of the 4 values uses 2 numbers.
            Assert.Equal(2, r.RanCount);
            Assert.Equal(new[] { 3, 4, 5, 6 }, r.GetRandArray(7, 3, 10).OrderBy(v => v));   // bounds swapped, count cut to 4
            // From RanCount 2, the swapped-bounds call draws one number per kept slot (four, the
            // range's size), which makes 6; an empty range like 5..5 gives an empty result.
            Assert.Empty(r.GetRandArray(5, 5, 3));
            Assert.Equal(6, r.RanCount);                  // the empty range used no numbers
        }
    }
}
