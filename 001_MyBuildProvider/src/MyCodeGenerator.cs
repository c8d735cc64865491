using System;
using System.Xml;
using System.CodeDom;
namespace MyBuildProvider {
    public class MyCodeGenerator {
        public CodeCompileUnit GenerateCode(XmlDocument config) {
            if (config == null)
                throw new ArgumentNullException("config");
            CodeCompileUnit code = null;
            // select the node list based on the xpath value
            XmlNodeList tables = config.SelectNodes("Database/Tables/Table");
            if (tables != null && tables.Count > 0) {
                CodeNamespace ns = new CodeNamespace("MyEntity");
                // create a class based on the name defined in the "name" attribute
                foreach (XmlNode tableNode in tables) {
                    // A table without a "name" attribute throws NullReferenceException here.
                    CodeTypeDeclaration ctd = new CodeTypeDeclaration(tableNode.Attributes["name"].Value);
                    // set the columns attributes to the serialized properties
                    XmlNodeList colList = tableNode.SelectNodes("Columns/Column");
                    if (colList != null && colList.Count > 0) {
                        foreach (XmlNode colNode in colList) {
                            // set the type of Property 
                            CodeTypeReference PropertyType = new CodeTypeReference(GetPropertyType(colNode.Attributes["type"].Value));
                            // Set the name of the Property 
                            string PropertyName = colNode.Attributes["name"].Value;
                            // Fields are the lowercased name with a leading underscore, so "Id"
                            // and "ID" both give "_id" and collide.
                            string fieldName = "_" + PropertyName.ToLower();
                            // There is no way to create auto-implemented properties using CodeDom
                            CodeMemberField field = new CodeMemberField();
                            field.Name = fieldName;
                            field.Type = PropertyType;
                            // Getter and Setter for our Property 
                            CodeMemberProperty codeProperty = new CodeMemberProperty();
                            // Plain Public (no Final) makes the generated C# property virtual.
                            codeProperty.Attributes = MemberAttributes.Public;
                            codeProperty.Name = PropertyName;
                            codeProperty.Type = PropertyType;
                            // Create code snippet 
                            codeProperty.GetStatements.Add(new CodeSnippetStatement(
                                "return " + fieldName + ";"));
                            // Snippet text is emitted verbatim, so the generated code compiles
                            // only in C# or another language with this syntax.
                            codeProperty.SetStatements.Add(new CodeSnippetStatement(
                                fieldName + " = value;"));
                            ctd.Members.Add(field);
                            ctd.Members.Add(codeProperty);
                        }
                    }
                    // A table with no columns still becomes an empty class.
                    ns.Types.Add(ctd);
                }
                code = new CodeCompileUnit();
                // Add Namespace to codeUnit 
                code.Namespaces.Add(ns);
            }
            // Returns an empty unit when the file has no Database/Tables/Table nodes, so the
            // providers add nothing to the build.
            return code ?? new CodeCompileUnit();
        }
        /// <summary>
        /// Matching is case-sensitive, and any unlisted type falls back to string.
        /// </summary>
        private static Type GetPropertyType(string dbType) {
            // sample is given only for int, datetime and varchar data types, add more if required
            switch (dbType) {
                case "Integer":
                    // Integer is nullable but DateTime is not, so a missing date reads as
                    // DateTime.MinValue.
                    return typeof(int?);
                case "VarChar":
                    return typeof(string);
                case "DateTime":
                    return typeof(DateTime);
            }
            return typeof(string);
        }
    }
}
