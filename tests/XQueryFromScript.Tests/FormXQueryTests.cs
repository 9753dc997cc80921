using System;
using System.IO;
using Xunit;

namespace XQueryFromScript.Tests
{
    public class FormXQueryTests
    {
        [Fact]
        public void FormXQuery_WritesTheQueryOfEachLoggedStep()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            // A new folder each run, so that the check for skipped.xquery is not met by a file
            // from an earlier run.
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(output);
            XQueryFromScript.FormXQuery(data, Path.Combine(data, "script.xml"), output);

            string query = File.ReadAllText(Path.Combine(output, "rules.xquery"));
            // Both namespace declarations are on the first line, with no break between them.
            Assert.StartsWith("declare default element namespace 'urn:default';declare namespace x = \"urn:x\";\n", query);
            Assert.Contains("declare variable $doc as document-node() external;\n", query);
            Assert.Contains("declare variable $limit:=10;\n", query);
            Assert.Contains("declare function local:count2($n as xs:integer) as xs:integer\n{\n$n * 2\n};\n", query);
            Assert.Contains("<БлокПроверок ID=\"ПФР.Б1.1\" name=\"Main\">\n<Проверка ID=\"1\">\n<Описание>first</Описание>\n<РезультатЗапроса>\n{count($doc//a)}\n</РезультатЗапроса>\n<КодРезультата>10</КодРезультата>\n</Проверка>\n</БлокПроверок>\n", query);
            // Steps marked excluded or empty leave no text, and a skipped script writes no file.
            Assert.DoesNotContain("excluded", query);
            Assert.DoesNotContain("empty", query);
            Assert.False(File.Exists(Path.Combine(output, "skipped.xquery")));
        }
    }
}
