/*
 * Tests that MyCodeGenerator turns an XML description of tables and columns into a CodeDOM compile
 * unit. The expected unit has one namespace "MyEntity" with one class per Table, in document
 * order, and a field plus a public property per Column. GenerateCodeTest checks type mapping
 * across two tables. GenerateCodeRulesTest checks null input, no tables, a table without columns
 * and a "Text" column. Both tests check each class through AssertProperties, which relies on
 * TypeName to compare type references.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Xml;
using System.CodeDom;

namespace MyBuildProvider.Test
{
    /// <summary>
    ///这是 MyCodeGeneratorTest 的测试类，旨在
    ///包含所有 MyCodeGeneratorTest 单元测试
    ///</summary>
    [TestClass()]
    public class MyCodeGeneratorTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///获取或设置测试上下文，上下文提供
        ///有关当前测试运行及其功能的信息。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///GenerateCode 的测试
        ///</summary>
        [TestMethod()]
        public void GenerateCodeTest()
        {
            MyCodeGenerator target = new MyCodeGenerator();
            XmlDocument xmlDoc = new XmlDocument();
            // The connection attribute is left empty; only the Table and Column elements are
            // expected to shape the output.
            xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?>"+
                "<Database connection=\"\">"+
                "<Tables>"+
                "<Table name=\"Members\">"+
                "<Columns>"+
                "<Column name=\"ID\"     type=\"Integer\" />"+
                "<Column name=\"Name\"   type=\"VarChar\" />"+
                "<Column name=\"Email\"  type=\"VarChar\" />"+
                "</Columns>"+
                "</Table>"+
                ""+
                "<Table name=\"WorkItems\">"+
                "<Columns>"+
                "<Column name=\"ID\"     type=\"Integer\" />"+
                "<Column name=\"Subject\"   type=\"VarChar\" />"+
                "<Column name=\"Remark\"  type=\"VarChar\" />"+
                "<Column name=\"Created_On\"  type=\"DateTime\" />"+
                "</Columns>"+
                "</Table>"+
                "</Tables>"+
                "</Database>");
            System.CodeDom.CodeCompileUnit actual;
            actual = target.GenerateCode(xmlDoc);
            // The generator must wrap all tables in a single namespace, not one per table.
            Assert.AreEqual(1, actual.Namespaces.Count);
            CodeNamespace ns = actual.Namespaces[0];
            Assert.AreEqual("MyEntity", ns.Name);
            Assert.AreEqual(2, ns.Types.Count);
            // "Integer" is expected as int?, which CodeDOM holds as Nullable`1 with an Int32 type
            // argument; "VarChar" maps to plain string.
            AssertProperties(ns.Types[0], "Members",
                "ID", typeof(int?), "Name", typeof(string), "Email", typeof(string));
            // Unlike "Integer", "DateTime" is expected as non-nullable DateTime.
            AssertProperties(ns.Types[1], "WorkItems",
                "ID", typeof(int?), "Subject", typeof(string), "Remark", typeof(string), "Created_On", typeof(DateTime));
        }

        /// <summary>
        ///GenerateCode 的规则：空文档、没有表、没有列、未知类型
        ///</summary>
        [TestMethod()]
        public void GenerateCodeRulesTest()
        {
            MyCodeGenerator target = new MyCodeGenerator();
            try
            {
                // Assert.Fail throws an assertion exception that the ArgumentNullException handler
                // does not catch, so the test fails if no exception is thrown.
                target.GenerateCode(null);
                Assert.Fail("A null document must throw ArgumentNullException.");
            }
            catch (ArgumentNullException)
            {
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<Database connection=\"\"><Tables /></Database>");
            // An empty Tables element must give zero namespaces rather than an empty "MyEntity"
            // namespace.
            Assert.AreEqual(0, target.GenerateCode(xmlDoc).Namespaces.Count);
            // LoadXml replaces the whole content of the same XmlDocument, so reusing it carries
            // nothing over.
            xmlDoc.LoadXml("<Database><Tables>" +
                "<Table name=\"Empty\" />" +
                "<Table name=\"Notes\"><Columns><Column name=\"Body\" type=\"Text\" /></Columns></Table>" +
                "</Tables></Database>");
            CodeNamespace ns = target.GenerateCode(xmlDoc).Namespaces[0];
            // A Table with no Columns element still yields a class, with no members.
            AssertProperties(ns.Types[0], "Empty");
            AssertProperties(ns.Types[1], "Notes", "Body", typeof(string));
        }

        /// <summary>
        ///Checks that the class holds, for each name and type given, a field "_" plus the
        ///lower-cased name and a public property of that name and type, and nothing else
        ///</summary>
        private static void AssertProperties(CodeTypeDeclaration type, string name, params object[] columns)
        {
            Assert.AreEqual(name, type.Name);
            // Each column passes two arguments (name, type) and must yield two members (field,
            // property), so the counts match; "Members" passes 6 and expects 6.
            Assert.AreEqual(columns.Length, type.Members.Count);
            for (int i = 0; i < columns.Length; i += 2)
            {
                string column = (string)columns[i];
                string typeName = TypeName(new CodeTypeReference((Type)columns[i + 1]));
                CodeMemberField field = (CodeMemberField)type.Members[i];
                CodeMemberProperty property = (CodeMemberProperty)type.Members[i + 1];
                // The field name is the lower-cased column name with a leading underscore, e.g.
                // "Created_On" gives "_created_on".
                Assert.AreEqual("_" + column.ToLower(), field.Name);
                Assert.AreEqual(typeName, TypeName(field.Type));
                Assert.AreEqual(column, property.Name);
                Assert.AreEqual(typeName, TypeName(property.Type));
                // Masking with AccessMask keeps only the access bits, so flags such as Final on
                // the property do not affect the check.
                Assert.AreEqual(MemberAttributes.Public, property.Attributes & MemberAttributes.AccessMask);
            }
        }

        private static string TypeName(CodeTypeReference type)
        {
            // Reduces a reference to a string so separately built references compare by value. The
            // first type argument is appended so int? gives "System.Nullable`1[System.Int32]" and
            // is not confused with other Nullable types.
            return type.TypeArguments.Count == 0 ? type.BaseType : type.BaseType + "[" + type.TypeArguments[0].BaseType + "]";
        }
    }
}
