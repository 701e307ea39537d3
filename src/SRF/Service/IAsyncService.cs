/*
 * Declares a contract for services that report, through a read-only property, whether they are
 * loaded.
 */
namespace SRF.Service
{
    public interface IAsyncService
    {
        bool IsLoaded { get; }
    }
}
