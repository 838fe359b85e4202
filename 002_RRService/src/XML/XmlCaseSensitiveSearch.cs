/*
 * Two-valued Yes/No option for case-sensitive XML search.
 */
namespace CrossCompileSharing.XML
{
    public enum XmlCaseSensitiveSearch
    {
        Yes,
        No
    }
}
