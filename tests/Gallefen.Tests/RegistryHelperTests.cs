/*
 * Tests RegistryHelper with paths that begin with a full hive name. Each run writes under a fresh
 * GUID-named key in the current user's Software key and deletes it afterwards. The tests fix two
 * contracts: a missing value reads as an empty string while a missing key reads as null, and an
 * abbreviated hive name throws.
 */
using System;
using Gallefen.Apps;
using Microsoft.Win32;
using Xunit;

namespace Gallefen.Tests
{
    public class RegistryHelperTests
    {
        [Fact]
        public void SetValueCreatesTheKeyAndGetValueReadsIt()
        {
            var name = "GallefenTests" + Guid.NewGuid().ToString("N");
            var path = "HKEY_CURRENT_USER\\Software\\" + name + "\\Keys";
            try
            {
                RegistryHelper.SetValue(path, "key1", "value1");

                Assert.Equal("value1", RegistryHelper.GetValue(path, "key1"));
                // A missing value under an existing key reads as an empty string.
                Assert.Equal("", RegistryHelper.GetValue(path, "missing"));
                // A key that does not exist reads as null, not as an empty string.
                Assert.Null(RegistryHelper.GetValue(path + "\\Missing", "key1"));
            }
            finally
            {
                // Passing false avoids a second error when SetValue failed before the key was
                // made.
                Registry.CurrentUser.DeleteSubKeyTree("Software\\" + name, false);
            }
        }

        [Fact]
        public void UnknownHiveNameThrows()
        {
            // Assert.Throws matches the exact type, so RegistryHelper must throw a plain Exception
            // and not a subclass.
            Assert.Throws<Exception>(() => RegistryHelper.SetValue("HKCU\\Software\\GallefenTests", "key1", "value1"));
            Assert.Throws<Exception>(() => RegistryHelper.GetValue("HKCU\\Software\\GallefenTests", "key1"));
        }
    }
}
