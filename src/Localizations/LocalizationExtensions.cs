namespace Pelsara.Localizations{
    /// <summary> Helper methods for Strings </summary>
    public static class LocalizationExtensions {

    /// <summary>
    /// Localize is a way to search through a Localization and find replacement for a key
    /// if it exists. It will return that value that was bound with key. If the key is not
    /// found the struct wiill print 'NOLOC' at the front of the key so it becomes obvious
    /// it was not replaced.
    /// </summary>
    /// <param name="targetString">Key to replace</param>
    /// <returns>Replacement</returns>
    public static string Localize(this string targetString) {
        // Uses Localization.Localize defaults: table lookup, tag replacement, and a "NOLOC:"
        // prefix when the key is missing.
        return Localization.Localize(targetString);
    }

  }
}
