/*
 * Loads and saves the public instance properties of the settings type T as values under a subkey
 * of the current user's registry hive, using reflection. A derived class passes the subkey path to
 * the constructor and calls ReadValuesFromRegistry itself, normally after setting its defaults, so
 * stored values overwrite them; values are written back when the instance is finalized. Properties
 * marked NonSavablePropertyAttribute are skipped in both directions, and a
 * SavablePropertyBuilderAttribute names a method of T that turns the raw stored value into the
 * property value.
 */
using System;
using System.Reflection;
using Microsoft.Win32;

namespace YAMJ_To_Mede8er.Classes
{
    public abstract class SettingsBase<T> where T: class
    {
        protected string RegistryKey { get; private set; }

        public SettingsBase(string registryKey)
        {
            RegistryKey = registryKey;
        }

        ~SettingsBase()
        {
            SaveValuesToRegistry();
        }


        /// <summary>
        /// Assigns each stored value through the property's setter, so setter side effects run
        /// during loading; a property with no value under the key keeps its current value, and
        /// nothing is read when the subkey does not exist.
        /// </summary>
        protected virtual void ReadValuesFromRegistry()
        {
            Type stype = typeof(T);

            PropertyInfo[] settings = stype.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            if (settings == null) return;

            RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (rk == null) return;

            foreach (PropertyInfo pi in settings)
            {
                object nsp = Attribute.GetCustomAttribute(pi, typeof(NonSavablePropertyAttribute));
                if (nsp == null)
                {
                    SavablePropertyBuilderAttribute spb = (SavablePropertyBuilderAttribute)Attribute.GetCustomAttribute(pi, typeof(SavablePropertyBuilderAttribute));
                    object o = rk.GetValue(pi.Name);
                    object o2 = null;
                    if (o != null)
                    {
                        if (spb == null)
                        {
                            // Values written as strings are parsed back here, for example the
                            // string "True" becomes the bool true for a bool property.
                            o2 = Convert.ChangeType(o, pi.PropertyType);
                        }
                        else
                        {
                            // The builder is looked up by name on T, public or not, and receives
                            // the raw registry object; if it is not found or returns null the
                            // property is left unchanged.
                            MethodInfo builder = stype.GetMethod(spb.MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            if (builder != null)
                            {
                                o2 = builder.Invoke(this, new object[] { o });
                            }
                        }
                        if (o2 != null)
                        {
                            pi.SetValue(this, o2, null);
                        }
                    }
                }
            }
            rk.Close();
        }

        protected virtual void SaveValuesToRegistry()
        {
            Type stype = typeof(T);

            PropertyInfo[] settings = stype.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            if (settings == null) return;

            // Opens the subkey for writing, creating it when it does not yet exist.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
            if(rk == null)
            {
                rk = Registry.CurrentUser.CreateSubKey(RegistryKey);
            }

            if (rk == null) return;

            foreach (PropertyInfo pi in settings)
            {
                object nsp = Attribute.GetCustomAttribute(pi, typeof(NonSavablePropertyAttribute));
                if (nsp == null)
                {
                    // RegistryKey.SetValue infers the value kind from the runtime type, so strings
                    // and bools go out as strings and ints as DWORDs; a null property value is not
                    // written.
                    object v = pi.GetValue(this, null);
                    if (v != null)
                    {
                        rk.SetValue(pi.Name, v);
                    }
                }
            }
            rk.Close();

        }
    }
}
