using System.IO;
using Android.App;
using FunnyHubVids;
using Xunit;

namespace Funhubvids.Tests
{
    // One class, so that the tests run one at a time: there is one device.
    public class AppTests
    {
        [Fact]
        public void SavedLinksReadBackEmptyValuesAreNotSavedAndDeletedOnesAreGone()
        {
            new Device(typeof(MainActivity).Assembly, Directory.CreateTempSubdirectory().FullName);
            Assert.Equal("", FHVUtil.GetFHVLink("referringLink"));
            FHVUtil.SaveFHVLink("referringLink", "a%20b");
            FHVUtil.SaveFHVLink("referringLink", "");
            Assert.Equal("a%20b", FHVUtil.GetFHVLink("referringLink"));
            FHVUtil.DeleteFHVLink("referringLink");
            Assert.Equal("", FHVUtil.GetFHVLink("referringLink"));
        }
    }
}
