/*
 * Declares a service that lists system information by category, returns it per category, or builds
 * a nested report dictionary.
 */
using System.Collections.Generic;
using SRDebugger.Internal;
using SRF.Service;

namespace SRDebugger.Services
{
    public interface ISystemInformationService
    {
        IEnumerable<string> GetCategories();

        IList<ISystemInfo> GetInfo(string category);

        Dictionary<string, Dictionary<string, object>> CreateReport(bool includePrivate = false);
    }
}
