/*
 * Holds one wizard page's title, message and integer image value, set once in the constructor and
 * exposed through read-only properties, so a page cannot change after it is created.
 */
namespace Bradavia.Components.Dialogs
{
    public class BradaviaWizardDialogPage
    {
        private string m_sTitle;
        private string m_sMessage;
        private int m_iImage;

        public BradaviaWizardDialogPage(string title, string message, int image)
        {
            m_sTitle = title;
            m_sMessage = message;
            m_iImage = image;
        }


        public string Title
        {
            get
            {
                return m_sTitle;
            }
        }

        public string Message
        {
            get
            {
                return m_sMessage;
            }
        }

        public int Image
        {
            get
            {
                return m_iImage;
            }
        }
    }
}
