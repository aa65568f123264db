// Stand-in for Mono.Android: the Android platform types that the app calls, run on plain .NET with one main loop thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Java.Lang
{
    public class Object { }

    public static class Math { }
}

namespace Java.Util
{
    public class Locale
    {
        public static Locale Default => new Locale();

        /// <summary>
        /// Android reads the default Java locale; this stub takes the current .NET culture and
        /// gives "en" for the invariant culture, whose code is "iv".
        /// </summary>
        public string Language => CultureInfo.CurrentCulture.TwoLetterISOLanguageName is var language && language != "iv" ? language : "en";
    }
}

namespace Java.IO
{
    public interface ISerializable { }
}

namespace Android.Graphics
{
    public class Bitmap { }
}

namespace Android.Util
{
    public static class Log { }
}

namespace Android.Content.PM
{
    public abstract class PackageManager { }
}

namespace Android.Runtime
{
    public class JavaList<T> : List<T>
    {
        public int Size() => Count;
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;

        Uri(string uri) { this.uri = uri; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        protected abstract TResult RunInBackground(params TParams[] @params);

        /// <summary>
        /// Only RunInBackground runs, on a thread pool thread, and its result is dropped; Android's
        /// AsyncTask also calls OnPreExecute and OnPostExecute, the latter on the main thread.
        /// </summary>
        public void Execute(params TParams[] @params) => ThreadPool.QueueUserWorkItem(_ => RunInBackground(@params));
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>
        /// The pid is ignored and the stub app ends by quitting its loop, where Android kills the
        /// process with that id.
        /// </summary>
        public static void KillProcess(int pid) => Application.Current.End();
    }

    public sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        internal Looper()
        {
            new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true }.Start();
        }

        internal bool Ended => queue.IsAddingCompleted;

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        internal bool Post(Action action)
        {
            try { queue.Add(action); return true; }
            catch (InvalidOperationException) { return false; }
        }

