/*
 * Names a method that SettingsBase calls to turn a property's raw registry value into the property
 * value.
 */
using System;

namespace YAMJ_To_Mede8er.Classes
{
    public class SavablePropertyBuilderAttribute : Attribute
    {
        public readonly string MethodName;

        public SavablePropertyBuilderAttribute(string MethodName)
        {
            this.MethodName = MethodName;
        }
    }
}
