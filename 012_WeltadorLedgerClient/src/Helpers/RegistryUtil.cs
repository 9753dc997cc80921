using Microsoft.Win32;

namespace Weltador.Ledger.Client.Helpers
{
    /// <summary>
    /// The client's settings under HKCU\Software\Weltador\Ledger. Value names are kept upper case,
    /// so "NO_INTERNET" and "no_internet" name one value also where the registry is
    /// case-sensitive (Mono).
    /// </summary>
    public static class RegistryUtil
    {
        private const string KeyPath = @"Software\Weltador\Ledger";

        /// <summary>The stored text, or null when the value is not set.</summary>
        public static string Read(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key?.GetValue(name.ToUpperInvariant())?.ToString();
            }
        }

        public static void Write(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(name.ToUpperInvariant(), value ?? "");
            }
        }

        public static void Write(string name, bool value)
        {
            Write(name, value.ToString());
        }
    }
}
