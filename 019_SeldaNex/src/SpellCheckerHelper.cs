/*
 * Fills a shared spell-checker storage with an English ISpell dictionary and a custom dictionary,
 * both loaded from fixed file paths and using the en-us culture.
 */
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;

namespace SeldaNex
{
	public class SpellCheckerHelper
	{
		public static void AddDictionaries(SharedDictionaryStorage storage)
		{
			CultureInfo culture = new CultureInfo("en-us");
			// Dictionaries are added only to an empty storage, so calling this again on the same
			// storage adds no duplicates.
			if(storage.Dictionaries.Count == 0)
			{
				SpellCheckerISpellDictionary mainDictionary = new SpellCheckerISpellDictionary(
					@"C:\Program Files\Developer Express .NET v8.3\Demos\Data\american.xlg",
					@"C:\Program Files\Developer Express .NET v8.3\Demos\Data\english.aff",
					culture);
				mainDictionary.AlphabetPath = @"C:\Program Files\Developer Express .NET v8.3\Demos\Data\EnglishAlphabet.txt";
				storage.Dictionaries.Add(mainDictionary);
				SpellCheckerCustomDictionary personalDictionary = new SpellCheckerCustomDictionary(
					@"C:\Program Files\Developer Express .NET v8.3\Demos\Data\CustomEnglish.dic",
					culture);
				storage.Dictionaries.Add(personalDictionary);
			}
		}
	}
}
