namespace IAmGroot
{
    public class Resource
    {
        public class Drawable
        {
            public const int am_img1 = 0x7f020000, am_img2 = 0x7f020001, am_img3 = 0x7f020002, am_img4 = 0x7f020003;
            public const int am_img5 = 0x7f020004, am_img6 = 0x7f020005, App_forward = 0x7f020006, App_forward_disabled = 0x7f020007;
            public const int App_pause = 0x7f020008, App_pause_enabled = 0x7f020009, App_play = 0x7f02000a, App_play_disabled = 0x7f02000b;
            public const int bg_card = 0x7f02000c, bg_card_focus = 0x7f02000d, icon_90_90 = 0x7f02000e;
        }

        public class Id
        {
            public const int adView = 0x7f030000, drawer_layout = 0x7f030001, efectoForward = 0x7f030002, efectoPause = 0x7f030003;
            public const int efectoPlay = 0x7f030004, efectoStop = 0x7f030005, layout_1 = 0x7f030006, nav_facebook = 0x7f030007;
            public const int nav_google = 0x7f030008, nav_share = 0x7f030009, nav_view = 0x7f03000a, nav_web = 0x7f03000b;
            public const int nav_youtube = 0x7f03000c, toolbar = 0x7f03000d;
        }

        public class Layout
        {
            public const int activity_main = 0x7f040000;
        }

        public class Menu
        {
            public const int activity_main_drawer = 0x7f050000, main = 0x7f050001;
        }

        public class Raw
        {
            public const int groot = 0x7f060000, i_am_groot = 0x7f060001, so_am_i = 0x7f060002;
        }

        public class String
        {
            public const int app_home_token = 0x7f070000, app_movil_token = 0x7f070001, app_name = 0x7f070002, nav_facebook = 0x7f070003;
            public const int nav_google = 0x7f070004, nav_web = 0x7f070005, nav_youtube = 0x7f070006, navigation_drawer_close = 0x7f070007;
            public const int navigation_drawer_open = 0x7f070008, share_text = 0x7f070009;
        }
    }
}

