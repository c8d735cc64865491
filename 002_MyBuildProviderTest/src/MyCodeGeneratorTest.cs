using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Xml;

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
            // This test passes as long as GenerateCode throws nothing; the returned compile unit
            // is never inspected, so wrong output still passes.
            MyCodeGenerator target = new MyCodeGenerator();
            XmlDocument xmlDoc = new XmlDocument();
            // The input covers three column types (Integer, VarChar, DateTime) across two tables,
            // and both tables reuse the column name ID. The connection attribute is empty, so
            // generation must not need a database.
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
            // Kept only as a target for the result; no assertion reads it.
            System.CodeDom.CodeCompileUnit actual;
            actual = target.GenerateCode(xmlDoc);
        }
    }
}
