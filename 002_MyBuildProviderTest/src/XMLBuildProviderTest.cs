using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Security.Permissions;
using System.Web.Compilation;
using System.Web;
using System.Web.UI;

namespace MyBuildProvider.Test
{
    /// <summary>
    ///This is a test class for XMLBuildProviderTest and is intended
    ///to contain all XMLBuildProviderTest Unit Tests
    ///</summary>
    [TestClass()]
    public class XMLBuildProviderTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                // MSTest assigns this property before each test method runs.
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for GenerateCode
        ///</summary>
        [TestMethod()]
        public void GenerateCodeTest()
        {
            XMLBuildProvider target = new XMLBuildProvider();
            // A null builder means GenerateCode has no output target, so there is nothing
            // afterwards to check.
            AssemblyBuilder assemblyBuilder = null; 
            target.GenerateCode(assemblyBuilder);
            // Assert.Inconclusive runs on every path, so this test never reports a pass; a run
            // fails only if GenerateCode throws first.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }

    }
}
