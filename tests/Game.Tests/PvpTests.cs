/*
 * Checks PVPInfo's opponent lists, the battle units a PVPEntity builds, and GuardInfo on the
 * sample configuration. A list is stored under a chip id or an E_PVPEntityType and then queried
 * with IsValid. IsValid turns false once the list is empty, comes from another chip or kind, has
 * its battle started, or is 300 s old. GetRandomPVPEntity draws from the stored list, and one test
 * checks that it does not give the previous opponent's id twice running while other ids are
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>PVP opponent lists (valid for pvpEntityValidTime 300 s) and the temple guard.</summary>
    public class PvpTests
    {
        /// <summary>
        /// Reloaded before every test, since xUnit builds a new instance for each.
        /// </summary>
        public PvpTests()
        {
            Sample.Load();
        }

        [Fact]
        public void OpponentsTheirUnitsAndTheGuard()
        {
            var rival = new PVPEntity { nDBID = 1, sName = "Rival", nMaidID0 = 3020, nMaidLv0 = 60, nMaidForm0 = 2, nMaidID2 = 3012, nMaidLv2 = 45, nMaidNPC = 9001, nMaidNPC_times = 2 };
            var info = new PVPInfo();
            // Chip 801 with two opponents; asking with the same chip id finds the list valid.
            info.SetPVPInfo(801, new[] { rival, new PVPEntity { nDBID = 2, nMaidID0 = 3001 } });
            Assert.True(info.IsValid(801));
            Assert.NotNull(info.GetRandomPVPEntity());
            var stream = new System.IO.MemoryStream();
            // A protobuf round trip of two set fields shows they survive serialization.
            ProtoBuf.Serializer.Serialize(stream, new PVPEntity { nLv = 42, nMaidID0 = 3020 });
            PVPEntity copy = stream.ToArray().FromProtoBuff<PVPEntity>();
            Assert.Equal(new[] { 42, 3020 }, new[] { copy.nLv, copy.nMaidID0 });

            List<BattleUnit> units = rival.CachedBattleUnits;
            // Here positions are the maid slot plus one: slots 0 and 2 become 1 and 3, and the
            // empty slot 1 yields no unit. The guard NPC, with 2 times left, takes position 5.
            Assert.Equal(new[] { 1, 3, 5 }, units.Select(u => u.m_position));   // slot 1 empty; the guard NPC at 5
            Assert.Equal(new long[] { 5, 7, 9 }, units.Select(u => u.m_guid));
            Assert.True(units[0].HasAttribute(E_BattleUnitType.Leader));
            Assert.Equal(9000, units[0].m_maxHealth);
            // The guard unit's Conf carries the plain name, while GuardInfo.NPCConf below returns
            // a localization key.
            Assert.Equal("Temple Guardian", units[2].Conf.name);

            var guard = new GuardInfo();
            guard.SetValue(9001, 3, 1, 2);
            Assert.True(guard.IsValid);
            Assert.Equal("NPC_NAME_9001", guard.NPCConf.name);
            Assert.Equal(50, guard.PVPTempleConf.guideCostGoldCoin);
        }

        [Theory]
        [InlineData("fresh", true)]
        [InlineData("other chip", false)]
        [InlineData("empty", false)]
        [InlineData("started", false)]
        [InlineData("expired", false)]
        [InlineData("tower list", false)]
        public void ChipListIsValidOnlyWhileUnusedAndFresh(string state, bool valid)
        {
            var info = new PVPInfo();
            PVPEntity[] list = state == "empty" ? new PVPEntity[0] : new[] { new PVPEntity { nDBID = 1 } };
            if (state == "tower list")
            {
                info.SetPVPInfo(E_PVPEntityType.Tower, list);   // chip 0, but not the old PVP kind
            }
            else
            {
                info.SetPVPInfo(801, list);
            }
            info.m_isBattleStarted = state == "started";
            if (state == "expired")
            {
                // Exactly 300 s old already counts as expired.
                info.m_getPVPDate = ServerTime.Now.AddSeconds(-300);
            }
            // The tower list is queried as chip 0 and still fails, because it was stored by kind,
            // not as the old PVP chip list.
            Assert.Equal(valid, info.IsValid(state == "other chip" ? 802 : state == "tower list" ? 0 : 801));
        }

        [Fact]
        public void TypedListIsValidForItsOwnKind()
        {
            var info = new PVPInfo();
            info.SetPVPInfo(E_PVPEntityType.Tower, new[] { new PVPEntity { nDBID = 1 } });
            Assert.True(info.IsValid(E_PVPEntityType.Tower));
            Assert.False(info.IsValid(E_PVPEntityType.OldPVP));
            info.m_getPVPDate = ServerTime.Now.AddSeconds(-300);
            // A typed list expires after the same 300 s.
            Assert.False(info.IsValid(E_PVPEntityType.Tower));
        }

        [Fact]
        public void RandomOpponentNeverRepeatsTheLastOne()
        {
            var info = new PVPInfo();
            // With no list stored yet the result is null.
            Assert.Null(info.GetRandomPVPEntity());
            info.SetPVPInfo(801, new[] { new PVPEntity { nDBID = 1 }, new PVPEntity { nDBID = 2 }, new PVPEntity { nDBID = 3 } });
            long last = info.GetRandomPVPEntity().nDBID;
            // Thirty draws from three entries are compared in pairs so that no id comes twice in a
            // row.
            for (int i = 0; i < 30; i++)
            {
                long next = info.GetRandomPVPEntity().nDBID;
                Assert.NotEqual(last, next);
                last = next;
            }
            info.SetPVPInfo(801, new[] { new PVPEntity { nDBID = 4 } });
            Assert.Equal(4, info.GetRandomPVPEntity().nDBID);
            Assert.Equal(4, info.GetRandomPVPEntity().nDBID);   // a single opponent comes again
            info.SetPVPInfo(801, new[] { new PVPEntity { nDBID = 4 }, new PVPEntity { nDBID = 4 } });
            Assert.Equal(4, info.GetRandomPVPEntity().nDBID);   // so do two entries of the last one
        }

        [Fact]
        public void GuardNpcJoinsOnlyWithTimesLeftAndARow()
        {
            // Times 0 leaves the guard out, and so does an NPC id with no row (4242), so only the
            // maid's unit is built.
            Assert.Single(new PVPEntity { nMaidID0 = 3001, nMaidNPC = 9001, nMaidNPC_times = 0 }.CachedBattleUnits);
            Assert.Single(new PVPEntity { nMaidID0 = 3001, nMaidNPC = 4242, nMaidNPC_times = 1 }.CachedBattleUnits);
            var guard = new GuardInfo();
            guard.SetValue(9001, 3, 3, 0);
            // Changing the last two arguments from 1, 2 to 3, 0 makes the guard invalid.
            Assert.False(guard.IsValid);
        }
    }
}
