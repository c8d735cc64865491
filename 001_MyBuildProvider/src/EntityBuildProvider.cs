using System.Linq;
using System.Web.Compilation;
using System.Xml;
using System.IO;
using System.CodeDom;
using System.Web.Hosting;

namespace MyBuildProvider
{
    public class EntityBuildProvider : System.Web.Compilation.BuildProvider
    {
        /// <summary>
        /// ASP.NET calls this once per file mapped to this provider during build.
        /// </summary>
        public override void GenerateCode(AssemblyBuilder assemblyBuilder)
        {
            // Create a new XmlDocument instance.
            XmlDocument dataDocument = new XmlDocument();
            // Clearing the resolver stops Load from fetching external DTDs or entities named in
            // the file, so the definition is parsed from the file's own bytes only.
            dataDocument.XmlResolver = null;

            try
            {
                // Open a stream from the virtual path that we are building
                // using VirtualPathProvider, and then use the stream to load
                // the XmlDocument.
                using (Stream stream = VirtualPathProvider.OpenFile(VirtualPath))
                {
                    dataDocument.Load(stream);
                }
            }
            catch
            {
                // The bare rethrow keeps the original exception and stack trace, so a missing or
                // malformed file fails the page compilation.
                throw;
            }

            // Create a code generator that builds the code from the XmlDocument.
            MyCodeGenerator generator = new MyCodeGenerator();

            // Call GenerateCode to generate the code from the XmlDocument object, then add
            // the code to the assemblyBuilder, which compiles it into the application's assembly
            // so the newly built class is accessible.
            assemblyBuilder.AddCodeCompileUnit(this, generator.GenerateCode(dataDocument));
        }
    }
}
