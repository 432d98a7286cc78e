/*
 * Defines the kinds of toolbar title, and a fragment listener with callbacks for page close, back,
 * change and toolbar title updates.
 */
namespace Bradavia.Components
{
    public enum BradaviaToolbarTitleType
    {
        Icon,
        Text,
        TextLink,
        ApplicationVersion
    }

    public interface IBradaviaFragmentListener
    {
        void OnPageClose();
        void OnPageBack();
        void OnPageChanged();
        void OnSetToolbarTitle(BradaviaToolbarTitleType TitleType, string title, string subTitle);
    }
}
