/*
 * Determines the dashboard's language once by calling the native AsvGetLanguage function in
 * Asvctl.dll, and translates it into a .NET culture name such as "de" or "zh-CHS". The static
 * constructor fills both properties before any member is first used, and nothing changes them
 * afterwards.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Common.Utilities
{
	public static class DashboardCulture
	{
		private static Dictionary<ASLanguage, string> _asLanguages;

		public static ASLanguage AsLanguage { get; private set; }

		public static string ASLanguageName { get; private set; }

		[DllImport("Asvctl.dll")]
		public static extern uint AsvGetLanguage();

		/// <summary>
		/// Runs once per AppDomain. If Asvctl.dll cannot be loaded, the failure surfaces as a
		/// TypeInitializationException on every access to the class.
		/// </summary>
		static DashboardCulture()
		{
			_asLanguages = new Dictionary<ASLanguage, string>()
			{
			{ ASLanguage.English, "en" },
			{ ASLanguage.French, "fr" } ,
			{ ASLanguage.German, "de" },
			{ ASLanguage.Spanish, "es" },
			{ ASLanguage.Italian, "it" },
			{ ASLanguage.Japanese, "ja" },
			{ ASLanguage.Chinese , "zh-CHS" },
			{ ASLanguage.Korean , "ko" },
			{ ASLanguage.TChinese , "zh-CHT" },
			{ ASLanguage.Portuguese , "pt" },
			{ ASLanguage.Czech , "cs" },
			{ ASLanguage.Danish , "da" },
			{ ASLanguage.Dutch , "nl" },
			{ ASLanguage.Finnish , "fi" },
			{ ASLanguage.Greek , "el" },
			{ ASLanguage.Hungarian , "hu" },
			{ ASLanguage.Norwegian , "no" },
			{ ASLanguage.Polish , "pl" },
			{ ASLanguage.Russian , "ru" },
			{ ASLanguage.Swedish , "sv" },
			{ ASLanguage.Turkish , "tr" }
			};

			uint code = DashboardCulture.AsvGetLanguage();
			// The cast accepts any value, so AsLanguage may hold a number that no ASLanguage
			// member names.
			AsLanguage = (ASLanguage)code;
			// Codes missing from the table leave ASLanguageName null, so callers must handle null
			// rather than an empty culture name.
			if (_asLanguages.ContainsKey(AsLanguage))
			{
				ASLanguageName = _asLanguages[AsLanguage];
			}
			else
				ASLanguageName = null;
		}
	}
}
