/*
 * Checks ProfileInfo's derived values on the sample configuration: current and maximum AP, BP, SP
 * and sweep points, the VIP level and its next threshold, the monthly countdown, maid slots, the
 * two-bit collection book and the alchemy level. Time-based cases set a stored amount and a
 * last-use time of ServerTime.Now minus an offset. The expected values then follow from whole
 * recovery intervals, traced in the comments below. Times the profile sets itself are compared
 * within a second.
 */
using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>Stamina, VIP, collection book and alchemy (ProfileInfo) on the sample configuration:
    /// maxAP 50 at 60 s a point, maxBP 10 at 120 s, maxASP 20, maxSweepPoint 5, maxMaidCount 50;
    /// playerAPs +0 (everyone), +10 (level 20 or VIP 2), +20 (level 40 or VIP 3); VIP 1-3 recharge
    /// 100/500/2000 and sweep +1/+2/+3; alchemy levels 1-4 at 100/300/600/1000 exp.</summary>
    public class ProfileTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so the configuration is loaded again before
        /// each one.
        /// </summary>
        public ProfileTests()
        {
            Sample.Load();
        }

        /// <summary>
        /// A time the profile stores itself is read from the clock a moment after the test's own
        /// now, so the two are matched within one second either way.
        /// </summary>
        static void AssertNear(DateTime expected, DateTime actual)
        {
            Assert.InRange((actual - expected).TotalSeconds, -1, 1);
        }

        [Fact]
        public void StaminaVipMonthlyAndSlots()
        {
            DateTime now = ServerTime.Now;
            // Level 45 unlocks the +20 AP row, so MaxAP is 70. 250 s at 60 s a point recovers 4 AP
            // (10 to 14), and 250 s at 120 s recovers 2 BP (3 to 5). Two hours is under a day, so
            // the sweep points stay at 2, while VIP 2's +2 lifts their maximum to 7.
            var p = new ProfileInfo
            {
                lv = 45, vip = 2, additiveMaidSlot = 3,
                AP = 10, dtUseAPTime = now.AddSeconds(-250),
                BP = 3, dtUseBPTime = now.AddSeconds(-250),
                SP = 20, sweepPoint = 2, dtUseSweepPointTime = now.AddHours(-2),
                monthly = ServerTime.DateTime2CPPTime(now.AddDays(2)),
            };
            Assert.Equal(70, p.MaxAP);
            Assert.Equal(14, p.CurAP);
            Assert.True(p.UseAP(14));
            Assert.Equal(0, p.CurAP);
            Assert.Equal(5, p.CurBP);
            Assert.Equal(20, p.CurSP);
            Assert.Equal(2, p.CurSweepPoint);
            Assert.Equal(7, p.MaxSweepPoint);
            Assert.Equal(2, p.vipLv);
            // VipLVExp is the next level's recharge, VIP 3's 2000, not VIP 2's own 500.
            Assert.Equal(2000, p.VipLVExp);
            Assert.True(p.IsMonthlyPlayer);
            // The end lies two days ahead, so the countdown is just under 48 hours by the time it
            // is read.
            Assert.InRange(p.MonthlyCountdown.TotalHours, 47.9, 48);
            // 50 base slots plus the 3 extra.
            Assert.Equal(53, p.MaxMaidCount);
        }

        [Theory]
        [InlineData(70, 0, 50)]      // above the maximum (items) shows the maximum
        [InlineData(10, -600, 10)]   // a start in the future adds nothing
        [InlineData(45, 3600, 50)]   // recovery stops at the maximum
        public void CurAPRecoversOnePointAnInterval(int ap, int secondsAgo, int expected)
        {
            // Recovery is counted in whole 60 s points from dtUseAPTime. 3600 s adds 60 to 45, but
            // the value stops at 50. A start 600 s ahead gives a negative span that adds nothing.
            var p = new ProfileInfo { lv = 1, AP = ap, dtUseAPTime = ServerTime.Now.AddSeconds(-secondsAgo) };
            Assert.Equal(expected, p.CurAP);
        }

        [Fact]
        public void NextAndFullRecoverTimes()
        {
            DateTime now = ServerTime.Now;
            DateTime next = DateTime.MinValue, full = DateTime.MinValue;
            // 250 s is 4 points and 10 s into the fifth, so the next point comes in 50 s. The six
            // points still missing are complete five intervals after that, 350 s from now.
            var p = new ProfileInfo { lv = 1, AP = 40, dtUseAPTime = now.AddSeconds(-250) };   // 44 of 50
            Assert.False(p.IsAPFull(ref next, ref full));
            AssertNear(now.AddSeconds(50), next);
            AssertNear(now.AddSeconds(50 + 5 * 60), full);
            p.AP = 45;
            // 300 s is exactly 5 points, so 45 reaches the maximum of 50 and counts as full.
            p.dtUseAPTime = now.AddSeconds(-300);                                              // recovered to 50
            Assert.True(p.IsAPFull(ref next, ref full));
            p.AP = 50;
            Assert.True(p.IsAPFull(ref next, ref full));
        }

        [Fact]
        public void UseAPRestartsTheClockFromFullAndKeepsPartialProgress()
        {
            DateTime now = ServerTime.Now;
            // Spending from full AP sets the clock to now, since no partial point was in progress.
            var p = new ProfileInfo { lv = 1, AP = 50, dtUseAPTime = now.AddDays(-1) };
            Assert.True(p.UseAP(5));
            Assert.Equal(45, p.AP);
            AssertNear(now, p.dtUseAPTime);
            p.AP = 10;
            // Here 250 s gives 14 current AP. Spending 4 stores 10 and moves the clock forward by
            // the 4 whole intervals only (240 s), keeping the 10 s already earned toward the next
            // point.
            p.dtUseAPTime = now.AddSeconds(-250);
            Assert.True(p.UseAP(4));
            Assert.Equal(10, p.AP);
            AssertNear(now.AddSeconds(-10), p.dtUseAPTime);
            // Only 10 AP is current, so a spend of 11 is refused and neither AP nor the clock
            // changes.
            Assert.False(p.UseAP(11));
            Assert.Equal(10, p.AP);
            p.AP = 70;                                      // above the maximum of 50, from items
            // AP above the maximum is spent from the stored 70, giving 55, not from the capped 50
            // that CurAP shows.
            Assert.True(p.UseAP(15));
            Assert.Equal(55, p.AP);
            Assert.True(p.UseAP(55));
            Assert.Equal(0, p.AP);
            // The spend started above the maximum, so the clock restarts at now.
            AssertNear(now, p.dtUseAPTime);
        }

        [Fact]
        public void SweepPointsRefillADayAfterTheUseFromFullAndAreSpentAsShownInCN()
        {
            // The spending rules checked below are the CN ones, so the configured region is
            // confirmed first.
            Assert.Equal("CN", StaticConfigure.APP_REAGION);
            DateTime next = DateTime.MinValue, full = DateTime.MinValue;
            var p = new ProfileInfo { sweepPoint = 1, dtUseSweepPointTime = ServerTime.Now.AddHours(-23) };
            // Sweep points refill all at once a day after the use, so the next and the full time
            // are both dtUseSweepPointTime plus one day.
            Assert.False(p.IsSweepPointFull(ref next, ref full));
            Assert.Equal(p.dtUseSweepPointTime.AddDays(1), next);
            Assert.Equal(next, full);
            p.dtUseSweepPointTime = ServerTime.Now.AddHours(-25);
            // After 25 hours the points are back at the base maximum of 5, since this profile has
            // no VIP bonus.
            Assert.Equal(5, p.CurSweepPoint);
            Assert.True(p.IsSweepPointFull(ref next, ref full));

            Assert.True(p.UseSweepPoint(2));                 // from full: the day starts now
            Assert.Equal(3, p.CurSweepPoint);
            AssertNear(ServerTime.Now, p.dtUseSweepPointTime);
            DateTime dayStart = ServerTime.Now.AddHours(-2);
            p.dtUseSweepPointTime = dayStart;
            // With 3 shown after the earlier spend, all 3 can be spent and the day keeps its start
            // two hours ago. The next spend of 1 then fails at 0.
            Assert.True(p.UseSweepPoint(3));                 // within the day: the three shown; the day stays
            Assert.Equal(0, p.CurSweepPoint);
            Assert.Equal(dayStart, p.dtUseSweepPointTime);
            Assert.False(p.UseSweepPoint(1));
        }

        [Theory]
        [InlineData(1, 0, 50)]    // only the first row applies to everyone
        [InlineData(1, 3, 70)]    // VIP 3 unlocks row 3 though the level unlocks nothing
        public void MaxAPTakesTheLastUnlockedRow(int lv, int vip, int expected)
        {
            // Rows are not added up: VIP 3 takes the +20 row alone, 50 + 20 = 70.
            Assert.Equal(expected, new ProfileInfo { lv = lv, vip = vip }.MaxAP);
        }

        [Theory]
        [InlineData(0, 0, 100, 5)]    // no VIP: no row, the next level needs VIP 1's 100, base sweep points
        [InlineData(9, 3, 2000, 8)]   // past the top: level 3 and the last row
        public void VipLevelIsClampedToTheTable(int vip, int level, int nextExp, int maxSweep)
        {
            // VIP 0 has no row, so the level is 0, the configure is null and the next threshold is
            // VIP 1's 100. VIP 9 clamps to level 3, whose own 2000 is returned and whose +3 gives
            // 8 sweep points.
            var p = new ProfileInfo { vip = vip };
            Assert.Equal(level, p.vipLv);
            Assert.Equal(nextExp, p.VipLVExp);
            Assert.Equal(maxSweep, p.MaxSweepPoint);
            VIPConfigure conf = p.GetVIPConfigure();
            Assert.Equal(level, conf == null ? 0 : conf.Id);
        }

        [Fact]
        public void NegativeExtraMaidSlotsAreIgnored()
        {
            // A negative extra count is treated as none, leaving the base 50.
            Assert.Equal(50, new ProfileInfo { additiveMaidSlot = -2 }.MaxMaidCount);
        }

        [Fact]
        public void CollectionBookAndAlchemy()
        {
            // 350 exp lies between the 300 and 600 thresholds, so the alchemy level is 2 and the
            // next level needs 600.
            var p = new ProfileInfo { Aexp = 350, alchemyformation = new long[] { 11, 12, 13, 14, 21, 22, 23, 24, 31, 32 } };
            MaidConfigure grace = Sample.Maid(3020);
            p.SetCollection(grace, 1);
            Assert.True(p.IsCollected(grace, 1));
            Assert.False(p.IsCollected(grace, 2));
            // Collected level 1 reads back as 2: the stored value is the level plus one, and an
            // unset maid reads 0.
            Assert.Equal(2u, p.GetCollection(grace));
            Assert.Equal(2, p.AlchemyLevel());
            Assert.Equal(600, p.NextAlchemyLevelExp());
            // Id 32 sits at position 9 of the array, and the expected pot 2 fits four entries a
            // pot (9 / 4 = 2). An id not in the array gives -1.
            Assert.Equal(2, p.GetPotIndexByMaidID(32));
            Assert.Equal(-1, p.GetPotIndexByMaidID(99));
        }

        [Fact]
        public void CollectionOnlyUpgradesAndPacksTwoBitsAMaid()
        {
            var p = new ProfileInfo();
            MaidConfigure grace = Sample.Maid(3020);         // collectId 20: element 1, bits 6-7
            // Level 2 stores 3 in bits 6-7 of element 1. CollectId 20 is entry 19 counting from
            // zero: 19 / 16 = 1 gives the element, and 19 % 16 = 3 times 2 bits gives bit 6.
            p.SetCollection(grace, 2);
            Assert.Equal(new uint[] { 0, 3u << 6 }, p.collection);
            // Setting a lower level leaves the stored 3 in place.
            p.SetCollection(grace, 0);
            Assert.Equal(3u, p.GetCollection(grace));
            p.SetCollection(Sample.Maid(3001), 0);           // collectId 1: element 0, bits 0-1
            // Level 0 stores 1 in the low two bits of element 0, beside the earlier bits.
            Assert.Equal(new uint[] { 1, 3u << 6 }, p.collection);
        }

        [Fact]
        public void ReadingTheCollectionGrowsTheArray()
        {
            var p = new ProfileInfo { collection = new uint[] { 1 } };
            // Reading collectId 20 needs element 1, so the one-element array is first lengthened
            // with a zero.
            Assert.Equal(0u, p.GetCollection(Sample.Maid(3020)));
            Assert.Equal(new uint[] { 1, 0 }, p.collection);
        }

        [Fact]
        public void MaidWithoutCollectionSlotCountsAsFullyCollected()
        {
            var p = new ProfileInfo();
            MaidConfigure hazel = Sample.Maid(3021);         // collectId 0
            p.SetCollection(hazel, 0);
            // Collection id 0 has no slot. Setting stores nothing and leaves the array null, while
            // reading reports 3, the top value, so every level counts as collected.
            Assert.Null(p.collection);
            Assert.Equal(3u, p.GetCollection(hazel));
            Assert.True(p.IsCollected(hazel, 2));
        }

        [Theory]
        [InlineData(50, 50, 0, 0)]        // below the first threshold
        [InlineData(100, 100, 1, 300)]    // on a threshold
        [InlineData(5000, 1000, 4, 1000)] // capped at the last threshold; the top level gives its own
        public void AlchemyLevelFromExp(int aexp, int capped, int level, int next)
        {
            // Below 100 the level is 0 and the next exp is expected as 0, not 100. From 1000 up
            // the exp is capped at 1000, the level is 4, and the top level reports its own 1000.
            var p = new ProfileInfo { Aexp = aexp };
            Assert.Equal(capped, p.GetAexp());
            Assert.Equal(level, p.AlchemyLevel());
            Assert.Equal(next, p.NextAlchemyLevelExp());
        }
    }
}
