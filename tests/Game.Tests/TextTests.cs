using System.Linq;
using CodeTitans.JSon.Reflection;
using Xunit;

namespace Game.Tests
{
    /// <summary>Texts made from the configuration and Localization: notices, dialogue lines, player details.</summary>
    public class TextTests
    {
        public TextTests()
        {
            Sample.Load();
        }

        [Fact]
        public void BroadcastNoticeNamesTheMaid()
        {
            var notice = new RequestGetBroadcastResp { content = "Congratulations! #TYPE:1#MAID_ID:3020# joined the mansion." };
            Assert.Equal("Congratulations! Grace joined the mansion.", notice.Content);
        }

        [Theory]
        [InlineData("A#TYPE:2#ITEM_ID:701#B", "AITEM_NAME_701B")]                           // mode 2: item names
        [InlineData("A#MAID_ID:3020#B", "AMAID_ID:3020B")]                                   // no mode: tags stay text
        [InlineData("A#TYPE:1#MAID_ID:4242#B", "AMAID_ID:4242B")]                            // unknown id: raw text
        [InlineData("A#TYPE:1#TYPE:x#MAID_ID:3020", "ATYPE:xMAID_ID:3020")]                  // a bad TYPE cancels the mode
        [InlineData("A#TYPE:2#TYPE:1#MAID_ID:3020#ITEM_ID:701", "AGraceITEM_ID:701")]       // the last TYPE decides
        public void NoticeModes(string content, string text)
        {
            Assert.Equal(text, new RequestGetBroadcastResp { content = content }.Content);
        }

        [Fact]
        public void DialogueLinesByCareer()
        {
            SectionContentConf[] lines = StaticConfigure.ins.sectionContents.FindAll(x => x.SectionId == 1001);
            Assert.Equal(new[] { "Welcome home, master.", "A knight's path, then. Follow me.", "Let us begin." },
                lines.Select(l => l.GetCententValue(1)));
        }

        [Theory]
        [InlineData(2, "A scholar's path, then. The library is this way.")]   // career 2 is listed in "@12"
        [InlineData(3, "Which path will you take?")]                          // not listed: the plain key
        public void CareerPicksItsOwnLine(int career, string text)
        {
            SectionContentConf line = StaticConfigure.ins.sectionContents.Find(x => x.Content == "DLG_1001_2@12");
            Assert.Equal(text, line.GetCententValue(career));
            Assert.Equal("DLG_1001_2@12", line.ContentValue);   // the stored content as the key: no such entry
        }

        [Fact]
        public void SignatureAndPhrases()
        {
            PlayerDetails details = JSonReader.Read<PlayerDetails>("{ \"signature\": \"\", \"tsukkomi\": \"Hi!\\t\\tBye!\" }");
            Assert.Equal(new[] { "Hi!", "Not bad.", "Bye!" }, details.Spells);
            Assert.Equal("Hi!\t\tBye!", details.tsukkomi);
            Assert.Equal("This player has not written a signature yet.", details.Signature);
        }

        [Theory]
        [InlineData("a\tb\tc\td", "a\tb\tc")]   // extra phrases are dropped
        [InlineData("a", "a\t\t")]              // missing ones are empty
        public void AlwaysThreePhrases(string stored, string joined)
        {
            Assert.Equal(joined, new PlayerDetails { tsukkomi = stored }.tsukkomi);
        }
    }
}
