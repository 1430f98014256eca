/*
 * Portrait launcher screen that plays short sound clips and changes its background picture, driven
 * by four image buttons: play, pause, stop and forward. A single MediaPlayer field is shared by
 * all the button handlers and is released and set to null whenever a clip ends or is stopped, so
 * null means no clip is loaded. Each start of playback advances the sound and the background
 * picture through their own cyclic counters. Ending a clip from play shows an interstitial ad
 * loaded when the screen is set up.
 */
namespace IAmGroot
{
    using System;
    using System.Collections.Generic;
    using Android.App;
    using Android.Content.PM;
    using Android.Gms.Ads;
    using Android.Media;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Support.V4.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;

    [Activity(
            Label = "@string/app_name",
            Icon = "@drawable/icon_90_90",
            Theme = "@style/AppTheme.NoActionBar",
            MainLauncher = true,
            ScreenOrientation = ScreenOrientation.Portrait)
    ]
    public class MainActivity : BaseActivity
    {
        private AdRequest.Builder requestbuilder;
        private InterstitialAd mInterstitialAd;
        private RelativeLayout layout;
        private MediaPlayer media;
        /// <summary>
        /// Key of the last clip used in setMedia; GetAudio moves it forward before each lookup.
        /// </summary>
        private int SoundCount;
        /// <summary>
        /// Key of the last picture used in setImage, kept separate from SoundCount so the two
        /// cycles run at their own lengths.
        /// </summary>
        private int ImageCount;
        /// <summary>
        /// Keys must run 1 to Count with no gaps, because GetImage and GetAudio wrap by comparing
        /// against Count.
        /// </summary>
        private Dictionary<int, int> setImage;
        private Dictionary<int, int> setMedia;

        /// <summary>
        /// The layout is set before any FindViewById, and Init runs last because it looks up views
        /// from that layout.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_main);
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            var drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            var toggle = new ActionBarDrawerToggle(this, drawer, toolbar, Resource.String.navigation_drawer_open, Resource.String.navigation_drawer_close);
            drawer.AddDrawerListener(toggle);
            toggle.SyncState();
            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            navigationView.SetNavigationItemSelectedListener(this);
            this.Init();
        }

