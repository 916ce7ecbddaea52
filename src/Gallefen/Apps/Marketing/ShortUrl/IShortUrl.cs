/*
 * Declares a one-method contract that takes a URL string and returns a string.
 */
namespace Gallefen.Apps.Marketing.ShortUrl
{
    public interface IShortUrl
    {
        string GetShortUrl(string url);
    }
}
