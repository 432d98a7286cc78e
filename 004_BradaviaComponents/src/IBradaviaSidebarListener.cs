/*
 * Defines a listener that is told the id of a clicked sidebar item.
 */
namespace Bradavia.Components
{
    public interface IBradaviaSidebarListener
    {
        void OnSidebarItemClick(int id);
    }
}
