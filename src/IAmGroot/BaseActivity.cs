/*
 * Base for the app's screens, giving them a navigation drawer, an options menu, share and
 * open-in-browser intents, Firebase Analytics event logging and banner ad loading. Subclasses
 * supply Init, and the shown subclass calls it at the end of OnCreate, after its layout holds the
 * drawer_layout view that OnBackPressed and OnNavigationItemSelected look up. Analytics is created
 * on first use and shared by every logging call.
 */
namespace IAmGroot
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Gms.Ads;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Support.V4.View;
    using Android.Support.V4.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Firebase.Analytics;
    using Net = Android.Net;

    public abstract class BaseActivity
        : AppCompatActivity
        , NavigationView.IOnNavigationItemSelectedListener
    {
        /// <summary>
        /// Left null until FirebaseWrite first runs, then reused for all later events.
        /// </summary>
        private FirebaseAnalytics firebaseAnalytics;

        /// <summary>
        /// Subclasses put their view lookups and ad setup here, so it must run after
        /// SetContentView.
        /// </summary>
        protected abstract void Init();

        public override void OnBackPressed()
        {
            var drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            // An open drawer is closed first, so Back only leaves the screen once the drawer is
            // shut.
            if (drawer.IsDrawerOpen(GravityCompat.Start))
            {
                drawer.CloseDrawer(GravityCompat.Start);
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main, menu);
            return true;
        }

        /// <summary>
        /// Each social item opens its link from string resources in a browser chooser, and the
        /// share item opens a send chooser; any other id does nothing. In every case the drawer is
        /// closed and true is returned to mark the item handled.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Resource.Id.nav_facebook)
            {
                ShareToBrowser(GetString(Resource.String.nav_facebook));
            }
            else if (id == Resource.Id.nav_google)
            {
                ShareToBrowser(GetString(Resource.String.nav_google));
            }
            else if (id == Resource.Id.nav_web)
            {
                ShareToBrowser(GetString(Resource.String.nav_web));
            }
            else if (id == Resource.Id.nav_youtube)
            {
                ShareToBrowser(GetString(Resource.String.nav_youtube));
            }
            else if (id == Resource.Id.nav_share)
            {
                CreateShareIntent(Resource.String.share_text);
            }
            var drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            drawer.CloseDrawer(GravityCompat.Start);
            return true;
        }

        /// <summary>
        /// Takes a string resource id, not the text itself, and logs a "share" event after the
        /// chooser is started.
        /// </summary>
        protected void CreateShareIntent(int sharetext)
        {
            var shareIntent = new Intent(Intent.ActionSend);
            shareIntent.SetType("text/plain");
            shareIntent.PutExtra(Intent.ExtraText, GetString(sharetext));
            StartActivity(Intent.CreateChooser(shareIntent, "Choose an App"));
            FirebaseWrite("share");
        }

        /// <summary>
        /// The event name is passed as given, with an empty parameter bundle.
        /// </summary>
        protected void FirebaseWrite(string text)
        {
            if (this.firebaseAnalytics == null)
            {               
                this.firebaseAnalytics = FirebaseAnalytics.GetInstance(this);
            }

            this.firebaseAnalytics.LogEvent(text, Bundle.Empty);
        }

        /// <summary>
        /// Logs an "Ads" event, initializes Mobile Ads with the app id read from the string
        /// resource, then loads a fresh request into the AdView found by adViewId, which must exist
        /// in the current layout.
        /// </summary>
        protected void InitAds(int adViewId, int appId)
        {
            this.FirebaseWrite("Ads");
            var appAdToken = this.GetString(appId);
            MobileAds.Initialize(this, appAdToken);
            AdView adView = FindViewById<AdView>(adViewId);
            var adRequest = new AdRequest.Builder().Build();
            adView.LoadAd(adRequest);
        }

        protected void ShareToBrowser(string url)
        {
            if (!url.StartsWith("http"))
            {
                url = "http://" + url;
            }

            var uri = Net.Uri.Parse(url);
            var intent = new Intent(Intent.ActionView);
            intent.SetData(uri);
            var share = Intent.CreateChooser(intent, "Open with");
            StartActivity(share);
        }
    }
}
