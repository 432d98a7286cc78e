/*
 * Defines the menu action states, a toolbar listener for menu, back and title clicks, and the
 * notification kinds.
 */
namespace Bradavia.Components
{
	public enum BradaviaMenuActionStatus
	{
		None,
		Hamburger,
		Close
	}

	public interface IBradaviaToolbarListener
	{
		void OnMenuActionClick(BradaviaMenuActionStatus status);
		void OnBackActionClick();
		void OnTitleClick();
	}

	public enum BradaviaNotificationType
	{
		Guidance,
		Warning,
		Negative,
		Positive
	}
}