        internal void Send(Action action)
        {
            Exception error = null;
            using var done = new ManualResetEventSlim();
            if (!Post(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); }))
                return;
            done.Wait();
            if (error != null)
                throw error;
        }

        internal void Quit() => queue.CompleteAdding();
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private }

    public class Context : Java.Lang.Object
    {
        public string PackageName => Application.Current.Package;

        public AssetManager Assets => new AssetManager();

        public ContentResolver ContentResolver => new ContentResolver();

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            var prefs = Application.Current.Prefs;
            lock (prefs)
            {
                if (!prefs.TryGetValue(name, out var store))
                    prefs[name] = store = new SharedPreferences(Path.Combine(Application.Current.DataDir, "shared_prefs", name + ".xml"));
                return store;
            }
        }

        public void StartActivity(Intent intent) => Application.Current.Loop.Post(() => Application.Current.Launch(intent));

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContentResolver { }

    public class Intent
    {
        internal readonly Type Component;

        public Intent(Context packageContext, Type type) { Component = type; }

        public Android.Net.Uri Data { get; set; }
    }

    public class DialogClickEventArgs : EventArgs { }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly Dictionary<string, string> values;

        internal SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file)
                ? XElement.Load(file).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                : new Dictionary<string, string>();
        }

        public string GetString(string key, string defValue)
        {
            lock (values) return values.TryGetValue(key, out var value) ? value : defValue;
        }

        /// <summary>
        /// Edit returns the live store, so PutString and Remove show in GetString before Commit,
        /// unlike Android, whose editor holds changes until Commit or Apply.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            lock (values) values[key] = value;
            return this;
        }

        public ISharedPreferencesEditor Remove(string key)
        {
            lock (values) values.Remove(key);
            return this;
        }

        public bool Commit()
        {
            lock (values)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XElement("map", values.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value))).Save(file);
            }
            return true;
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Application.Current.Dir, "Assets", fileName));
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// Any name gives 16 lowercase hex characters hashed from the machine name and that
            /// name, where Android returns the stored secure setting, or null if there is none.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) =>
                Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + name)))[..16].ToLowerInvariant();
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        internal static Application Current;
        internal readonly Assembly Code;
        readonly Type resource;
        internal readonly string Dir, DataDir, Package;
        internal readonly Looper Loop = new Looper();
        internal readonly Dictionary<string, ISharedPreferences> Prefs = new Dictionary<string, ISharedPreferences>();
        internal readonly List<Activity> Activities = new List<Activity>();

        public static Context Context => Current;

        internal Application(Assembly code, string dataDir)
        {
            Code = code;
            resource = code.GetTypes().First(t => t.Name == "Resource");
            Dir = Path.GetDirectoryName(code.Location);
            Package = (string)XElement.Load(Path.Combine(Dir, "Properties", "AndroidManifest.xml")).Attribute("package");
            DataDir = dataDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Package);
        }

        internal Activity Top => Activities.LastOrDefault();

        internal void Launch(Intent intent)
        {
            Top?.Pause();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.Create();
        }

        internal void Finish(Activity activity, bool withBelow)
        {
            int index = Activities.IndexOf(activity);
            if (index < 0)
                return;
            var top = Top;
            Activities.RemoveRange(withBelow ? 0 : index, withBelow ? index + 1 : 1);
            if (Top == null)
                End();
            else if (Top != top)
                Top.Resume();
        }

        internal void End()
        {
            Activities.Clear();
            Loop.Quit();
        }

        static FieldInfo[] Fields(string kind) => Current.resource.GetNestedType(kind).GetFields();

        internal static int R(string kind, string name) => (int)Fields(kind).First(f => f.Name == name).GetValue(null);

        internal static string R(string kind, int value) => Fields(kind).FirstOrDefault(f => (int)f.GetValue(null) == value)?.Name;
    }

    public class Activity : Context
    {
        internal View Content;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();

        public Intent Intent { get; internal set; }

        /// <summary>
        /// OnCreate gets a null bundle and there is no OnStart step, where Android calls OnCreate,
        /// OnStart and then OnResume.
        /// </summary>
        internal void Create()
        {
            OnCreate(null);
            OnResume();
        }

        internal void Resume() => OnResume();

        internal void Pause() => OnPause();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => Content = LayoutInflater.From(this).Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        public void Finish() => Application.Current.Finish(this, false);

        public void FinishAffinity() => Application.Current.Finish(this, true);
    }

    public class Dialog
    {
        readonly Activity owner;
        internal string Message;

        public Dialog(Context context) { owner = (Activity)context; }

        public void SetMessage(string message) => Message = message;

        public void SetCancelable(bool flag) { }

        public void Show()
        {
            if (!owner.Dialogs.Contains(this))
                owner.Dialogs.Add(this);
        }

        /// <summary>
        /// Hide takes the dialog out of the owner's list, so the screen no longer shows it;
        /// Android's Hide only makes the window invisible and keeps the dialog.
        /// </summary>
        public void Hide() => owner.Dialogs.Remove(this);
    }

    public class AlertDialog : Dialog
    {
        internal EventHandler<DialogClickEventArgs> Button;

        public AlertDialog(Context context) : base(context) { }

        /// <summary>
        /// Only one handler is kept and the text is dropped, so the stub has no button label and a
        /// second call replaces the first handler.
        /// </summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Button = handler;

        public class Builder
        {
            readonly Context context;

            public Builder(Context context) { this.context = context; }

            public AlertDialog Create() => new AlertDialog(context);
        }
    }

    public enum ProgressDialogStyle { Spinner }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public int Progress { get; set; }

        public int Max { get; set; }

        public void SetProgressStyle(ProgressDialogStyle style) { }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public int Id { get; set; }

        public Context Context { get; }

        public event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        internal virtual IEnumerable<View> Tree() => new[] { this };

        public T FindViewById<T>(int id) where T : View => Tree().OfType<T>().FirstOrDefault(v => v.Id == id);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Views = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal override IEnumerable<View> Tree() => Views.SelectMany(v => v.Tree()).Prepend(this);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Make(XElement.Load(Path.Combine(Application.Current.Dir, "Resources", "layout", Application.R("Layout", resource) + ".xml")));
            if (attachToRoot)
                root.Views.Add(view);
            return view;
        }

        View Make(XElement element)
        {
            var name = element.Name.LocalName.Split('.').Last();
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().First(t => t.Name == name && typeof(View).IsAssignableFrom(t)), context);
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = Application.R("Id", id.Split('/').Last());
            foreach (var child in element.Elements())
                ((ViewGroup)view).Views.Add(Make(child));
            return view;
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }
    }

    public class ImageView : View
    {
        internal string Source;

        public ImageView(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void LoadUrl(string url)
        {
            Url = url;
            // No page is fetched: the URL is stored and OnPageFinished is posted to the current
            // context at once, where Android calls it after the page loads.
            SynchronizationContext.Current.Post(_ => client.OnPageFinished(this, url), null);
        }
    }

    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool AllowFileAccess { get; set; }
        public bool AllowUniversalAccessFromFileURLs { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