        protected override void Init()
        {
            this.InitAds(Resource.Id.adView, Resource.String.app_home_token);
            this.mInterstitialAd = new InterstitialAd(this) { AdUnitId = this.GetString(Resource.String.app_movil_token) };
            this.requestbuilder = new AdRequest.Builder();
            // Loaded here so it is ready when a clip finishes playing from the play button.
            this.mInterstitialAd.LoadAd(this.requestbuilder.Build());
            this.layout = FindViewById<RelativeLayout>(Resource.Id.layout_1);
            this.setMedia = new Dictionary<int, int>()
            {
                { 1, Resource.Raw.groot },
                { 2, Resource.Raw.i_am_groot },
                { 3, Resource.Raw.so_am_i },
            };
            this.setImage = new Dictionary<int, int>()
            {
                { 1, Resource.Drawable.am_img1 },
                { 2, Resource.Drawable.am_img2 },
                { 3, Resource.Drawable.am_img3 },
                { 4, Resource.Drawable.am_img4 },
                { 5, Resource.Drawable.am_img5 },
                { 6, Resource.Drawable.am_img6 },
            };
            // Both start at 1, so the first GetAudio returns key 2 and the first GetImage returns
            // key 2.
            this.SoundCount = 1;
            this.ImageCount = 1;
            var btnPlay = FindViewById<ImageView>(Resource.Id.efectoPlay);
            var btnForward = FindViewById<ImageView>(Resource.Id.efectoForward);
            var btnPause = FindViewById<ImageView>(Resource.Id.efectoPause);
            var btnStop = FindViewById<ImageView>(Resource.Id.efectoStop);
            btnPlay.Touch += (sender, e) =>
            {
                // Only the press counts; release and move events on the same touch are ignored.
                if (e.Event.Action != MotionEventActions.Down)
                {
                    return;
                }
                if (this.media != null)
                {
                    // A touch while a clip is playing does nothing.
                    if (this.media.IsPlaying)
                    {
                        return;
                    }
                    else if (this.media.CurrentPosition > 0)
                    {
                        // A paused clip resumes from where it stopped instead of loading the next
                        // clip.
                        this.media.SeekTo(this.media.CurrentPosition);
                        this.media.Start();
                        this.OnMediaPlayerStart();
                        return;
                    }
                    // A player stopped at position zero is replaced by a new one for the next
                    // clip; this path updates the buttons and background and returns here without
                    // calling Start.
                    this.media = MediaPlayer.Create(this.BaseContext, this.GetAudio());
                    // When the clip ends the player is released and the field cleared, so the next
                    // play touch loads the following clip, and then the interstitial is shown.
                    this.media.Completion += (mp, ev) =>
                    {
                        btnPlay.SetImageResource(Resource.Drawable.App_play_disabled);
                        this.media.Stop();
                        this.media.Release();
                        this.media = null;
                        this.mInterstitialAd.Show();
                    };
                    this.OnMediaPlayerStart();
                    return;
                }
                else
                {
                    this.media = MediaPlayer.Create(this.BaseContext, this.GetAudio());
                    this.media.Completion += (mp, ev) =>
                    {
                        btnPlay.SetImageResource(Resource.Drawable.App_play_disabled);
                        this.media.Stop();
                        this.media.Release();
                        this.media = null;
                        this.mInterstitialAd.Show();
                    };
                }
                this.media.Start();
                this.OnMediaPlayerStart();
            };

            btnStop.Touch += (sender, e) =>
            {
                // On release the card background is restored, giving the button a pressed look
                // only while touched.
                if (e.Event.Action != MotionEventActions.Down)
                {
                    btnStop.SetBackgroundResource(Resource.Drawable.bg_card);
                    return;
                }

                // With nothing loaded, a stop press changes no images.
                if (this.media != null)
                {
                    this.media.Stop();
                    this.media.Release();
                    this.media = null;
                    btnPause.SetImageResource(Resource.Drawable.App_pause);
                    btnStop.SetImageResource(Resource.Drawable.bg_card_focus);
                    btnPlay.SetImageResource(Resource.Drawable.App_play_disabled);
                }
            };

            // Pauses only a playing clip; a paused player keeps its position, which the play
            // handler uses to resume.
            btnPause.Touch += (sender, e) =>
            {
                if (e.Event.Action != MotionEventActions.Down)
                {
                    return;
                }
                if (this.media != null && this.media.IsPlaying)
                {
                    this.media.Pause();
                    btnPlay.SetImageResource(Resource.Drawable.App_play_disabled);
                    btnPause.SetImageResource(Resource.Drawable.App_pause_enabled);
                }
            };

            // Forward always drops any current player, paused or playing, and starts the next clip
            // at once.
            btnForward.Touch += (sender, e) =>
            {
                if (e.Event.Action != MotionEventActions.Down)
                {
                    btnForward.SetImageResource(Resource.Drawable.App_forward);
                    return;
                }
                btnForward.SetImageResource(Resource.Drawable.App_forward_disabled);
                if (this.media != null)
                {
                    this.media.Stop();
                    this.media.Release();
                    this.media = null;
                }

                this.media = MediaPlayer.Create(this.BaseContext, this.GetAudio());
                // Unlike the play handler, this completion handler does not show the interstitial.
                this.media.Completion += (mp, ev) =>
                {
                    btnPlay.SetImageResource(Resource.Drawable.App_play_disabled);
                    this.media.Stop();
                    this.media.Release();
                    this.media = null;
                };

                this.media.Start();
                this.OnMediaPlayerStart();
            };
        }

        /// <summary>
        /// Resets the control images to the playing state and moves to the next background; it runs
        /// on resume as well as on a new clip, so resuming also changes the picture.
        /// </summary>
        private void OnMediaPlayerStart()
        {
            var btnPlay = FindViewById<ImageView>(Resource.Id.efectoPlay);
            var btnPause = FindViewById<ImageView>(Resource.Id.efectoPause);
            var btnStop = FindViewById<ImageView>(Resource.Id.efectoStop);
            btnPause.SetImageResource(Resource.Drawable.App_pause);
            btnStop.SetImageResource(Resource.Drawable.bg_card);
            btnPlay.SetImageResource(Resource.Drawable.App_play);
            this.layout.SetBackgroundResource(this.GetImage());
        }

        /// <summary>
        /// Steps the counter and wraps to 1 past the end: with three clips, 1 gives 2, 2 gives 3, 3
        /// goes to 4 and wraps to 1.
        /// </summary>
        private int GetAudio()
        {
            this.SoundCount += 1;
            if (this.SoundCount > this.setMedia.Count)
            {
                this.SoundCount = 1;
            }

            return this.setMedia.GetValueOrDefault(this.SoundCount);
        }

        /// <summary>
        /// Same wrap as GetAudio over six pictures: a count of 6 becomes 7, which wraps to 1.
        /// </summary>
        private int GetImage()
        {
            this.ImageCount += 1;
            if (this.ImageCount > this.setImage.Count)
            {
                this.ImageCount = 1;
            }

            return this.setImage.GetValueOrDefault(this.ImageCount);
        }
    }
}
