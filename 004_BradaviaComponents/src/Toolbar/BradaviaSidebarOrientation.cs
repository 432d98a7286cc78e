/*
 * Lists the two directions a sidebar can take: right to left or left to right.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using Android.Content.Res;
using Bradavia.Components.Buttons;

namespace Bradavia.Components.Toolbar
{
    public enum BradaviaSidebarOrientation
    {
        RightToLeft,
        LeftToRight
    }
}
