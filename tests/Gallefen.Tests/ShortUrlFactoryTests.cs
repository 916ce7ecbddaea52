/*
 * Tests how ShortUrlFactory maps a provider name to a client: "derc" and "skrt" each give one
 * fixed client type. Other names such as "isgd" may give either type, and both must appear across
 * repeated calls.
 */
using System.Collections.Generic;
using Gallefen.Apps.Marketing.ShortUrl;
using Xunit;

namespace Gallefen.Tests
{
    public class ShortUrlFactoryTests
    {
        [Fact]
        public void NamedProvidersGiveTheirOwnClient()
        {
            Assert.IsType<ShortUrlClientAlt.ShortUrlServiceAlt>(ShortUrlFactory.CreateShortUrl("derc"));
            Assert.IsType<Providers.ShortUrlService>(ShortUrlFactory.CreateShortUrl("skrt"));
        }

        [Fact]
        public void OtherProvidersDrawBothClients()
        {
            var drawn = new HashSet<System.Type>();
            // The loop stops as soon as both types are seen, and 200 calls caps the number of
            // attempts.
            for (var i = 0; i < 200 && drawn.Count < 2; i++)
                drawn.Add(ShortUrlFactory.CreateShortUrl("isgd").GetType());

            Assert.Contains(typeof(ShortUrlClientAlt.ShortUrlServiceAlt), drawn);
            Assert.Contains(typeof(Providers.ShortUrlService), drawn);
        }
    }
}
