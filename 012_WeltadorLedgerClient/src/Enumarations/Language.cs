namespace Weltador.Ledger.Client.Enumarations
{
    /// <summary>
    /// Language Definitions.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// English
        /// </summary>
        en,

        /// <summary>
        /// Turkish
        /// </summary>
        tr
    }
}
