using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using Com.Adjust.Sdk;
using Google.Android.Material.Navigation;
using Google.Ads.Identifier;

using Android.Widget;
using System.Net;
using Android.Provider;
using Java.Util;
using Android.Webkit;
using Xamarin.Essentials;
using Android.Util;
using AlertDialog = Android.App.AlertDialog;

namespace FunnyHubVids
{
    [Activity(Label = "@string/app_name", Theme = "@style/Theme.Design",  AlwaysRetainTaskState = true, MainLauncher = true)]
    public class MainActivity : AndroidX.AppCompat.App.AppCompatActivity, IOnDeviceIdsRead

    {
      
        private DrawerLayout drawerLayout;
        private NavigationView navigationView;

        string packageName;
        string FHVpackageName;
        bool flag;
        string referringLink;
        bool isB;

        string FHVAdid = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Intent intent = Intent;

            Adjust.AppWillOpenUrl(intent.Data, this);
            Adjust.GetGoogleAdId(this, this);

            try
            {
                Android.Net.Uri data = intent.Data;

                if (data != null && data.ToString() != "")
                {
                    FHVUtil.SaveFHVLink("referringLink", WebUtility.UrlEncode(data.ToString()));
                }
            }
            catch (Exception ex)
            {

            }

            FHVAdid = FHVUtil.GetFHVLink("GPSADDID");

            if (FHVAdid == "" || FHVAdid == null)
            {
                var task = new GetFHVTask(this);
                task.Execute();
            }

