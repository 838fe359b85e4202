/*
 * Contract exposing an error flag and a BusinessError for results.
 */
namespace CrossCompileSharing.Data
{
    public interface IServiceResult
    {
        bool HasErrors { get; }
        BusinessError BusinessErrorNotNulled { get; }
    }
}
