/*
 * Drives the app's main-launcher activity through Phone.Run and checks the console trace it
 * leaves. Each input line counts as a tap on the view with that id, except "back", which presses
 * back, and "end", which finishes every sound still playing. Run sets the console's line ending to
 * "|", so every printed line ends in "|" and a whole run becomes one string. Assertions match that
 * string by equality, containment or suffix, so they fix the order in which the activity and the
 * stubs print.
 */
namespace IAmGroot.Tests
{
    using System;
    using System.IO;
    using Android.App;
    using Xunit;

    public class MainActivityTests
    {
        [Fact]
        public void Start()
        {
            Assert.Equal("screen activity_main|menu activity_main_drawer|analytics Ads|ads initialize ca-app-pub-3940256099942544~3347511713|ads banner loads|ads interstitial loads ca-app-pub-3940256099942544/1033173712|menu main|", Run());
        }

        [Fact]
        public void Play()
        {
            // The suffix begins with the "main|" that ends the startup trace, so it leaves no room
            // for any output from the second tap on play.
            Assert.EndsWith("main|sound i_am_groot.wav plays|efectoPause image App_pause|efectoStop image bg_card|efectoPlay image App_play|layout_1 background am_img2|", Run("efectoPlay", "efectoPlay"));
        }

        [Fact]
        public void PauseAndResume()
        {
            var output = Run("efectoPause", "efectoPlay", "efectoPause", "efectoPlay");
            Assert.Contains("main|sound i_am_groot.wav plays|", output);
            Assert.Contains("paused|efectoPlay image App_play_disabled|efectoPause image App_pause_enabled|sound i_am_groot.wav plays|", output);
        }

        [Fact]
        public void Stop()
        {
            var output = Run("efectoStop", "efectoPlay", "efectoStop", "efectoPlay");
            Assert.Contains("main|efectoStop background bg_card|sound i_am_groot.wav plays|", output);
            Assert.Contains("stopped|sound i_am_groot.wav released|efectoPause image App_pause|efectoStop image bg_card_focus|efectoPlay image App_play_disabled|efectoStop background bg_card|sound so_am_i.wav plays|", output);
        }

        [Fact]
        public void Forward()
        {
            var output = Run("efectoPlay", "efectoForward");
            Assert.Contains("App_forward_disabled|sound i_am_groot.wav stopped|sound i_am_groot.wav released|sound so_am_i.wav plays|", output);
            Assert.EndsWith("am_img3|efectoForward image App_forward|", output);
        }

        [Fact]
        public void SoundEnd()
        {
            Assert.EndsWith("ended|efectoPlay image App_play_disabled|sound i_am_groot.wav stopped|sound i_am_groot.wav released|", Run("efectoForward", "end"));
            // In a run begun with play, the interstitial must show last after "end"; in a run
            // begun with forward, i_am_groot.wav must be stopped and released last.
            Assert.EndsWith("released|ads interstitial shows ca-app-pub-3940256099942544/1033173712|", Run("efectoPlay", "end"));
        }

        [Fact]
        public void DrawerLinks()
        {
            var output = Run("nav_facebook", "nav_web");
            Assert.Contains("title=Open with, intent={android.intent.action.VIEW, data=https://www.facebook.com/}}|drawer closed|", output);
            Assert.Contains("data=http://www.marvel.com/characters/groot}", output);
        }

        [Fact]
        public void Share()
        {
            Assert.EndsWith("|start {android.intent.action.CHOOSER, title=Choose an App, intent={android.intent.action.SEND, type=text/plain, android.intent.extra.TEXT=I am Groot!}}|analytics share|drawer closed|", Run("nav_share"));
        }

        [Fact]
        public void Back()
        {
            // The toolbar tap opens the drawer, so the first back is expected to close it and only
            // the second to leave the app.
            Assert.EndsWith("main|drawer open|drawer closed|app left|", Run("toolbar", "back", "back"));
        }

        private static string Run(params string[] lines)
        {
            var output = new StringWriter { NewLine = "|" };
            Console.SetOut(output);
            // Lines are joined with "\n" so that ReadLine returns each one in turn; with no lines
            // there is no input, and only the startup trace is printed, as Start expects.
            Phone.Run(typeof(MainActivity).Assembly, new StringReader(string.Join("\n", lines)));
            return output.ToString();
        }
    }
}
