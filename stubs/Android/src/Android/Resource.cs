// Stand-in for the Android platform (Android.Resource): the framework's own resource ids.
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Content = 0x01020002;
            public const int Title = 0x01020016;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Button3 = 0x0102001b;
            public const int Message = 0x0102000b;
            public const int Custom = 0x0102002b;
        }

        public partial class Color
        {
            public const int Transparent = 0x0106000d;
        }
    }
}
