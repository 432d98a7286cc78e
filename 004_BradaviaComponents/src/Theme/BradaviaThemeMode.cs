/*
 * Defines the dark and light theme modes, which XmlSerializer writes as "0" and "1", and an
 * internal interface for applying a mode.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using Android.Content.Res;
using Bradavia.Components.Buttons;
using System;
using Bradavia.Components.Dialogs;

using static Android.Resource.Color;
using System.Xml.Serialization;

namespace Bradavia.Components.Theme
{
    [Serializable]
    public enum BradaviaThemeMode
    {
        [XmlEnum("0")] DarkMode,
        [XmlEnum("1")] LightMode
    }

    interface IBradaviaTheme
    {
        void SetTheme(BradaviaThemeMode mode);
    }
}
