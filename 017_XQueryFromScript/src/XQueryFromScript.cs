/*
 * Turns an XML check-scenario script into one XQuery file for each enabled check entry. FormXQuery
 * first reads the script's variables, split into typed external ones and ones with inline
 * declarations and keyed by value ID, then reads the script's namespaces. For each check entry it
 * builds a prolog of namespace, variable and function declarations, loads the referenced rules
 * file from constructorPath, and appends element constructors for its check blocks.
 * LoadCheckBlocks recurses into nested blocks and GetCheckCode renders one check; both apply the
 * same include/exclude filter. Each result is written to savePath under the rules file's base
 * name.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace XQueryFromScript
{
    public static class XQueryFromScript
    {
        public static void FormXQuery(string constructorPath, string scriptFile, string savePath)
        {
            // Both maps go from variable name to a map of value ID to text: a ready "name as type"
            // fragment for external variables, or a declaration expression for the others.
            Dictionary<string, Dictionary<int, string>> incVariables = new Dictionary<string, Dictionary<int, string>>();
            Dictionary<string, Dictionary<int, string>> excVariables = new Dictionary<string, Dictionary<int, string>>();
            // Keyed by namespace URI and holding the prefix, so a URI listed twice makes Add
            // throw.
            Dictionary<string, string> namespaces = new Dictionary<string, string>();
            String defNs = "";

            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the script are not
            // fetched while loading.
            doc.XmlResolver = null;
            doc.Load(scriptFile);
            XmlNamespaceManager xnm = new XmlNamespaceManager(doc.NameTable);
            xnm.AddNamespace("s", "http://пф.рф/АФ");
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator sourceIterator;

            sourceIterator = nav.Select("/s:СценарийПроверок/s:Переменные/s:Переменная", xnm);

            // достаем все переменные из файла скрипта и добавляем в словарь по типам
            while (sourceIterator.MoveNext())
            {
                // Any non-empty "Тип" attribute marks the variable as external; without it each
                // value must carry a "Декларация" child, or SelectSingleNode returns null and
                // reading Value throws.
                bool isIncludeExternalVariable = sourceIterator.Current.GetAttribute("Тип", string.Empty) != "";
                string variableName = sourceIterator.Current.GetAttribute("Наименование", string.Empty);
                XPathNodeIterator it1 = sourceIterator.Current.Select("s:Значения/s:Значение", xnm);
                var variable = new Dictionary<int, string>();
                var vDeclaration = new Dictionary<int, string>();               
                while (it1.MoveNext())
                {
                    if (isIncludeExternalVariable != false)
                    {
                        // Value IDs are parsed with Convert.ToInt32, so a missing or non-numeric
                        // ID throws, and a repeated ID within one variable makes Add throw.
                        variable.Add(Convert.ToInt32(it1.Current.GetAttribute("ID", string.Empty)), variableName + " as " + sourceIterator.Current.GetAttribute("Тип", string.Empty));
                    }
                    else
                    {
                        vDeclaration.Add(Convert.ToInt32(it1.Current.GetAttribute("ID", string.Empty)), it1.Current.SelectSingleNode("child::s:Декларация", xnm).Value);
                    }
                }
                // A variable name that appears twice in the script makes Add throw, whichever map
                // it goes to.
                if (isIncludeExternalVariable != false)
                {
                    incVariables.Add(variableName, variable);
                }
                else
                {
                    excVariables.Add(variableName, vDeclaration);
                }
            }

            sourceIterator = nav.Select("/s:СценарийПроверок/s:ПространстваИмен/s:ПространствоИмен", xnm);

            // достаем все пространства имен из файла скрипта
            while (sourceIterator.MoveNext())
            {
                // Any non-empty "ПоУмолчанию" attribute marks the default namespace; if several
                // are marked, the last one read wins.
                if (sourceIterator.Current.GetAttribute("ПоУмолчанию", string.Empty) != "")
                {
                    defNs = sourceIterator.Current.Value;
                }
                else
                {
                    namespaces.Add(sourceIterator.Current.Value, sourceIterator.Current.GetAttribute("Префикс", string.Empty));
                }
            }

            // обработка отдельных проверок в скрипте
            sourceIterator = nav.Select("//s:Проверки/s:Проверка", xnm);

            while (sourceIterator.MoveNext())
            {
                // The query text is rebuilt from scratch for every check entry, so each output
                // file carries its own full prolog.
                String aRulesCatalog = "";
                // объявление пространства имен по умолчанию и остальных пространств
                aRulesCatalog += "declare default element namespace '" + defNs + "';";
                foreach (string key in namespaces.Keys)
                {
                    // Namespaces with an empty prefix are not declared here; only the one marked
                    // as default gets a declaration.
                    if (namespaces[key] != "")
                    {
                    aRulesCatalog = aRulesCatalog + "declare namespace " + namespaces[key] + " = \"" + key + "\";\n";
                    }
                }

                // обработка переменных проверки
                Dictionary <string,string>  varCollection = new Dictionary<string,string>();
                // Per-entry maps from variable name to its chosen value, so a variable listed
                // twice in one entry makes Add throw.
                Dictionary<string, string> varExcCollection = new Dictionary<string, string>();

                // создать массив переменных
                var itVariable = sourceIterator.Current.Select("s:ИспользуемыеПеременные/s:Переменная", xnm);

                while (itVariable.MoveNext())
                {
                    string varName = itVariable.Current.GetAttribute("Наименование", string.Empty);
                    int variable_id = Convert.ToInt32(itVariable.Current.GetAttribute("ID", string.Empty));
                    // Names not found among the external variables are looked up among the
                    // declared ones without a check, so an unknown name or a value ID missing from
                    // the script throws KeyNotFoundException.
                    if (incVariables.ContainsKey(varName))
                    {
                        varCollection.Add(varName, incVariables[varName][variable_id]); 
                    }
                    else
                    {
                        varExcCollection.Add(varName, excVariables[varName][variable_id]);
                    }
                }

                foreach (string key in varCollection.Keys)
                {
                    // The stored value already holds "name as type", giving e.g. "declare variable
                    // $x as xs:string external;" for name "$x" and type "xs:string".
                    aRulesCatalog += "declare variable " + varCollection[key] + " external;\n";
                }

                foreach (string key in varExcCollection.Keys)
                {
                    aRulesCatalog += "declare variable " + key + ":=" + varExcCollection[key] + ";\n"; 
                }
                
                // формирование коллекции включаемых или исключаемых проверок
                var itChecks = sourceIterator.Current.Select("s:ВключаемыеПроверки/s:Проверка", xnm);
                // If included checks are listed, only those are emitted; otherwise the excluded
                // list is used and everything but those is emitted; if both lists are empty, every
                // check with a non-empty query is emitted.
                bool inc = true;
                if (itChecks.Count == 0)
                {
                    inc = false;
                    itChecks = sourceIterator.Current.Select("s:ИсключаемыеПроверки/s:Проверка", xnm);
                }

                Dictionary<string, string> incExChecks = new Dictionary<string, string>();
                while (itChecks.MoveNext())
                {
                    // Keys are full check IDs of the form IO.KBP.blockId.checkId, matching the
                    // keys built below; a repeated entry makes Add throw.
                    incExChecks.Add(itChecks.Current.Value, itChecks.Current.Value);
                }

                // загрузка кода проверок
                XmlDocument xRules = new XmlDocument();
                xRules.XmlResolver = null;
                string fileName = sourceIterator.Current.SelectSingleNode("s:Файл", xnm).Value;
                // Only the literal value "false" disables an entry; a missing or any other value
                // leaves it enabled.
                bool isEnabled = sourceIterator.Current.GetAttribute("Протоколируемая", string.Empty) != "false";

                if (isEnabled != true)
                {
                    // A disabled entry produces no file at all, even though its prolog has already
                    // been built.
                    continue;
                }
                else
                {
                // The rules file path is joined with a backslash unless constructorPath already
                // ends with one.
                xRules.Load(constructorPath + (constructorPath.EndsWith("\\") ? "" : "\\") + fileName);

                var xRulesNav = xRules.CreateNavigator();

                // создаем функции присутствующие в проверке
                var itFunctions = xRulesNav.Select("/s:ОписаниеПроверок//child::s:Функция", xnm);

                while (itFunctions.MoveNext())
                {
                    String functionName = itFunctions.Current.GetAttribute("Наименование", string.Empty);
                    // Functions without a namespace element, or with an empty one, are declared in
                    // the "local" namespace.
                    String functionNamespace = (itFunctions.Current.SelectSingleNode("child::s:ПространствоИмен", xnm) != null &&
                                                itFunctions.Current.SelectSingleNode("child::s:ПространствоИмен", xnm).Value != "") ? 
                                                itFunctions.Current.SelectSingleNode("child::s:ПространствоИмен", xnm).Value : "local";
                    String paramQuery = "(";
                    var itParams = itFunctions.Current.Select("s:Параметры/s:Параметр", xnm);

                    while (itParams.MoveNext())
                    {
                        // Parameters are joined with ", " and get " as type" only when their "Тип"
                        // attribute is non-empty, e.g. "($a, $b as xs:int)".
                        if (paramQuery != "(") paramQuery += ", ";
                        paramQuery += itParams.Current.GetAttribute("Наименование", string.Empty) + 
                            (itParams.Current.GetAttribute("Тип", string.Empty) == "" ? "" : " as " + itParams.Current.GetAttribute("Тип", string.Empty));
                    }
                    paramQuery += ")";

                    String typeQuery = (itFunctions.Current.SelectSingleNode("child::s:ТипВозвращаемогоЗначения", xnm) != null &&
                                        itFunctions.Current.SelectSingleNode("child::s:ТипВозвращаемогоЗначения", xnm).Value != "") ? 
                                        " as " + itFunctions.Current.SelectSingleNode("child::s:ТипВозвращаемогоЗначения", xnm).Value : "";
                    // Each function must have a body element; otherwise SelectSingleNode returns
                    // null and reading Value throws.
                    String bodyQuery = itFunctions.Current.SelectSingleNode("child::s:ТелоФункции", xnm).Value;

                    aRulesCatalog += "declare function " +functionNamespace 
                                        + ":" + functionName 
                                        + paramQuery
                                        + typeQuery + "\n{\n" + bodyQuery + "\n};\n";// создаем запрос
                }

                // Moves from the document node onto the root element so the child:: selections
                // below are evaluated against the root's children.
                xRulesNav.MoveToFirstChild();

                var itReq = xRulesNav.Select("child::s:КодИнформационногоОбмена", xnm);

                // When the code elements are absent, the literal fallbacks are used in every block
                // and check ID of this file.
                string IO = ((itReq.MoveNext()) ? itReq.Current.Value : "ИО");

                itReq = xRulesNav.Select("child::s:КодБлокаПроверок", xnm);

                string KBP = ((itReq.MoveNext()) ? itReq.Current.Value : "КБП");

                itReq = xRulesNav.Select("child::s:БлокПроверок", xnm);
                
                while (itReq.MoveNext())
                {
                    // Top-level block IDs are written as IO.KBP.blockId, e.g. "5.2.1" for codes 5
                    // and 2 and block ID 1.
                    aRulesCatalog = aRulesCatalog + "<БлокПроверок ID=\"" + IO + "." + KBP + "." + itReq.Current.GetAttribute("ID", string.Empty) + "\" name=\"" +
                                    itReq.Current.GetAttribute("Название", string.Empty) + "\">\n";

                    // Nested blocks are emitted before this block's own checks, and the dotted
                    // path passed down is used for their filter keys.
                    aRulesCatalog += LoadCheckBlocks(itReq.Current, IO + "." + KBP + "." + itReq.Current.GetAttribute("ID", string.Empty), incExChecks, inc, xnm);

                    var itChecksBlock = itReq.Current.Select("child::s:Проверка", xnm);

                    while (itChecksBlock.MoveNext())
                    {
                        // Checks with an empty query are skipped whatever the filter says; a check
                        // with no query element throws here.
                        if (itChecksBlock.Current.SelectSingleNode("child::s:Запрос", xnm).Value == "") continue;
                        
                        if (incExChecks.Count > 0)
                        {
                            if (inc)
                            {
                                if (incExChecks.ContainsKey(IO + "." + KBP + "." + itReq.Current.GetAttribute("ID", string.Empty) + "." + 
                                    itChecksBlock.Current.GetAttribute("ID", string.Empty)))
                                {
                                    aRulesCatalog += GetCheckCode(itChecksBlock, xnm);
                                }
                            }
                            else
                            {
                                if (incExChecks.ContainsKey(IO + "." + KBP + "." + itReq.Current.GetAttribute("ID", string.Empty) + "." +
                                    itChecksBlock.Current.GetAttribute("ID", string.Empty))) continue;
                                // In exclude mode every check whose key is not listed is emitted.
                                aRulesCatalog += GetCheckCode(itChecksBlock, xnm);
                            }
                        }
                        else aRulesCatalog += GetCheckCode(itChecksBlock, xnm);
                    }                    
                    // The block constructors are appended straight after the prolog, so the block
                    // elements form the query body.
                    aRulesCatalog += "</БлокПроверок>\n";
                }

                // сохранение xquery в файл
                StreamWriter sw = new StreamWriter(savePath + (savePath.EndsWith("\\") ? "" : "\\") +
                    fileName.Substring(fileName.LastIndexOf("\\") + 1, fileName.LastIndexOf(".") - fileName.LastIndexOf("\\")) + "xquery");
                // The output name keeps the rules file name from after its last backslash up to
                // and including its last dot and then appends "xquery", e.g. "dir\\rules.xml"
                // gives "rules.xquery".
                sw.WriteLine(aRulesCatalog);
                sw.Flush();
                sw.Close();
                }
            }
        }
        
        // рекурсивные формирование блоков проверок
        private static string LoadCheckBlocks(XPathNavigator source, String parentId, Dictionary<string, string> incExChecks, bool inc, XmlNamespaceManager xnm)
        {
            // Returns the constructors for every block nested directly under source, each followed
            // recursively by its own sub-blocks and then its checks.
            string toReturn = "";            
            var itReqBlock = source.Select("child::s:БлокПроверок", xnm);

            while (itReqBlock.MoveNext())
            {
                // Nested blocks write only their own ID attribute, while the filter key below
                // still uses the full dotted path.
                toReturn += "<БлокПроверок ID=\"" + itReqBlock.Current.GetAttribute("ID", string.Empty) + "\" name=\"" +
                                itReqBlock.Current.GetAttribute("Название", string.Empty) + "\">\n";
                toReturn += LoadCheckBlocks(itReqBlock.Current, parentId + "." + itReqBlock.Current.GetAttribute("ID", string.Empty), incExChecks, inc, xnm);
                
                var itChecksBlock = itReqBlock.Current.Select("child::s:Проверка", xnm);

                while (itChecksBlock.MoveNext())
                {
                    if (itChecksBlock.Current.SelectSingleNode("child::s:Запрос", xnm).Value == "") continue;
                   
                    if (incExChecks.Count > 0)
                    {
                        if (inc)
                        {
                            // The key is parentId.blockId.checkId, matching the format of the
                            // top-level keys.
                            if (incExChecks.ContainsKey(parentId + "." + itReqBlock.Current.GetAttribute("ID", string.Empty) + "." +
                                                        itChecksBlock.Current.GetAttribute("ID", string.Empty)))                                
                            {
                                toReturn += GetCheckCode(itChecksBlock, xnm);
                            }
                        }
                        else
                        {
                            if (incExChecks.ContainsKey(parentId + "." + itReqBlock.Current.GetAttribute("ID", string.Empty) + "." +
                                                        itChecksBlock.Current.GetAttribute("ID", string.Empty))) continue;
                            toReturn += GetCheckCode(itChecksBlock, xnm);
                        }
                    }
                    else toReturn += GetCheckCode(itChecksBlock, xnm);
                }

                toReturn += "</БлокПроверок>\n";
            }
            
            return toReturn;
        }
        
        // формирует xml - представление проверки
        private static string GetCheckCode(XPathNodeIterator itChecks, XmlNamespaceManager xnm)
        {            
            // Renders the check under the iterator's current node as an element constructor.
            String toReturn = "";

            toReturn += "<Проверка ID=\"" + itChecks.Current.GetAttribute("ID", string.Empty) + "\">\n";
            // The description and result code text are inserted as-is between the tags.
            toReturn += "<Описание>" + itChecks.Current.SelectSingleNode("child::s:Описание", xnm).Value + "</Описание>\n";
            // Wrapping the query in braces makes it an enclosed expression, so its result becomes
            // the content of "РезультатЗапроса" when the XQuery runs.
            toReturn += "<РезультатЗапроса>\n{" + itChecks.Current.SelectSingleNode("child::s:Запрос", xnm).Value + "}\n</РезультатЗапроса>\n";
            toReturn += "<КодРезультата>" + itChecks.Current.SelectSingleNode("child::s:КодРезультата", xnm).Value + "</КодРезультата>\n";
            toReturn += "</Проверка>\n";
            return toReturn;
        }        
    }
}
