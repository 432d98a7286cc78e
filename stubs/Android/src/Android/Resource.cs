// Stand-in for the Android platform (Android.Resource): the framework's own resource ids.
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Content = 0x01020002;
            public const int Text1 = 0x01020014;
            public const int Text2 = 0x01020015;
            public const int Title = 0x01020016;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Button3 = 0x0102001b;
            public const int Message = 0x0102000b;
            public const int Custom = 0x0102002b;
            public const int List = 0x0102000a;
            public const int Home = 0x0102002c;
        }

        public partial class Color
        {
            public const int White = 0x0106000b;
            public const int Black = 0x0106000c;
            public const int Transparent = 0x0106000d;
            public const int DarkerGray = 0x01060000;
        }

        public partial class Attribute
        {
            public const int TextColor = 0x01010098;
            public const int TextSize = 0x01010095;
            public const int Text = 0x0101014f;
            public const int Background = 0x010100d4;
            public const int ColorBackground = 0x01010031;
            public const int TextColorPrimary = 0x01010036;
            public const int ColorPrimary = 0x01010433;
            public const int ColorAccent = 0x01010435;
            public const int SelectableItemBackground = 0x0101030e;
        }

        public partial class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
            public const int SimpleListItem2 = 0x01090004;
        }

        public partial class Drawable
        {
            public const int IcDialogAlert = 0x01080027;
            public const int IcDialogInfo = 0x01080029;
        }

        public partial class Style
        {
            public const int ThemeMaterialLightDialogAlert = 0x010302d1;
        }
    }
}
