/*
 * Returns a short-URL client for a provider name, drawing "derc" or "skrt" at random from the
 * shared list when the name is neither. "derc" maps to one service class and "skrt" to the other.
 */
using System;

namespace Gallefen.Apps.Marketing.ShortUrl
{
    public static class ShortUrlFactory
    {
        public static string[] Providers { get; private set; }
        private static Random random;

        static ShortUrlFactory()
        {
            random = new Random();
            Providers = new[] { "isgd", "skrt", "derc" };
        }

        public static IShortUrl CreateShortUrl(string provider)
        {
            // Only "derc" and "skrt" are accepted by name; null or any other value falls through
            // to the random draw.
            var isValidProvider = provider == "derc" || provider == "skrt";
            IShortUrl shortUrlInstance = null;

            // "isgd" can be drawn but fails the check, so the loop draws again.
            while (!isValidProvider)
            {
                provider = Providers[random.Next(Providers.Length)];
                isValidProvider = provider == "derc" || provider == "skrt";
            }

            switch (provider)
            {
                case "derc":
                    shortUrlInstance = new global::ShortUrlClientAlt.ShortUrlServiceAlt();
                    break;
                // The loop leaves only "skrt" to reach this branch.
                default:
                    shortUrlInstance = new global::Providers.ShortUrlService();
                    break;
            }

            return shortUrlInstance;
        }
    }
}
