using System;
using Android.Content;

namespace Alrinor.GalsaTra.Services.CableLocators
{
    /// <summary>
    /// Passes each broadcast it receives on to OnBroadCastReceived.
    /// </summary>
    public class EventBroadcastReceiver : BroadcastReceiver
    {
        public event Action<Context, Intent> OnBroadCastReceived;

        public override void OnReceive(Context context, Intent intent)
        {
            OnBroadCastReceived?.Invoke(context, intent);
        }
    }
}