            PackageNameDroid packageNameDroid = new PackageNameDroid();
            packageName = packageNameDroid.PackageName;

            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                checkReflinkFHV();
            }
            else
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                AlertDialog alertDialog = alert.Create();
                alertDialog.SetMessage("Internet not available, Cross check your internet connectivity and try again");
                alertDialog.SetButton("OK", (c, ev) =>
                {
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                });
                alertDialog.Show();
            }

        }

        public void OnGoogleAdIdRead(string googleAdId)
        {
            if (FHVUtil.GetFHVLink("GPSADDID") == "" && googleAdId !="")
            {
                FHVUtil.SaveFHVLink("GPSADDID", googleAdId);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        public async void checkReflinkFHV()
        {
            var current = Connectivity.NetworkAccess;
            if (FHVUtil.GetFHVLink("first") != "y")
            {
                int i = 0;
                while (i < 23)
                {

                    if (FHVUtil.GetFHVLink("referringLink") == "")
                    {
                        await System.Threading.Tasks.Task.Delay(500);
                        i++;
                    }
                    else
                    {
                        i = 24;
                        break;
                    }

                }

                if (i >= 23)
                {

                    FHVUtil.SaveFHVLink("first", "y");

                    if (FHVUtil.GetFHVLink("referringLink") == "")
                    {
                        setStaticActivityFHV();
                    }
                    else
                    {
                        FHVUtil.SaveFHVLink("isdeeplink", "true");
                        if (current == NetworkAccess.Internet)
                        {

                            gotoFHVLink();
                        }
                        else
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(this);
                            AlertDialog alertDialog = alert.Create();
                            alertDialog.SetMessage("Internet not available, Cross check your internet connectivity and try again");
                            alertDialog.SetButton("OK", (c, ev) =>
                            {
                                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                            });

                            alertDialog.Show();
                        }
                    }

                }

            }

            else //already first found
            {
                if (FHVUtil.GetFHVLink("referringLink") == "")
                {
                    setStaticActivityFHV();
                }
                else
                {
                    FHVUtil.SaveFHVLink("isdeeplink", "true");
                    if (current == NetworkAccess.Internet)
                    {

                        gotoFHVLink();
                    }
                    else
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        AlertDialog alertDialog = alert.Create();
                        alertDialog.SetMessage("Internet not available, Cross check your internet connectivity and try again");
                        alertDialog.SetButton("OK", (c, ev) =>
                        {
                            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                        });

                        alertDialog.Show();
                    }
                }
            }
        }

        public override void OnBackPressed()
        {
            if (FHVUtil.GetFHVLink("referringLink") == "")
            {
                SupportFragmentManager.PopBackStack();
                base.OnBackPressed();
                return;
            }
            else
            {
                base.OnBackPressed();
            }
        }


        Android.App.ProgressDialog FHVBar;
        Android.App.ProgressDialog FHVProgressbar;
        public void getFHVbar()
        {
            FHVProgressbar = new Android.App.ProgressDialog(this);
            FHVProgressbar.SetCancelable(false);
            FHVProgressbar.SetMessage("Loading");
            FHVProgressbar.SetProgressStyle(ProgressDialogStyle.Spinner);
            FHVProgressbar.Progress = 0;
            FHVProgressbar.Max = 100;

            FHVProgressbar.Show();


        }

        public async Task<string> getFHVaddid()
        {
            try
            {
                string addid = Adjust.Adid;
                var tries = 0;
                while (addid == null || addid == "")
                {
                    await System.Threading.Tasks.Task.Delay(1000);
                    addid = Adjust.Adid;

                    if (tries == 5)
                    {
                        break;
                    }
                    tries++;
                }
                return addid;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public void setStaticActivityFHV()
        {
            StartActivity(typeof(FHVActivity));
        }

        public async void gotoFHVLink()
        {

            bool fhvisdeeplink = Convert.ToBoolean(FHVUtil.GetFHVLink("isdeeplink").ToLower());
            FHVAdid = FHVUtil.GetFHVLink("GPSADDID");
            string str = "";

            string adjustId = await getFHVaddid();

            string langname = Java.Util.Locale.Default.Language;

            str = str + "https://videolinks.example/?packageName=" + packageName + "&lang=" + langname;
            str = str + "&deviceId=" + Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            str = str + "&isPremium=" + "false" + "&referringLink=" + FHVUtil.GetFHVLink("referringLink") + "&gpsAdid=" + FHVAdid + "&adjustId=" + adjustId;

            FHVUtil.SaveFHVLink("Content", str);

            getFHVweb();
        }

        public void getFHVweb()
        {
            FHVshowdialogAsync();
            SetContentView(Resource.Layout.activity_Content);
            var webView = FindViewById<WebView>(Resource.Id.web);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.AllowFileAccessFromFileURLs = false;
            webView.Settings.AllowFileAccess = false;
            webView.Settings.AllowUniversalAccessFromFileURLs = false;
            webView.SetWebViewClient(new FHVGClient(this));


            webView.LoadUrl(FHVUtil.GetFHVLink("Content"));
        }

        public async Task FHVshowdialogAsync()
        {


            FHVBar = new Android.App.ProgressDialog(this);
            FHVBar.SetCancelable(false);
            FHVBar.SetMessage("Loading");
            FHVBar.SetProgressStyle(ProgressDialogStyle.Spinner);
            FHVBar.Progress = 0;
            FHVBar.Max = 100;

            FHVBar.Show();

            await System.Threading.Tasks.Task.Delay(1000);

            FHVBar.Hide();

        }

        public class GetFHVTask : AsyncTask<string, Java.Lang.Object, string>
        {
            private readonly MainActivity FHVmainactivity;

            public GetFHVTask(MainActivity FHVmainactivity)
            {
                this.FHVmainactivity = FHVmainactivity;
            }

            protected override string RunInBackground(params string[] @params)
            {
                try
                {
                    AdvertisingIdClient.Info adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(FHVmainactivity);
                    string id = adInfo.Id;
                    FHVmainactivity.FHVAdid = id.ToString();
                    FHVUtil.SaveFHVLink("GPSADDID", id.ToString());
                    return id.ToString();
                }
                catch
                {
                    return "Error";

                }
            }
        }

        public class PackageNameDroid : IPackageName
        {
            public string PackageName
            {
                get
                {
                    return Android.App.Application.Context.PackageName;
                }
            }
        }

        public interface IPackageName
        {
            string PackageName { get; }
        }

        public class FHVGClient : WebViewClient
        {
            private readonly MainActivity mainactivity;

            public FHVGClient(MainActivity mainactivity)
            {
                this.mainactivity = mainactivity;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                try
                {
                    mainactivity.FHVBar.Hide();
                }
                catch { }

                base.OnPageFinished(view, url);
            }
        }




        public class Resultobject
        {
            public string path { get; set; }
        }

        public class JavascriptResult : Java.Lang.Object, IValueCallback
        {
            public string Result;

            public void OnReceiveValue(Java.Lang.Object value)
            {
                Result = value?.ToString();
            }
        }
    }
}
