/*
 * Reads steps from the bundled list through TutorialLib.ins and checks one step's picture,
 * placement and click area. It also checks the null result for an unknown id and the defaults
 * TutorialCommandData keeps when a PRS array is not made of whole three-value vectors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tutorial steps of the bundled TutorialLib list.</summary>
    public class TutorialTests
    {
        [Fact]
        public void StepsFromTheBundledList()
        {
            TutorialLib lib = TutorialLib.ins;
            Assert.Equal(new[] { "1", "2", "3" }, lib.m_tutorialList.Select(t => t.m_data.m_id));
            TutorialCommandData step = lib.Find("2").m_data;
            Assert.Equal("npc_fira_2", step.m_picture);
            Assert.Equal(new Vector3(-200, 10, 0), step.m_picturePos);
            Assert.Equal(new Vector3(400, 400, 1), step.m_pictureScl);
            Assert.Equal(new float[] { 0, -120, 0, 200, 80, 1 }, step.m_clickAreaPRS);
            Assert.Null(lib.Find("99"));
        }

        [Fact]
        public void PrsArraysNeedWholeVectors()
        {
            var step = new TutorialCommandData();
            step.m_picturePRS = new float[] { 1, 2, 3, 4, 5, 6 };   // two vectors of the three: ignored
            // The nine default values remain in place.
            Assert.Equal(new float[] { -150, 0, 0, 0, 0, 0, 512, 512, 1 }, step.m_picturePRS);
            // Null also leaves the drop area's six defaults.
            step.m_dropAreaPRS = null;
            Assert.Equal(new float[] { 0, -100, 0, 100, 100, 1 }, step.m_dropAreaPRS);
        }
    }
}
