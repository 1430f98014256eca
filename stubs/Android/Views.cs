// Stands in for Android's views and menus and the Android Support Library's widgets.
namespace Android.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Android.Content;

    public enum MotionEventActions
    {
        Down,
        Up,
    }

    public interface IMenu
    {
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public record MotionEvent(MotionEventActions Action);

    public class View
    {
        public event EventHandler<TouchEventArgs> Touch;

        public int Id { get; set; }

        public Context Context { get; internal set; }

        public void SetBackgroundResource(int resid) => this.Print("background", resid);

        internal void Print(string what, int resId) => Console.WriteLine(this.Context.Name(this.Id) + " " + what + " " + this.Context.Name(resId));

        internal void Tap()
        {
            this.Touch?.Invoke(this, new TouchEventArgs(new MotionEvent(MotionEventActions.Down)));
            this.Touch?.Invoke(this, new TouchEventArgs(new MotionEvent(MotionEventActions.Up)));
        }

        public record TouchEventArgs(MotionEvent Event);
    }

    public class MenuInflater(Context context)
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            ((Menu)menu).AddRange(XDocument.Load(context.File(menuRes)).Descendants("item").Select(item => new MenuItem(context.Id((string)item.Attribute(Context.AndroidXml + "id")))));
            Console.WriteLine("menu " + context.Name(menuRes));
        }
    }

    internal record MenuItem(int ItemId) : IMenuItem;

    internal class Menu : List<MenuItem>, IMenu
    {
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class ImageView : View
    {
        public void SetImageResource(int resId) => this.Print("image", resId);
    }

    public class RelativeLayout : View
    {
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}

namespace Android.Support.V4.Widget
{
    using System;
    using Android.Views;

    public class DrawerLayout : View
    {
        private bool open;

        public interface IDrawerListener
        {
        }

        /// <summary>
        /// The listener is dropped, so it never hears of the drawer opening or closing.
        /// </summary>
        public void AddDrawerListener(IDrawerListener listener)
        {
        }

        /// <summary>
        /// The gravity is ignored; one flag stands for every side.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => this.open;

        public void OpenDrawer(int gravity)
        {
            this.open = true;
            Console.WriteLine("drawer open");
        }

        public void CloseDrawer(int gravity)
        {
            this.open = false;
            Console.WriteLine("drawer closed");
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : Views.View
    {
    }
}

namespace Android.Support.V7.App
{
    using Android.App;
    using Android.Support.V4.View;
    using Android.Support.V4.Widget;
    using Android.Support.V7.Widget;
    using Android.Views;

    public class AppCompatActivity : Activity
    {
        /// <summary>
        /// Does nothing; the toolbar is not made the action bar.
        /// </summary>
        public void SetSupportActionBar(Toolbar toolbar)
        {
        }
    }

    public class ActionBarDrawerToggle : DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            // Any tap on the toolbar only opens the drawer, whereas the real toggle's navigation
            // button opens or closes it.
            toolbar.Touch += (sender, e) =>
            {
                if (e.Event.Action == MotionEventActions.Up)
                {
                    drawerLayout.OpenDrawer(GravityCompat.Start);
                }
            };
        }

        public void SyncState()
        {
        }
    }
}

namespace Android.Support.Design.Widget
{
    using System.Linq;
    using Android.Views;

    public class NavigationView : View
    {
        private IOnNavigationItemSelectedListener listener;

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        public IMenu Menu { get; } = new Menu();

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;

        internal void Select(int id)
        {
            foreach (var item in ((Menu)this.Menu).Where(item => item.ItemId == id))
            {
                this.listener.OnNavigationItemSelected(item);
            }
        }
    }
}
