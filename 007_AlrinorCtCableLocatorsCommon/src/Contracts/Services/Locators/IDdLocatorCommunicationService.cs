/*
 * Contract that sends one DD locator message and returns a reply message, with a timeout
 * defaulting to 5000 milliseconds.
 */
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators
{
    public interface IDdLocatorCommunicationService
    {
        Task<DdLocatorMessage> SendAndWait(DdLocatorMessage request, int timeoutMilliseconds = 5000);
    }
}
