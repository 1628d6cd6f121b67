/*
 * Checks the figures that the sample configuration yields for maids, battle NPCs and assist
 * bosses: battle units, growth curves by growType, sprites and voices per form, skill lists, boss
 * attack ratios, enhancement items, and nature advantage. The constructor calls Sample.Load, so
 * StaticConfigure holds the sample data, and every expected number comes from the entries defined
 * there.
 */
using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Maid, NPC and assist boss figures, enhancement, and natures on the sample configuration.</summary>
    public class MaidTests
    {
        public MaidTests()
        {
            // xUnit creates a new instance for each test, so the sample is reloaded before every
            // test.
            Sample.Load();
        }

        [Fact]
        public void MaidNpcAndBossFigures()
        {
            BattleUnit grace = MaidInfo.Create(1, 3020, 60, 2, 0).GetBattleUnit(1, 0, 1, E_BattleUnitType.Leader);
            Assert.Equal(9000, grace.m_maxHealth);
            Assert.Equal(2200, grace.m_attack);
            Assert.Equal("Storm Queen・Grace", grace.Conf.name);
            // maid_3020_3 matches the sprite that GetSpriteName gives for form 2 in
            // FormPicksSpriteAnimationAndVoice.
            Assert.Equal("maid_3020_3", grace.Conf.spriteName);
            Assert.Equal(new[] { 1001, 1002 }, grace.Conf.activeSkills);
            Assert.Equal(new[] { 9501, 9103 }, grace.Conf.bossAtkRatio.Select(r => r.bossID));

            // 9001: skills 1001 (active), 2001 (passive), 5001 (leader), shape 2
            BattleUnit guard = StaticConfigure.ins.battlenpcs.Find(x => x.id == 9001).GetBattleUnit(9, 1, 5, E_BattleUnitType.Assist);
            Assert.Equal("Temple Guardian", guard.Conf.name);
            // A unit built from battlenpcs has the NPC attribute in addition to the Assist type
            // passed in.
            Assert.True(guard.HasAttribute(E_BattleUnitType.NPC));
            Assert.True(guard.HasAttribute(E_BattleUnitType.Assist));
            Assert.Equal(new[] { 1001 }, guard.Conf.activeSkills);
            Assert.Equal(new[] { 2001 }, guard.Conf.passiveSkills);
            Assert.Equal(2, guard.Conf.rarity);
            // 9501: skill1 1001 (active), skill4 2001 (passive), skill5 4002 (a combo skill)
            BattleUnit dragon = StaticConfigure.ins.assistBossConfigure.Find(x => x.id == 9501).GetBattleUnit(10, 1, 3, E_BattleUnitType.None, 45);
            Assert.Equal("Azure Dragon", dragon.Conf.name);
            // A unit from assistBossConfigure is a SocialBoss and has the NPC attribute even
            // though E_BattleUnitType.None was passed.
            Assert.Equal(E_NPCType.SocialBoss, dragon.NPCType);
            Assert.True(dragon.HasAttribute(E_BattleUnitType.NPC));
            // The last argument, 45, becomes curMaxLV.
            Assert.Equal(45, dragon.Conf.curMaxLV);
            Assert.Equal(new[] { 1001 }, dragon.Conf.activeSkills);
            Assert.Equal(new[] { 2001 }, dragon.Conf.passiveSkills);

            MaidEnhanceConfigure enhance = StaticConfigure.ins.maidEnhances[0];
            Assert.Equal("ITEM_NAME_701", enhance.GetItemConf(MaidInfo.E_Attr.atk).ItemName);
            // (0.5·3² + 3) · (2² + 0.5) = 7.5 · 4.5 = 33.75, floored
            Assert.Equal(33, StaticConfigure.ins.maidEnhanceItemFormula.GetItemCount(3, 2));
        }

        // 3001 has growType 5 (HP Early, ATK Average), 3003 growType 11 (HP Late); both grow
        // from 100 to 1000 over 10 levels, the numbers of the examples in MaidConfigure.
        [Theory]
        [InlineData(3001, "hp", 2, 0, 263)]      // Early: 100 + 10·900/55
        [InlineData(3001, "atk", 4, 0, 400)]     // Average: +100 a level
        [InlineData(3003, "hp", 2, 0, 116)]      // Late: 100 + 1·900/55
        [InlineData(3001, "atk", 4, 5, 440)]     // 2% a soul crystal
        [InlineData(3003, "hp", 12, 5, 1100)]    // past the maximum level, still with the bonus
        public void GrowthCurves(int maid, string stat, int lv, int sc, int expected)
        {
            MaidConfigure conf = Sample.Maid(maid);
            // hp selects GetCardHealth and any other stat selects GetCardAttack. Example: 3001 atk
            // at lv 4 is 400, and 5 soul crystals at 2% each add 10%, giving 440. Early hp at lv 2
            // is 100 + 9000/55 = 263.6, floored to 263.
            int value = stat == "hp" ? conf.GetCardHealth(lv, sc) : conf.GetCardAttack(lv, sc);
            Assert.Equal(expected, value);
        }

        [Fact]
        public void UnknownGrowthTypeThrows()
        {
            // growType 15 fails with IndexOutOfRangeException rather than a custom error, while
            // alcType 3 raises ArgumentException from GetCardAlchemyValue.
            Assert.Throws<IndexOutOfRangeException>(() => new MaidConfigure { growType = 15, maxLV = 10 }.GetCardHealth(1, 0));
            Assert.Throws<ArgumentException>(() => new MaidConfigure { alcType = 3, maxLV = 10 }.GetCardAlchemyValue(1));
        }

        [Theory]
        [InlineData(3008, "icon_GrowAverage")]   // growType 0
        [InlineData(3001, "icon_GrowEarly")]     // growType 5
        [InlineData(3003, "icon_GrowLate")]      // growType 11
        public void GrowthIconByGrowType(int maid, string icon)
        {
            Assert.Equal(icon, Sample.Maid(maid).GrowthTypeSpriteName);
        }

        [Theory]
        [InlineData(0, "maid_3020_1", 30201, 0)]
        [InlineData(1, "maid_3020_2", 30202, 1)]
        [InlineData(2, "maid_3020_3", 30203, 1)]
        public void FormPicksSpriteAnimationAndVoice(int form, string sprite, int anim, int playVoice)
        {
            MaidConfigure grace = Sample.Maid(3020);
            Assert.Equal(sprite, grace.GetSpriteName(form));
            Assert.Equal(anim, grace.GetAttackAnim(form));
            // The other GetConfInfo arguments are held fixed, so playVoice depends only on the
            // form: 0 for form 0 and 1 for forms 1 and 2.
            Assert.Equal(playVoice, grace.GetConfInfo(1, 1, 1, 1, form, 0).playVoice);
        }

        [Fact]
        public void MaidWithoutTitleShowsTheNameOnly()
        {
            // With no title, FullName is the bare name, while Grace's title and name are joined by
            // ・.
            Assert.Equal("Hazel", Sample.Maid(3021).FullName);
        }

        [Fact]
        public void SkillListsLeaveOutEmptyAndUnknownIds()
        {
            MaidConfigure elise = Sample.Maid(3012);   // active 1001 and 9999 (no such skill), passive 2001
            // MaidSkillConfs drops 9999 because no skill has that id, whereas ActiveSkills keeps
            // the raw ids.
            Assert.Equal(new[] { 1001, 2001 }, elise.MaidSkillConfs.Select(s => s.id));
            Assert.Equal(new[] { 1001, 9999 }, elise.ActiveSkills);
            // MaidConfs lists the maids that use skill 4001, in ascending id order for this
            // sample.
            Assert.Equal(new[] { 3001, 3003, 3008 }, StaticConfigure.ins.skills.Find(x => x.id == 4001).MaidConfs.Select(m => m.id));
        }

        [Fact]
        public void ConfInfoTakesBossRatiosAndSoulLevels()
        {
            BattleUnit.ConfInfo grace = Sample.Maid(3020).GetConfInfo(60, 1, 2, 3, 0, 2);
            Assert.Equal(new[] { 150, 120 }, grace.bossAtkRatio.Select(r => r.ratio));   // slots 2 and 4 only
            BattleUnit.ConfInfo alice = Sample.Maid(3001).GetConfInfo(1, 1, 1, 1, 0, 7);
            // Alice has no boss ratios, so the list is empty rather than null.
            Assert.Empty(alice.bossAtkRatio);
        }

        [Fact]
        public void EnhanceItemsByAttributeAndTheTopLevel()
        {
            MaidEnhanceConfigure first = StaticConfigure.ins.maidEnhances[0];
            // The item is looked up by attribute, so hp and atk in the same row give different
            // items (703 and 701).
            Assert.Equal(703, first.GetItemConf(MaidInfo.E_Attr.hp).ItemId);
            Assert.Null(first.GetItemConf(MaidInfo.E_Attr.alc));        // item 0: none
            Assert.Equal(10, MaidEnhanceConfigure.MAXEnhanceLevel);     // the last row
        }

        [Fact]
        public void NatureAdvantageAndIcons()
        {
            E_MaidNature grace = Sample.Maid(3020).Nature, alice = Sample.Maid(3001).Nature;   // Gas, Solid
            // Gas against Solid gives +0.5 and the reverse gives -0.5.
            Assert.Equal(0.5f, grace.GetNatureFactor(alice));
            Assert.Equal(-0.5f, alice.GetNatureFactor(grace));
            Assert.Equal("img_element_Vapour", grace.GetNatureSpriteName());
        }

        [Theory]
        [InlineData(E_MaidNature.Solid, "img_element_solid")]
        [InlineData(E_MaidNature.Liquid, "img_element_liquid")]
        [InlineData((E_MaidNature)3, "img_element_all")]   // any other nature
        public void NatureIcons(E_MaidNature nature, string icon)
        {
            Assert.Equal(icon, nature.GetNatureSpriteName());
        }
    }
}
