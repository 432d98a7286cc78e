/*
 * Gives display text for a DdLocatorStatus value: the member name when declared, and "Unknown"
 * otherwise.
 */
using System;
using System.Linq;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public static class DdLocatorExtensions
    {
        public static string GetText(this DdLocatorStatus status)
        {
            // An integer cast to the enum but outside its declared members would otherwise print
            // as bare digits.
            var isValid = Enum.GetValues(typeof(DdLocatorStatus)).Cast<DdLocatorStatus>().Contains(status);
            if (isValid == false)
            {
                return "Unknown";
            }

            return status.ToString();
        }
    }
}
