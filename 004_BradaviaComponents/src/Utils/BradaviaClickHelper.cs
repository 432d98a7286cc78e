/*
 * Debounces clicks with static state shared by every caller: CanClick accepts a click only when
 * more than 500 ms of uptime have passed since the previous call, accepted or not, and Init
 * restarts that window.
 */
using Android.OS;
using Android.Views;

namespace Bradavia.Components.Utils
{
	public class BradaviaClickHelper
	{
		private static long m_ClickPrev;
		private static long m_ClickNow;

		public static void Init()
		{
			m_ClickPrev = SystemClock.UptimeMillis();
		}

		public static bool CanClick()
		{
			bool result = false;
			bool isIn = true;

			//check the time elapsed between clicks
			m_ClickNow = SystemClock.UptimeMillis();
			// When the clock has not moved past m_ClickPrev, isIn stays true and the click is
			// accepted.
			if (m_ClickNow > m_ClickPrev)
			{
				// Example: calls at 1000, 1300, 1700 and 2300 ms reject 1300 and 1700, since each
				// rejected call also moves m_ClickPrev, and accept 2300.
				if ((m_ClickNow - m_ClickPrev) <= 500)
				{
					m_ClickPrev = m_ClickNow;
					isIn = false;
				}
				else
				{
					m_ClickPrev = m_ClickNow;
					isIn = true;
				}
			}

			//fix start counter issue
			if (isIn)
			{
				isIn = false;
				m_ClickPrev = m_ClickNow;
				result = true;
			}

			return result;
		}
	}
}
