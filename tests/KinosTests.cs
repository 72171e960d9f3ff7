using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Kinos DTM GUI and the data that ships with it.
    /// </summary>
    public class KinosTests
    {
        internal static readonly string DdxmlPath = Path.Combine(Path.GetDirectoryName(typeof(KinosTests).Assembly.Location), "DDXML", "Kinos.ddxml");

        [Fact]
        public void ShippedDdxmlHoldsTheGroupsTheScreensRead()
        {
            DDXML_V39.DDXML_Object ddxml = new DDXML_V39.DDXML_Object(DdxmlPath);
            Assert.Equal(2, ddxml.parameterGroupListList.Count);
            foreach (DDXML_V39.ParameterGroupListElement tree in ddxml.parameterGroupListList)
            {
                string[] groups = tree.rootGroups.Select(group => group.uniqueID).ToArray();
                Assert.Contains("Relay_Assignment_ButtonNumber_ID", groups);
                Assert.Contains("Alarm_Assignment_ID", groups);
                Assert.Contains("Standstill_Relay_ID", groups);
                foreach (DDXML_V39.parameterGroup group in tree.rootGroups)
                {
                    Assert.All(group.parameterRef, reference => Assert.NotNull(ddxml.GetParameter(reference.uniqueIDRef)));
                }
            }
            Assert.Equal("ExtId_Base2_ID", ddxml.parameterGroupListList[1].rootGroups[23].uniqueID);
        }
    }
}
