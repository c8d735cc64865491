using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Xml;
namespace MyBuildProvider {
    public class XMLBuildProvider : BuildProvider {
        public override void GenerateCode(AssemblyBuilder assemblyBuilder) {
            // Load the metadata in an XmlDocument object
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader never fetches external DTDs or entities named in the
            // metadata file.
            xmlDoc.XmlResolver = null;
            // Use the VirtualPath read-only property to load metadata from the source file
            try {
                // The virtual path provider lets the source file come from disk or any registered
                // virtual store.
                using (Stream str = VirtualPathProvider.OpenFile(this.VirtualPath)) {
                    xmlDoc.Load(str);
                }
            } catch {
                // A load or parse failure propagates unchanged and fails the build.
                throw;
            }
            // Use a custom code generator to generate CodeCompileUnit
            MyCodeGenerator myGenr = new MyCodeGenerator();
            // Call AddCodeCompileUnit
            // method on AssemblyBuilder class to compile and add the code to our application 
            assemblyBuilder.AddCodeCompileUnit(this, myGenr.GenerateCode(xmlDoc));
        }
    }
}
