// Stand-in for the phone: it starts the app's launcher activity, takes the user's commands and shows the screen as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Android.App
{
    public class Device
    {
        readonly Application app;

        public Device(Assembly code, string dataDir)
        {
            Application.Current?.Loop.Quit();
            app = Application.Current = new Application(code, dataDir);
        }

        public bool Ended => app.Loop.Ended;

        public void Start(string link)
        {
            var launcher = app.Code.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var intent = new Intent(app, launcher) { Data = link == null ? null : Net.Uri.Parse(link) };
            app.Loop.Send(() => app.Launch(intent));
        }

        public void Wait(double seconds) => Thread.Sleep(TimeSpan.FromSeconds(seconds));

        public void Tap(string list, int item) => app.Loop.Send(() => app.Top.FindViewById<ViewGroup>(Application.R("Id", list)).Views[item].PerformClick());

        public void Back() => app.Loop.Send(() => app.Top.OnBackPressed());

        public void Ok() => app.Loop.Send(() =>
        {
            var alert = app.Top.Dialogs.OfType<AlertDialog>().Last();
            alert.Hide();
            alert.Button(alert, new DialogClickEventArgs());
        });

        public string Screen()
        {
            var screen = new StringBuilder();
            app.Loop.Send(() =>
            {
                screen.AppendLine(app.Top.GetType().Name);
                if (app.Top.Content != null)
                    Print(app.Top.Content, 1, screen);
                foreach (var dialog in app.Top.Dialogs)
                    screen.AppendLine($"  {dialog.GetType().Name} {dialog.Message}");
            });
            return Ended ? "(the app has ended)\n" : screen.ToString();
        }

        static void Print(View view, int depth, StringBuilder screen)
        {
            var shows = view switch { TextView t => t.Text, ImageView i => i.Source, WebView w => w.Url, Toolbar b => b.Title, _ => null };
            var id = view.Id == 0 ? null : Application.R("Id", view.Id);
            screen.AppendLine(string.Join(" ", new[] { new string(' ', 2 * depth) + view.GetType().Name, id, shows }.Where(s => s != null)));
            foreach (var child in (view as ViewGroup)?.Views ?? new())
                Print(child, depth + 1, screen);
        }

        public void Command(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "wait": Wait(double.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "tap": Tap(words[1], int.Parse(words[2])); break;
                case "back": Back(); break;
                case "ok": Ok(); break;
                case "screen": break;
                default: throw new ArgumentException("unknown command: " + line);
            }
        }

        public static void Run(Assembly code, string link, TextReader input, TextWriter output)
        {
            var device = new Device(code, null);
            device.Start(link);
            output.Write(device.Screen());
            string line;
            while (!device.Ended && (line = input.ReadLine()) != null)
            {
                output.WriteLine("> " + line);
                try { device.Command(line); }
                catch (Exception e) { output.WriteLine(e.Message); }
                output.Write(device.Screen());
            }
        }
    }
}
