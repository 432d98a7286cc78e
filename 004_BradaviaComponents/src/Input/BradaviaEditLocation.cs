/*
 * Provides a text field that fills itself with the device location when the user taps the location
 * icon at its right edge or when GetLocation is called. It first tries the last known location;
 * otherwise it creates one BradaviaUpdateLocationManager on first use, attaches its handlers, and
 * executes it, and the manager then drives the wait dialog and reports a fix or a disabled
 * provider. SetLocation stores the fix in m_Location after DegreesToRadians, then shows a geocoded
 * address when internet is available, or coordinates otherwise while raising
 * OnInternetConnectionMissing. The icon is drawn and reacted to only when m_bAllowClearText is
 * off.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Dialogs;
using Bradavia.Core.Conversion;
using Bradavia.Core.Droid;
using Bradavia.Core.Droid.Locations;
using Bradavia.Core.Helper;
using Bradavia.Core.Units;

namespace Bradavia.Components.Input
{
    /// <summary>
    /// Control for entering a location with a button to get the position from GPS.
    /// </summary>
    public class BradaviaEditLocation : BradaviaEditText
   {
      #region protected

      /// <summary>
      /// Created on the first request without a cached location and reused afterwards, so its
      /// handlers are attached only once.
      /// </summary>
      private BradaviaUpdateLocationManager m_UpdateLocationManager;
      /// <summary>
      /// A new dialog is created on each show event; only the latest one is dismissed on close.
      /// </summary>
      private BradaviaBasicPogressDialog m_waitDialog;
      /// <summary>
      /// One instance, updated in place; the Location getter returns this same object, so holders
      /// of it see later fixes.
      /// </summary>
      private BradaviaDeviceLocation m_Location;
      private bool m_bShowLocationButton;

      #endregion

      #region Events
      public event EventHandler OnInternetConnectionMissing = null;
      public event EventHandler OnAskAllowLocalization = null;
      #endregion

      //***********************************************************************
      // Methods public
      //***********************************************************************

      public BradaviaEditLocation(Context context)
       : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditLocation(Context context, IAttributeSet attrs)
       : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditLocation(Context context, IAttributeSet attrs, int defStyle)
       : base(context, attrs, defStyle)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditLocation(IntPtr javaReference, JniHandleOwnership transfer)
       : base(javaReference, transfer)
      {
      }
      //-----------------------------------------------------------------------  
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();

         m_UpdateLocationManager = null;
         m_bShowLocationButton = true;
         m_Location = new BradaviaDeviceLocation();
         // The icon is only drawn when clear-text mode is off, matching the check in OnTouch.
         if (!m_bAllowClearText) {
            this.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.bradavia_ic_location, 0);
         }
      }
      //-----------------------------------------------------------------------
      public override bool OnTouch(View v, MotionEvent e)
      {
         if (!this.m_bAllowClearText && m_bShowLocationButton) {
            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Up) {
               int touchPointX = (int)e.GetX();
               int touchPointY = (int)e.GetY();

               // Index 2 of Android's compound drawables is the right-hand one, where the location
               // icon is placed.
               Drawable drawable = this.GetCompoundDrawables()[2];
               if (drawable != null) {
                  // The hit box spans from the icon's width plus 5 pixels left of the right edge
                  // up to the edge, and vertically the padded area widened by 5 pixels. For
                  // example, with a width of 400 and an icon width of 48, x runs from 347 to 400.
                  if (touchPointX >= this.Width - drawable.IntrinsicWidth - 5 && touchPointX <= this.Width && touchPointY >= this.PaddingTop - 5 && touchPointY <= this.Height - this.PaddingBottom + 5) {
                     // Down on the icon does nothing; the lookup starts only on Up, so a press
                     // that moves away before release does not trigger it.
                     if (e.Action == MotionEventActions.Down) {
                     }
                     else if (e.Action == MotionEventActions.Up) {
                        DoGetLocation();
                     }
                     // Touches on the icon are marked cancelled and never passed to the base
                     // handler, so they do not move the cursor or open the keyboard.
                     e.Action = MotionEventActions.Cancel;
                     return false;
                  }
               }
            }
         }
         // Touches outside the icon, and all touches when the icon is disabled, get the normal
         // handling.
         return base.OnTouch(v, e);
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Request to get the location.
      /// </summary>
      public void GetLocation()
      {
         DoGetLocation();
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Gets the position.
      /// </summary>
      private void DoGetLocation()
      {
         // Fast path: a cached fix is used directly, with no manager and no wait dialog.
         var location = BradaviaLocationHelper.GetLastKnownLocation(this.Context);
         if (location != null) {
            SetLocation(location);
            return;
         }
         if (m_UpdateLocationManager == null) {
            m_UpdateLocationManager = new BradaviaUpdateLocationManager(this.Context);
            m_UpdateLocationManager.OnGetLocation += new BradaviaLocationListener_LocationChanged(UpdateLocationManager_OnGetLocation);
            m_UpdateLocationManager.OnProviderDisabled += new BradaviaLocationListener_EventHandler(UpdateLocationManager_OnProviderDisabled);
            m_UpdateLocationManager.OnShowWaitingDialog += new BradaviaLocationListener_EventHandler(UpdateLocationManager_OnShowWaitingDialog);
            m_UpdateLocationManager.OnCloseWaitingDialog += new BradaviaLocationListener_EventHandler(UpdateLocationManager_OnCloseWaitingDialog);
         }
         // Each request runs the same manager again.
         m_UpdateLocationManager.Execute();
      }
      //-----------------------------------------------------------------------
      void UpdateLocationManager_OnShowWaitingDialog()
      {
         m_waitDialog = new BradaviaBasicPogressDialog(this.Context, "", "Retrieve location...", 0, false);
         m_waitDialog.Show();
      }
      //-----------------------------------------------------------------------
      void UpdateLocationManager_OnCloseWaitingDialog()
      {
         if (m_waitDialog != null) {
            m_waitDialog.Dismiss();
         }
      }
      //-----------------------------------------------------------------------
      void UpdateLocationManager_OnProviderDisabled()
      {
         // A subscriber to OnAskAllowLocalization replaces the built-in warning dialog.
         if (this.OnAskAllowLocalization != null) {
            this.OnAskAllowLocalization(this, null);
            return;
         }

         BradaviaDialogs.InformationOK(this.Context, BradaviaDialogsType.Warning, "Localization", "Please turn on the localization to get the position.", "OK", true);
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Position calculation handled in asynchronous mode.
      /// </summary>
      /// <param name="location"></param>
      void UpdateLocationManager_OnGetLocation(Android.Locations.Location location)
      {
         // A null fix is ignored, leaving the text and m_Location unchanged.
         if (location != null) {
            SetLocation(location);
         }
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Set the value.
      /// </summary>
      /// <param name="location"></param>
      void SetLocation(Android.Locations.Location location)
      {
         // Latitude and longitude are stored after DegreesToRadians, while the address lookup
         // below uses the unconverted location values.
         double dLat = BradaviaCoreHelper.DegreesToRadians(location.Latitude, false);
         double dLon = BradaviaCoreHelper.DegreesToRadians(location.Longitude, false);
         m_Location.Latitude = dLat;
         m_Location.Longitude = dLon;
         m_Location.Altitude = location.Altitude;
         m_Location.Time = location.Time;
         string address = string.Empty;
         // Internet availability chooses between a geocoded address and plain coordinates in the
         // text.
         bool bInternet = BradaviaDeviceInfo.CheckInternet(this.Context);
         if (bInternet) {
            address = BradaviaLocationHelper.GetAddressFromLocation(this.Context, location.Latitude, location.Longitude);
            this.Text = address;
         }
         else {
            // Both coordinates are formatted as atDegree with 6 decimals and joined by ", "; the
            // two calls differ only in the fourth argument.
            this.Text = BradaviaStringConverter.LatLongToString(
                  m_Location.Latitude, BradaviaAngleType.atDegree, 6, true, false)
                  + ", " + BradaviaStringConverter.LatLongToString(
                  m_Location.Longitude, BradaviaAngleType.atDegree, 6, false, false);
            if (this.OnInternetConnectionMissing != null) {
               this.OnInternetConnectionMissing(this, null);
            }
         }
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Gets the value of the position.
      /// </summary>
      public BradaviaDeviceLocation Location
      {
         get { return m_Location; }
         // Copies the four fields into the existing instance instead of replacing it; value must
         // not be null, and the text is not updated.
         set
         {
            m_Location.Latitude = value.Latitude;
            m_Location.Longitude = value.Longitude;
            m_Location.Altitude = value.Altitude;
            m_Location.Time = value.Time;
         }
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Show/hide the localization button.
      /// </summary>
      public bool ShowLocationButton
      {
         get { return m_bShowLocationButton; }
         set
         {
            // Toggles the icon; OnTouch also reads this flag, so a hidden icon no longer reacts to
            // taps.
            m_bShowLocationButton = value;
            if (m_bShowLocationButton)
               this.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.bradavia_ic_location, 0);
            else
               this.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
         }
      }
   }
}
