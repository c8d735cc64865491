using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Security.Permissions;
using System.Web.Compilation;
using System.Web;
using System.Web.UI;
using System;
using System.IO;
using System.Web.Hosting;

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
            // Default.aspx shows the values it set on the classes that both providers generated.
            string page = RequestDefaultPage(null);
            StringAssert.Contains(page, "Members: 1, Alice, alice@example.com");
            StringAssert.Contains(page, "WorkItems: 2, Write the README, for the build providers, 2026-12-13");
        }

        /// <summary>
        ///A malformed definition file fails the site's compilation
        ///</summary>
        [TestMethod()]
        public void GenerateCodeMalformedDefinitionTest()
        {
            string page = RequestDefaultPage("<Database><Tables>");
            StringAssert.Contains(page, "XmlException");
            Assert.IsFalse(page.Contains("Members: 1"));
        }

        /// <summary>
        ///A definition file with no tables adds nothing, and the site still compiles
        ///</summary>
        [TestMethod()]
        public void GenerateCodeNoTablesTest()
        {
            string page = RequestDefaultPage("<Database connection=\"\"><Tables /></Database>");
            StringAssert.Contains(page, "Members: 1, Alice, alice@example.com");
        }

        /// <summary>
        ///Copies the site 003_MyBuildProviderWeb to a temporary folder, with the providers and
        ///this assembly in its bin, adds App_Code/Extra.xml when a definition is given, and
        ///returns what ASP.NET answers for Default.aspx there
        ///</summary>
        private static string RequestDefaultPage(string extraDefinition)
        {
            string bin = Path.GetDirectoryName(typeof(XMLBuildProviderTest).Assembly.Location);
            string source = Path.Combine(bin, "..", "..", "..", "..", "003_MyBuildProviderWeb");
            string site = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(site, "App_Code"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            File.Copy(Path.Combine(source, "web.config"), Path.Combine(site, "web.config"));
            File.Copy(Path.Combine(source, "Default.aspx"), Path.Combine(site, "Default.aspx"));
            foreach (string file in Directory.GetFiles(Path.Combine(source, "App_Code")))
            {
                File.Copy(file, Path.Combine(site, "App_Code", Path.GetFileName(file)));
            }
            if (extraDefinition != null)
            {
                File.WriteAllText(Path.Combine(site, "App_Code", "Extra.xml"), extraDefinition);
            }
            foreach (string assembly in new[] { "MyBuildProvider.dll", "MyBuildProviderTest.dll" })
            {
                File.Copy(Path.Combine(bin, assembly), Path.Combine(site, "bin", assembly));
            }
            SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);
            string page = host.Request("Default.aspx");
            Directory.Delete(site, true);
            return page;
        }

        /// <summary>
        ///Runs in the site's application domain
        ///</summary>
        public class SiteHost : MarshalByRefObject
        {
            public string Request(string page)
            {
                StringWriter writer = new StringWriter();
                HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", writer));
                return writer.ToString();
            }
        }

    }
}
