using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    /// <summary>
    /// One configuration setting: its default, its current value and how it appears in the property
    /// grid.
    /// </summary>
    public class YamjProperty
    {
        /// <summary>
        /// key name of the configuration which correlates to the key name in the xml configuration file
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// type of value
        /// </summary>
        public Type Type { get; set; }
        /// <summary>
        /// Default value if not set in the XML
        /// </summary>
        public object DefaultValue { get; set; }
        /// <summary>
        /// value as defined by the configuration either defualt or in the XML
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Name of the section in the property grid where this Property will be defined
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// Description of the value to be shown in the property grid
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Set is this field is allowed to be changed in the property grid.
        /// </summary>
        public bool Browsable { get; set; }
        /// <summary>
        /// This provides a string based name for the value to display on the property grid
        /// </summary>
        public string DisplayName {get; set;}
        /// <summary>
        /// Determines if the value has changed from what the default is it is not performs a direct string comparion.
        /// </summary>
        public bool HasChanged
        {
            get {
                if (Value is Array && DefaultValue is Array)
                {
                    return !((Array)Value).Cast<object>().Select(o => Convert.ToString(o))
                        .SequenceEqual(((Array)DefaultValue).Cast<object>().Select(o => Convert.ToString(o)));
                }
                if (Type == typeof(System.Boolean))
                {
                    // Booleans compare case-insensitively, so "True" against "true" is not a
                    // change; other types compare by exact string.
                    return Value.ToString().ToLower() != DefaultValue.ToString().ToLower();
                }
                else
                {
                    return Value.ToString() != DefaultValue.ToString();
                }
            }
        }
        /// <summary>
        /// Basic constructor.  Type is gleaned from the DefaultValue
        /// </summary>
        /// <param name="key">configuration key</param>
        /// <param name="defaultValue">default falue</param>
        public YamjProperty(string key, object defaultValue)
            :this(key, defaultValue, DetermineType(defaultValue))
            {
            }
        /// <summary>
        /// Constructor Type is defined as a parameter
        /// </summary>
        /// <param name="key">configuration key</param>
        /// <param name="defaultValue">default value</param>
        /// <param name="type">type of the value to be stored in this object</param>
        public YamjProperty(string key, object defaultValue , Type type)
        {
            Key = key;
            Type = type;

            // An array default arrives as comma-separated text: "a,b,c" gives three elements.
            // Pieces are not trimmed, so "a, b" gives " b".
            if (type.IsArray)
            {
                //if array type then the default value will be a comma seperated list put them all in a string array
                string[] defaultValues = defaultValue.ToString().Split(',');
                object[] defaultArray = null;

                //when type is a primitive including strings convert them all here
                if (type.IsAssignableFrom(typeof(IConvertible)))
                {
                    defaultArray = (object[])Convert.ChangeType(defaultValues, type);
                }
                else
                {   //when type is an object convert one at a time
                    //Create the blank array initialized to the length of the split array
                    defaultArray = new object[defaultValues.Length];

                    //convert one at a time copying into the destination array
                    for (int x = 0; x < defaultValues.Length; x++)
                    {
                        // Each piece is converted to the element type; a piece that does not parse
                        // throws FormatException.
                        defaultArray[x] = Convert.ChangeType(defaultValues[x], type.GetElementType());
                    }
                }

                //set value
                DefaultValue = Value = defaultArray;
            }
            else
            {   //for non array just set them directly
                // Default and current value start as the same object.
                DefaultValue = Value = defaultValue;
            }
        }
        /// <summary>
        /// Determines the type of the value based upon certain tests.  Not foolproof but hopefully works 99% of time
        /// </summary>
        /// <param name="value">the value to be evaluated</param>
        /// <returns>detected type</returns>
        public static Type DetermineType(object value)
        {
            Type type = null;

            bool isArray = false;
            //convert value to string for testing
            string testValue = value.ToString();
            //test first for comma seperated string
            if (testValue.Contains(','))
            {
                isArray = true;

                string[] values = testValue.Split(',');

                // Setting a type here skips the single-value checks; the result is replaced by
                // string[] below.
                type = DetermineType(values[0]);
            }

            //placeholder values for out parameters
            int intVal = 0;
            bool boolVal = false;
            DateTime dateVal = DateTime.Now;
            double doubleVal = 0;
            //Check if a type has not been determined
            if (type == null)
            {
                //Evaluate any remaining possibility in order of strongest to weakest type
                if (int.TryParse(testValue, out intVal))
                {
                    type = typeof(System.Int32);
                }
                else if (double.TryParse(testValue, out doubleVal))
                {
                    type = typeof(System.Double);
                }
                else if (DateTime.TryParse(testValue, out dateVal))
                {
                    type = typeof(System.DateTime);
                }
                else if (bool.TryParse(testValue, out boolVal))
                {
                    type = typeof(System.Boolean);
                }
                else
                {   //if no other option and everything else failed then string is the next best alternative that will work for any type of value
                    type = typeof(System.String);
                }
            }
            //if the value is a comma seperated string set the value as an array
            if (isArray)
            {
                type = typeof(string[]);
            }

            return type;
        }
    }
    /// <summary>
    /// Shows an array in the grid as one line: {"a","b"} displays as "a, b". Elements must be
    /// strings, as each is cast to string.
    /// </summary>
    public class StringArrayConverter : CollectionConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is object[])
            {
                    // Create a display string by concatenating the array
                    StringBuilder sb = new StringBuilder();
                    foreach (string p in (object[])value)
                    {
                        if (sb.Length > 0)
                            sb.Append(", ");
                        sb.Append(p);
                    }

                    return sb.ToString();
            }

            // Other values and destination types fall back to ToString.
            return value.ToString();
        }
    }
}
