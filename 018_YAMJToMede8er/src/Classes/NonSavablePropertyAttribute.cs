using System;

namespace YAMJ_To_Mede8er.Classes
{
    /// <summary>
    /// Marks a settings property that SettingsBase neither reads from nor writes to the registry.
    /// </summary>
    public class NonSavablePropertyAttribute : Attribute
    {
    }
}
