using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;

namespace FunnyHubVids
{
    [Activity(Label = "FHVWebActivity")]
    public class FHVWebActivity : Activity
    {
        protected  override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_FHVWebActivity);

            var webView = FindViewById<WebView>(Resource.Id.webview);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.AllowFileAccessFromFileURLs = false;
            webView.Settings.AllowFileAccess = false;
            webView.Settings.AllowUniversalAccessFromFileURLs = false;
            webView.SetWebViewClient(new FHVWebClient(this));

            webView.LoadUrl(FHVUtil.GetFHVLink("Content"));

        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        public class FHVWebClient : WebViewClient
        {
            private readonly Activity activity;

            public FHVWebClient(Activity activity)
            {
                this.activity = activity;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
            }
        }
    }
}
