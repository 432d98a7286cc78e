/*
 * Asks for a single live location fix and reports it through events. Execute picks GPS, or the
 * network provider when GPS is off; if neither is enabled it raises OnProviderDisabled and returns
 * without showing the waiting dialog. Otherwise it raises OnShowWaitingDialog and registers this
 * object as the listener. The first fix, or the provider being switched off, unregisters it,
 * closes the dialog and raises the result event. The callbacks use m_manager, which only Execute
 * sets, so Execute has to run first.
 */
using Android.Content;
using Android.Locations;
using Android.OS;

namespace Bradavia.Core.Droid.Locations
{
    /// <summary>
    /// Asks for one live position: a waiting dialog is shown while it comes, and a disabled
    /// location is reported instead.
    /// </summary>
    public class BradaviaUpdateLocationManager : Java.Lang.Object, ILocationListener
    {
        private readonly Context m_context;
        /// <summary>
        /// Set by Execute; the listener callbacks call RemoveUpdates on it.
        /// </summary>
        private LocationManager m_manager;

        public event BradaviaLocationListener_LocationChanged OnGetLocation;
        public event BradaviaLocationListener_EventHandler OnProviderDisabled;
        public event BradaviaLocationListener_EventHandler OnShowWaitingDialog;
        public event BradaviaLocationListener_EventHandler OnCloseWaitingDialog;

        public BradaviaUpdateLocationManager(Context context)
        {
            m_context = context;
        }

        /// <summary>
        /// Requests the position from GPS, or from the network when GPS is off
        /// </summary>
        public void Execute()
        {
            m_manager = (LocationManager)m_context.GetSystemService(Context.LocationService);
            // GPS wins when both providers are enabled.
            string provider = m_manager.IsProviderEnabled(LocationManager.GpsProvider) ? LocationManager.GpsProvider
                : m_manager.IsProviderEnabled(LocationManager.NetworkProvider) ? LocationManager.NetworkProvider : null;
            if (provider == null)
            {
                OnProviderDisabled?.Invoke();
                return;
            }

            OnShowWaitingDialog?.Invoke();
            // Zero minimum time and distance ask for every update, but only the first is used,
            // because OnLocationChanged removes the registration.
            m_manager.RequestLocationUpdates(provider, 0, 0, this);
        }

        public void OnLocationChanged(Location location)
        {
            // Removing updates first makes the request one-shot; without it, each later fix would
            // raise OnGetLocation again.
            m_manager.RemoveUpdates(this);
            OnCloseWaitingDialog?.Invoke();
            OnGetLocation?.Invoke(location);
        }

        /// <summary>
        /// Implemented explicitly because the public event OnProviderDisabled has the same name.
        /// </summary>
        void ILocationListener.OnProviderDisabled(string provider)
        {
            m_manager.RemoveUpdates(this);
            OnCloseWaitingDialog?.Invoke();
            OnProviderDisabled?.Invoke();
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }
    }
}
