// Stands in for Google Mobile Ads and Firebase Analytics: no network; each call prints its value.
namespace Android.Gms.Ads
{
    using System;
    using Android.Content;
    using Android.Views;

    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) => Console.WriteLine("ads initialize " + applicationCode);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        public void LoadAd(AdRequest request) => Console.WriteLine("ads banner loads");
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request) => Console.WriteLine("ads interstitial loads " + this.AdUnitId);

        /// <summary>
        /// Prints even if LoadAd was never called, whereas the real ad shows nothing until loading
        /// has finished.
        /// </summary>
        public void Show() => Console.WriteLine("ads interstitial shows " + this.AdUnitId);
    }
}

namespace Firebase.Analytics
{
    using System;
    using Android.Content;
    using Android.OS;

    public class FirebaseAnalytics
    {
        public static FirebaseAnalytics GetInstance(Context context) => new FirebaseAnalytics();

        public void LogEvent(string name, Bundle parameters) => Console.WriteLine("analytics " + name);
    }
}
