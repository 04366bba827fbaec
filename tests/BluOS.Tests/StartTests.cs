using System.Linq;
using Xunit;

namespace BluOS.Tests
{
    public class StartTests
    {
        [Fact]
        public void ModulesLoadAsSimplHostLoadsThemAndAnUnknownSignalIsOneErrorLine()
        {
            using var rig = new Rig();
            rig.Load("driver.NAMEORIP=127.0.0.2", "group.NAMEORIP=127.0.0.2");
            Assert.Equal("1", rig["driver IS_OFFLINE_FB"]);
            Assert.Equal("Unknown", rig["group GROUPMASTER$"]);

            // Only lines after this point are counted. An unknown module and an unknown signal
            // each produce exactly one error line.
            var before = rig.Lines.Count;
            rig.Run("foo BAR", "driver NOSUCH");
            Assert.Equal(2, rig.Lines.Skip(before).Count(line => line.StartsWith("error:")));
        }
    }
}
