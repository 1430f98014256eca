// Stands in for the Android platform and the phone, which starts the app and taps what is typed.
namespace Android.Content
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public abstract class Context
    {
        internal static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";

        private Type Resource => this.GetType().Assembly.GetType(this.GetType().Namespace + ".Resource");

        private string Folder => Path.GetDirectoryName(this.GetType().Assembly.Location) + "/Resources";

        public string GetString(int resId) => XDocument.Load(this.Folder + "/values/strings.xml").Root.Elements().Single(e => (string)e.Attribute("name") == this.Name(resId)).Value;

        internal int Id(string reference)
        {
            var parts = reference.TrimStart('@', '+').Split('/');
            return (int?)this.Resource.GetNestedType(char.ToUpper(parts[0][0]) + parts[0][1..]).GetField(parts[1])?.GetValue(null) ?? 0;
        }

        internal string Name(int resId) => this.Resource.GetNestedTypes().SelectMany(kind => kind.GetFields()).Single(field => (int)field.GetValue(null) == resId).Name;

        internal string File(int resId) => Directory.GetFiles(this.Folder, this.Name(resId) + ".*", SearchOption.AllDirectories).Single();
    }

    public class Intent(string action)
    {
        public const string ActionSend = "android.intent.action.SEND", ActionView = "android.intent.action.VIEW", ExtraText = "android.intent.extra.TEXT";
        private string text = action;

        public static Intent CreateChooser(Intent target, string title) => new Intent("android.intent.action.CHOOSER").PutExtra("title", title).PutExtra("intent", target.ToString());

        public Intent SetType(string type) => this.PutExtra("type", type);

        public Intent SetData(Net.Uri data) => this.PutExtra("data", data.ToString());

        public Intent PutExtra(string name, string value)
        {
            this.text += ", " + name + "=" + value;
            return this;
        }

        public override string ToString() => "{" + this.text + "}";
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}

namespace Android.Net
{
    public class Uri(string text)
    {
        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle
    {
        public static readonly Bundle Empty = new();
    }
}

namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Content.PM;
    using Android.Media;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Views;

    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public ScreenOrientation ScreenOrientation;
    }

    public class Activity : Context
    {
        private readonly Dictionary<int, View> views = [];

        public Context BaseContext => this;

        public MenuInflater MenuInflater => new(this);

        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

        /// <summary>
        /// Only prints; Android's default implementation finishes the activity.
        /// </summary>
        public virtual void OnBackPressed() => Console.WriteLine("app left");

        public void SetContentView(int layoutResID)
        {
            Console.WriteLine("screen " + this.Name(layoutResID));
            foreach (var element in XDocument.Load(this.File(layoutResID)).Descendants().Where(e => e.Attribute(AndroidXml + "id") != null))
            {
                var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().Single(t => t.Name == element.Name.LocalName.Split('.').Last()));
                view.Id = this.Id((string)element.Attribute(AndroidXml + "id"));
                view.Context = this;
                this.views[view.Id] = view;
                if (view is NavigationView navigation)
                {
                    this.MenuInflater.Inflate(this.Id((string)element.Attribute((XNamespace)"http://schemas.android.com/apk/res-auto" + "menu")), navigation.Menu);
                }
            }
        }

        /// <summary>
        /// An id with no view in the layout throws KeyNotFoundException here, where Android's
        /// findViewById returns null.
        /// </summary>
        public T FindViewById<T>(int id)
            where T : View => (T)this.views[id];

        /// <summary>
        /// Only prints the intent; nothing is resolved or started.
        /// </summary>
        public void StartActivity(Intent intent) => Console.WriteLine("start " + intent);

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Tap(int id)
        {
            this.views.GetValueOrDefault(id)?.Tap();
            foreach (var navigation in this.views.Values.OfType<NavigationView>())
            {
                navigation.Select(id);
            }
        }
    }

    public static class Phone
    {
        public static void Main(string[] args) => Run(Assembly.LoadFrom(args[0]), Console.In);

        public static void Run(Assembly app, TextReader input)
        {
            MediaPlayer.Players.Clear();
            var type = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.OnCreate(null);
            activity.OnCreateOptionsMenu(new Menu());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line == "back")
                {
                    activity.OnBackPressed();
                }
                else if (line == "end")
                {
                    MediaPlayer.End();
                }
                else
                {
                    activity.Tap(activity.Id("id/" + line));
                }
            }
        }
    }
}

namespace Android.Media
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Android.Content;

    public class MediaPlayer
    {
        internal static readonly List<MediaPlayer> Players = [];
        private readonly Stopwatch clock = new();
        private string name;
        private int offset;

        /// <summary>
        /// Raised only when the input line "end" arrives, and only for players playing at that
        /// moment, not when the sound's real length runs out.
        /// </summary>
        public event EventHandler Completion;

        public bool IsPlaying => this.clock.IsRunning;

        public int CurrentPosition => this.offset + (int)Math.Ceiling(this.clock.Elapsed.TotalMilliseconds);

        /// <summary>
        /// A resource that cannot be found throws from Single here, whereas Android's
        /// MediaPlayer.create returns null on failure.
        /// </summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            var player = new MediaPlayer { name = Path.GetFileName(context.File(resid)) };
            Players.Add(player);
            return player;
        }

        /// <summary>
        /// Resumes the clock from any state, whereas a real MediaPlayer cannot start after Stop
        /// without being prepared again, nor at all after Release.
        /// </summary>
        public void Start()
        {
            this.clock.Start();
            Console.WriteLine("sound " + this.name + " plays");
        }

        public void Pause() => this.Halt("paused");

        public void Stop() => this.Halt("stopped");

        /// <summary>
        /// Only halts the clock; the player stays usable and stays in Players, whereas a released
        /// Android player throws on later calls.
        /// </summary>
        public void Release() => this.Halt("released");

        public void SeekTo(int msec) => this.offset += msec - this.CurrentPosition;

        internal static void End()
        {
            foreach (var player in Players.Where(p => p.IsPlaying).ToList())
            {
                player.Halt("ended");
                player.Completion?.Invoke(player, EventArgs.Empty);
            }
        }

        private void Halt(string what)
        {
            this.clock.Stop();
            Console.WriteLine("sound " + this.name + " " + what);
        }
    }
}
