/*
 * Checks that checkKey refuses the seed territory code for today and names that code in its
 * message.
 */
using System;
using ArmDll.Services.RegistryManagers;
using Xunit;

namespace ArmDll.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void CheckKeyRefuses()
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => RegistrationManager.checkKey("ru00.000.000", DateTime.Today));
            Assert.Contains("ru00.000.000", ex.Message);
        }
    }
}
