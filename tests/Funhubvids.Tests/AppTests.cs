/*
 * Runs the app's assembly on the stub device and checks the text screens it prints and the values
 * it saves through FHVUtil. Each test makes a Device on a fresh temporary data directory; that
 * quits the previous app's loop and sets Application.Current, so FHVUtil reads and writes that
 * directory's preferences. Waits are real sleeps on the test thread while the app's loop runs on
 * its own thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Android.App;
using FunnyHubVids;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xunit;

namespace Funhubvids.Tests
{
    // One class, so that the tests run one at a time: there is one device.
    public class AppTests
    {
        static readonly FHVModels Catalog = JsonConvert.DeserializeObject<FHVModels>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Fun.json")));

        /// <summary>
        /// The network switch is set before the device starts, so MainActivity sees it;
        /// Connectivity keeps it in a static field, so it stays set for later tests.
        /// </summary>
        static Device Start(string dataDir, string link = null, NetworkAccess network = NetworkAccess.Internet)
        {
            Connectivity.NetworkAccess = network;
            var device = new Device(typeof(MainActivity).Assembly, dataDir);
            device.Start(link);
            return device;
        }

        [Fact]
        public void SavedLinksReadBackEmptyValuesAreNotSavedAndDeletedOnesAreGone()
        {
            // The Device only gives FHVUtil a current application with an empty data directory; no
            // activity is started.
            new Device(typeof(MainActivity).Assembly, Directory.CreateTempSubdirectory().FullName);
            Assert.Equal("", FHVUtil.GetFHVLink("referringLink"));
            FHVUtil.SaveFHVLink("referringLink", "a%20b");
            // Per the asserts, an empty value leaves the stored one in place and a missing key
            // reads as "".
            FHVUtil.SaveFHVLink("referringLink", "");
            Assert.Equal("a%20b", FHVUtil.GetFHVLink("referringLink"));
            FHVUtil.DeleteFHVLink("referringLink");
            Assert.Equal("", FHVUtil.GetFHVLink("referringLink"));
        }

        [Fact]
        public void FirstStartWithoutLinkOpensTheCatalogAfterWaitingAndLaterStartsAtOnce()
        {
            // One list as Device.Print renders it: the RecyclerView at depth 2, then per card a
            // LinearLayout holding its thumbnail URL and title.
            string List(string id, List<FHVDetails> items) => $"    RecyclerView {id}\n" +
                string.Concat(items.Select(i => $"      LinearLayout\n        ImageView cardImage {i.Thumbnail}\n        TextView cardText {i.Title}\n"));
            var data = Directory.CreateTempSubdirectory().FullName;
            var device = Start(data);
            device.Wait(10);
            Assert.StartsWith("MainActivity", device.Screen());
            device.Wait(10);
            var screen = device.Screen();
            Assert.StartsWith("FHVActivity\n  LinearLayout\n    Toolbar toolbar Funny Hub Vids\n", screen);
            Assert.Contains(List("rFunny", Catalog.Funny), screen);
            Assert.Contains(List("rSports", Catalog.Sports), screen);
            Assert.Contains(List("rHIW", Catalog.HowWorks), screen);
            Assert.Contains(List("rIllution", Catalog.Illusion), screen);
            Assert.Equal("y", FHVUtil.GetFHVLink("first"));
            // Back ends the whole app, so MainActivity is not left below the catalog; the saved
            // "first" flag then makes a new start open FHVActivity at once.
            device.Back();
            Assert.True(device.Ended);
            Assert.StartsWith("FHVActivity", Start(data).Screen());
        }

        [Fact]
        public void StartWithLinkLoadsThePageBuiltFromItAndLaterStartsLoadItAgain()
        {
            const string link = "https://promo.example/campaign?utm=tv&x=1";
            var data = Directory.CreateTempSubdirectory().FullName;
            var device = Start(data, link);
            var screen = device.Screen();
            var content = FHVUtil.GetFHVLink("Content");
            Assert.StartsWith("https://videolinks.example/?packageName=com.funnyhubvids.app&", content);
            Assert.Contains("&isPremium=false&referringLink=" + WebUtility.UrlEncode(link) + "&", content);
            Assert.Equal($"MainActivity\n  LinearLayout\n    WebView web {content}\n", screen);
            device.Back();
            Assert.True(device.Ended);
            var gpsAdid = FHVUtil.GetFHVLink("GPSADDID");
            Assert.NotEqual("", gpsAdid);
            // The restart rebuilds the URL from the saved gpsAdid; only the text up to "adjustId="
            // is compared.
            Assert.StartsWith($"MainActivity\n  LinearLayout\n    WebView web {content.Split("&gpsAdid=")[0]}&gpsAdid={gpsAdid}&adjustId=", Start(data).Screen());
        }

        [Fact]
        public void TappingACardPlaysItsVideoAndBackReturnsToTheCatalogThenEndsTheApp()
        {
            var device = Start(Directory.CreateTempSubdirectory().FullName);
            // 20 seconds covers the launcher's wait before the catalog shows; index 1 is the
            // second card of rSports.
            device.Wait(20);
            device.Tap("rSports", 1);
            Assert.Equal($"FHVWebActivity\n  LinearLayout\n    WebView webview {Catalog.Sports[1].Content}\n", device.Screen());
            device.Back();
            Assert.StartsWith("FHVActivity", device.Screen());
            device.Back();
            Assert.True(device.Ended);
        }

        [Fact]
        public void OfflineStartShowsTheAlertAndOkEndsTheApp()
        {
            var device = Start(Directory.CreateTempSubdirectory().FullName, network: NetworkAccess.None);
            Assert.Equal("MainActivity\n  AlertDialog Internet not available, Cross check your internet connectivity and try again\n", device.Screen());
            device.Ok();
            Assert.True(device.Ended);
        }
    }
}
