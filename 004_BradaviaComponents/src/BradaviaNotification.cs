/*
 * Shows a notification bar with an icon and background chosen by type, then hides it after a delay
 * using a System.Timers.Timer. The layout is inflated into the control on the first Show, and its
 * child views are looked up again on each Show. Hide stops the timer and clears the open flag at
 * once, while the actual change to Gone is posted to the UI thread.
 */
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.OS;

using System;
using System.Timers;
using System.Threading.Tasks;

namespace Bradavia.Components
{
	public class BradaviaNotification : LinearLayout
	{
		private Context m_context;
		private View m_view;

		/// <summary>
		/// Set by Show and cleared by Hide; IsOpen reports it.
		/// </summary>
		private bool m_bIsOpen;

		private LinearLayout m_lytNotification;
		private ImageView m_image;
		private TextView m_message;

		private System.Timers.Timer m_tmMain;

		public BradaviaNotification(Context context) : base(context)
		{
			InitControl(context);
		}

		public BradaviaNotification(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			InitControl(context);
		}

		public BradaviaNotification(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{}

		protected virtual void InitControl(Context context)
		{
			m_context = context;
			m_bIsOpen = false;

			// The control starts hidden, and Show makes it visible.
			Visibility = ViewStates.Gone;
			Orientation = Orientation.Horizontal;
		}

		private void SetNotification(BradaviaNotificationType type)
		{
			// A type without a case leaves the previous icon and background in place.
			switch (type)
			{				
				case BradaviaNotificationType.Guidance:
					m_image.SetImageResource(Resource.Drawable.bradavia_ic_notification_guidance);
					m_lytNotification.SetBackgroundResource(Resource.Drawable.bradavia_notification_bg_guidance);
					break;
				case BradaviaNotificationType.Warning:
					m_image.SetImageResource(Resource.Drawable.bradavia_ic_notification_warning);
					m_lytNotification.SetBackgroundResource(Resource.Drawable.bradavia_notification_bg_warning);
					break;
				case BradaviaNotificationType.Negative:
					m_image.SetImageResource(Resource.Drawable.bradavia_ic_notification_error);
					m_lytNotification.SetBackgroundResource(Resource.Drawable.bradavia_notification_bg_error);
					break;
				case BradaviaNotificationType.Positive:
					m_image.SetImageResource(Resource.Drawable.bradavia_ic_notification_ok);
					m_lytNotification.SetBackgroundResource(Resource.Drawable.bradavia_notification_bg_ok);
					break;
			}
		}

		public bool IsOpen { get { return m_bIsOpen; } }

		async Task Sleep(int ms)
		{
			await Task.Delay(ms);
		}

		/// <summary>
		/// Because Show is async void, it returns to the caller at its first await, so a second
		/// Show can start before this one finishes.
		/// </summary>
		public async void Show(BradaviaNotificationType type, string message, int displayTime = 5000 )
		{
			if (m_bIsOpen)
			{
				// While a timed notification is showing, this waits one full timer interval rather
				// than the time left before replacing it; an untimed one is hidden at once.
				if (m_tmMain != null && m_tmMain.Enabled)
					await Sleep((int)m_tmMain.Interval);
				else
					Hide();
			}
				
			m_bIsOpen = true;
			// The layout is inflated into this view once, on the first Show.
			if (m_view == null)
				m_view = LayoutInflater.From(m_context).Inflate(Resource.Layout.bradavia_lyt_notification, this);

			m_lytNotification = m_view.FindViewById<LinearLayout>(Resource.Id.lytNotification);
			m_image = m_view.FindViewById<ImageView>(Resource.Id.imgNotify);
			m_message = m_view.FindViewById<TextView>(Resource.Id.lbNotify);

			SetNotification(type);

			ViewGroup.LayoutParams lp = m_lytNotification.LayoutParameters;
			m_message.Text = message;

			Visibility = ViewStates.Visible;
			// A displayTime of zero or less leaves the bar shown until Hide is called.
			if (displayTime > 0)
				StartTimer(displayTime);
		}

		public void Hide()
		{
			StopTimer();
			// The timer calls Hide from a thread pool thread, so visibility is changed on the UI
			// thread, whatever the context.
			if (m_context is Activity)
			{
				(m_context as Activity).RunOnUiThread(() =>
				{
					Visibility = ViewStates.Gone;
				});
			}
			else
				new Handler(Looper.MainLooper).Post(() => { Visibility = ViewStates.Gone; });
			// The flag is cleared before the posted change to Gone has run.
			m_bIsOpen = false;			
		}

		private void StartTimer(int displayTime)
		{
			// The timer and its handler are created once and reused, and each Show only sets a new
			// interval.
			if (m_tmMain == null)
			{
				m_tmMain = new System.Timers.Timer();
				m_tmMain.Elapsed += new ElapsedEventHandler(m_tmMain_Elapsed);
			}
			m_tmMain.Interval = displayTime;
			m_tmMain.Enabled = true;
			m_tmMain.Start();
		}

		private void StopTimer()
		{
			if (m_tmMain != null)
			{
				m_tmMain.Stop();				
				m_tmMain.Enabled = false;
			}
		}
		
		/// <summary>
		/// This runs on a thread pool thread. Hide stops the timer, so it fires once per Show even
		/// though AutoReset keeps its default.
		/// </summary>
		private void m_tmMain_Elapsed(object sender, ElapsedEventArgs e)
		{
			Hide();
		}
	}
}
