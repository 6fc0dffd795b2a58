/*
 * Maps the current UI culture to one of a fixed set of culture names used to pick localized
 * resources, falling back to "en-US" for empty, unlisted or failing input. It also reports whether
 * that mapped language is Arabic or Hebrew.
 */
using System;

namespace SystemInfoFxControls
{
    internal class clsSIData
    {
        /// <summary>
        /// Because getAslLanguage only returns "ar-SA" or "he-IL" for these prefixes, this is true
        /// for those two cultures alone.
        /// </summary>
        internal bool isBidirectionalLanguage()
        {
            try
            {
                string languageCode = getAslLanguage();
                if (languageCode.StartsWith("ar") || languageCode.StartsWith("he"))
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }
        internal string getAslLanguage()
        {
            try
            {
                System.Globalization.CultureInfo currCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
                // Lowercasing makes the exact comparisons below case-free; "pt-BR" becomes
                // "pt-br".
                string slanguage = currCultureInfo.Name.ToLower();
                // The invariant culture has an empty Name, which skips the switch and falls to
                // "en-US".
                if (slanguage != "")
                {
                    // Only the two-letter prefix chooses the case, so region is ignored except for
                    // Portuguese and Chinese.
                    switch (slanguage.Substring(0, 2))
                    {
                        case "ar":
                            return "ar-SA";
                        case "pt":
                            // Only the exact name "pt-br" maps to Brazil; "pt" or "pt-pt" both
                            // give "pt-PT".
                            if (slanguage == "pt-br")
                                return "pt-BR";
                            else
                                return "pt-PT";
                        case "cs":
                            return "cs-CZ";
                        case "da":
                            return "da-DK";
                        case "nl":
                            return "nl-NL";
                        case "en":
                            return "en-US";
                        case "fi":
                            return "fi-FI";
                        case "fr":
                            return "fr-FR";
                        case "de":
                            return "de-DE";
                        case "el":
                            return "el-GR";
                        case "he":
                            return "he-IL";
                        case "hu":
                            return "hu-HU";
                        case "it":
                            return "it-IT";
                        case "ja":
                            return "ja-JP";
                        case "ko":
                            return "ko-KR";
                        // Norwegian Bokmål, generic Norwegian and Nynorsk all share the "nb-NO"
                        // resources.
                        case "nb":
                            return "nb-NO";
                        case "no":
                            return "nb-NO";
                        case "nn":
                            return "nb-NO";
                        case "pl":
                            return "pl-PL";
                        case "ru":
                            return "ru-RU";
                        case "zh":
                            // "zh-tw" and "zh-hk" map to "zh-TW"; any other Chinese name, such as
                            // "zh-sg", maps to "zh-CN".
                            if (slanguage == "zh-tw")
                                return "zh-TW";
                            else
                            {
                                if (slanguage == "zh-hk")
                                    return "zh-TW";
                                else
                                    return "zh-CN";
                            }
                        case "es":
                            return "es-ES";
                        case "sv":
                            return "sv-SE";
                        case "tr":
                            return "tr-TR";
                        // Unlisted languages, for example "uk-ua", use English resources.
                        default:
                            return "en-US";
                    }



                }
                return "en-US";
            }
            catch
            {
                return "en-US";
            }
        }

    }
}
