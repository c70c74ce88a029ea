// Stand-in for the DevExpress spell checker (DevExpress.XtraSpellChecker): the shared storage of
// dictionaries and the two dictionary kinds the program registers (ISpell and custom word list).
// Written from the callers in 015_NordeNia (cStartData.AddDictionary) and 019_SeldaNex.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraSpellChecker
{
    public abstract class SpellCheckerDictionaryBase
    {
        protected SpellCheckerDictionaryBase(string dictionaryPath, CultureInfo culture)
        {
            DictionaryPath = dictionaryPath;
            Culture = culture;
        }

        public string DictionaryPath { get; set; }
        public CultureInfo Culture { get; set; }
    }

    public class SpellCheckerISpellDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerISpellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture)
            : base(dictionaryPath, culture)
        {
            GrammarPath = grammarPath;
        }

        public string GrammarPath { get; set; }
        public string AlphabetPath { get; set; }
    }

    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerCustomDictionary(string dictionaryPath, CultureInfo culture)
            : base(dictionaryPath, culture)
        {
        }
    }

    /// <summary>
    /// Dictionaries registered once and shared by every spell checker of the program.
    /// </summary>
    public class SharedDictionaryStorage : Component
    {
        readonly List<SpellCheckerDictionaryBase> dictionaries = new List<SpellCheckerDictionaryBase>();

        public List<SpellCheckerDictionaryBase> Dictionaries
        {
            get { return dictionaries; }
        }
    }
}

namespace DevExpress.XtraSpellChecker.Parser
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
