using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The program's session (ArmDll.Session.CurrentSession) is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ArmDll.Tests.AppConfigFirst", "ArmDll.Tests")]

namespace ArmDll.Tests
{
    /// <summary>
    /// Inside the test host, mono's System.Web.Services (the SOAP clients) replaces the configuration
    /// system once it is used, and the test assembly's App.config is no longer read: the tests that
    /// read it (collection "App.config") run first.
    /// </summary>
    public class AppConfigFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "App.config" ? 0 : 1);
        }
    }
}
