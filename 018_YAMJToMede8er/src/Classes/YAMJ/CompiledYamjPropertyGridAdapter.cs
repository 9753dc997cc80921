/*
 * Builds C# source for a class whose properties mirror a list of YamjProperty entries, compiles it
 * in memory with the CodeDOM C# provider, and returns an instance of it so a property grid can
 * show and edit the list. Each generated property reads and writes the Value of the YamjProperty
 * with the matching key, so edits in the grid change the list's own entries. GetReturnObject
 * drives the work: on first use CreateAssembly fills the templates and compiles once per adapter
 * instance, then the generated class is created with the same list. Compile errors are written to
 * the console, and GetReturnObject then returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    public sealed class CompiledYamjPropertyGridAdapter
    {
        /// <summary>
        /// Outer class template; the bracketed placeholders are replaced with the generated
        /// properties, ShouldSerialize methods and Reset methods. GetProperty returns the first
        /// entry whose Key matches, or null.
        /// </summary>
        private const string classToCompileTemplate =
        "using System;\n" +
        "using System.Collections.Generic;\n" +
        "using System.ComponentModel;" +
        "using YAMJ_To_Mede8er.Classes.YAMJ;\n" +
        "public class GeneratedPropertyGridAdapter\n" +
        "{\n" +
        "    IList<YamjProperty> _propertyList;\n" +
        "    public GeneratedPropertyGridAdapter(IList<YamjProperty> propertyList)\n" +
        "    {\n" +
        "       _propertyList = propertyList;\n" +
        "    }\n" +
        "    YamjProperty GetProperty(string propertyName)\n" +
        "    {\n" +
        "       foreach(YamjProperty yp in _propertyList)\n" +
        "       {\n" +
        "           if(yp.Key == propertyName) return yp;\n" +
        "       }\n" +
        "       return null;\n" +
        "    }\n" +
        "    [PropertyDeclarations]\n" +
        "    [ShouldSerializeMethods]\n" +
        "    [ResetMethods]\n" +
        "}";

        /// <summary>
        /// Per-property template; the getter converts the stored Value to the declared type with
        /// Convert.ChangeType, and the setter stores the new value as given.
        /// </summary>
        private const string propertyTemplate =
        "   [PropertyTypeConverter]\n" +
        "   [DisplayName(\"[PropertyDisplayName]\")]\n" +
        "   [ReadOnly([PropertyReadOnly])]\n" +
        "   [Browsable([PropertyBrowsable])]\n" +
        "   [Category(\"[PropertyCategory]\")]\n" +
        "   [PropertyDefaultValue]" +
        "   public [PropertyType] [PropertyName]\n" +
        "   {\n" +
        "       get\n" +
        "       {\n" +
        "           YamjProperty yp = GetProperty(\"[PropertyKey]\");\n" +
        "           return ([PropertyType])Convert.ChangeType(yp.Value, typeof([PropertyType]));\n" +
        "       }\n" +
        "       set\n" +
        "       {\n" +
        "           YamjProperty yp = GetProperty(\"[PropertyKey]\");\n" +
        "           yp.Value = value;\n" +
        "       }\n" +
        "   }";


        /// <summary>
        /// Property grid convention methods, emitted only for reference-type entries: the grid
        /// treats the value as changed when its string form differs from the default's, and Reset
        /// puts DefaultValue back.
        /// </summary>
        private const string shouldSerializeTemplate =
        "   public bool ShouldSerialize[PropertyName]()\n" +
        "   {\n" +
        "       YamjProperty yp = GetProperty(\"[PropertyKey]\");\n" +
        "       return (yp.Value.ToString() != yp.DefaultValue.ToString());\n" +
        "   }\n";

        private const string resetTemplate =
        "   public void Reset[PropertyName]()\n" +
        "   {\n" +
        "       YamjProperty yp = GetProperty(\"[PropertyKey]\");\n" +
        "       yp.Value = yp.DefaultValue;\n" +
        "   }\n";

        /// <summary>
        /// Per instance, so each property list gets a compiled class matching its own keys.
        /// </summary>
        System.Reflection.Assembly _compiledAssembly;

        /// <summary>
        /// Entries that back the generated properties; this list is the one handed to the generated
        /// class's constructor.
        /// </summary>
        IList<YamjProperty> _propertyList;

        public CompiledYamjPropertyGridAdapter(IList<YamjProperty> propertyList)
        {
            _propertyList = propertyList;
        }

        private void CreateAssembly()
        {
            StringBuilder classToCompile = new StringBuilder(classToCompileTemplate);
            StringBuilder propertySB = new StringBuilder();
            StringBuilder shouldSerializeSB = new StringBuilder();
            StringBuilder resetSB = new StringBuilder();

            // Each entry produces one property declaration, in list order, plus ShouldSerialize
            // and Reset methods when its type is a reference type.
            foreach (YamjProperty yp in _propertyList)
            {
                string property = propertyTemplate;

                // String arrays use StringArrayConverter; other types use the default converter
                // for their type.
                if (yp.Type == typeof(string[]))
                {
                    property = property.Replace("[PropertyTypeConverter]", "[TypeConverter(typeof(StringArrayConverter))]");
                }
                else
                {
                    property = property.Replace("[PropertyTypeConverter]", "");
                }
                // The identifier keeps only ASCII letters, digits and underscores, while the key
                // literal keeps the whole key escaped, so lookups still use the original key; for
                // example the key "mjb.skin" gives the property name mjbskin but looks up
                // "mjb.skin".
                string propertyName = ToIdentifier(yp.Key);
                string propertyKey = EscapeStringLiteral(yp.Key);
                property = property.Replace("[PropertyName]", propertyName);
                property = property.Replace("[PropertyKey]", propertyKey);
                property = property.Replace("[PropertyType]", yp.Type.Name);
                property = property.Replace("[PropertyDisplayName]", EscapeStringLiteral(yp.DisplayName));
                property = property.Replace("[PropertyCategory]", EscapeStringLiteral(yp.Category));
                // Entries that are not browsable are also marked read-only; the bool text is
                // lowercased to form a C# literal such as false.
                property = property.Replace("[PropertyReadOnly]", (!yp.Browsable).ToString().ToLower());
                property = property.Replace("[PropertyBrowsable]", yp.Browsable.ToString().ToLower());
                // Value types get a DefaultValue attribute built from the invariant text of the
                // default, e.g. a Boolean entry whose default text is True gives
                // [DefaultValue(typeof(Boolean), "True")]; reference types get the ShouldSerialize
                // and Reset methods instead.
                if(yp.Type.IsValueType)
                {
                    property = property.Replace("[PropertyDefaultValue]", String.Format("[DefaultValue(typeof({0}), \"{1}\")]\n", yp.Type.Name,
                        EscapeStringLiteral(Convert.ToString(yp.DefaultValue, System.Globalization.CultureInfo.InvariantCulture))));
                }
                else
                {
                    property = property.Replace("[PropertyDefaultValue]", "");

                    string shouldSerialize = shouldSerializeTemplate;
                    shouldSerialize = shouldSerialize.Replace("[PropertyName]", propertyName);
                    shouldSerialize = shouldSerialize.Replace("[PropertyKey]", propertyKey);
                    string reset = resetTemplate;
                    reset = reset.Replace("[PropertyName]", propertyName);
                    reset = reset.Replace("[PropertyKey]", propertyKey);
                    shouldSerializeSB.Append(shouldSerialize);
                    resetSB.Append(reset);
                }

                propertySB.Append(property);
            }

            classToCompile.Replace("[PropertyDeclarations]", propertySB.ToString());
            classToCompile.Replace("[ShouldSerializeMethods]", shouldSerializeSB.ToString());
            classToCompile.Replace("[ResetMethods]", resetSB.ToString());

            Microsoft.CSharp.CSharpCodeProvider cscp = new Microsoft.CSharp.CSharpCodeProvider();
            Compile(cscp, classToCompile.ToString());
        }


        /// <summary>
        /// Drops every character outside ASCII letters, digits and underscore; null gives an empty
        /// string.
        /// </summary>
        private static string ToIdentifier(string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in key ?? string.Empty)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static string EscapeStringLiteral(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == ' ' || c == '.' || c == '-' || c == '_')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat("\\u{0:X4}", (int)c);
                }
            }
            return sb.ToString();
        }

        private void Compile(System.CodeDom.Compiler.CodeDomProvider provider, string source)
        {
            // Compiles only while no assembly is held; a failed compile leaves the field null, so
            // a later call tries again.
            if (_compiledAssembly == null)
            {
                System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
                cp.GenerateExecutable = false;
                cp.IncludeDebugInformation = false;
                cp.GenerateInMemory = true;
                cp.ReferencedAssemblies.Add("System.dll");
                System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The assembly containing this adapter is referenced so the generated source can
                // resolve types from it.
                cp.ReferencedAssemblies.Add(exeAssembly.Location);

                System.CodeDom.Compiler.CompilerResults cr = provider.CompileAssemblyFromSource(cp, source);
                if (cr.Errors.Count > 0)
                {
                    System.Console.WriteLine("Error invoking scripts.");
                    foreach (System.CodeDom.Compiler.CompilerError error in cr.Errors)
                    {
                        System.Console.WriteLine(error.ErrorText);
                    }
                    return;
                }
                _compiledAssembly = cr.CompiledAssembly;
            }
        }

        public object GetReturnObject()
        {
            object returnObject = null;
            if (_compiledAssembly == null)
            {
                CreateAssembly();
            }
            if (_compiledAssembly != null)
            {
                Type[] types = _compiledAssembly.GetTypes();

                // The generated source declares a single class, so the first type is that class,
                // created with the property list as its constructor argument.
                returnObject = Activator.CreateInstance(types[0], _propertyList);
            }
            return returnObject;
        }
    }
}
