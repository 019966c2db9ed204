/*
 * Chooses the UI language allowed under the program licence. Evaluation builds accept any
 * language. A few listed language codes are allowed only with their matching product key and
 * otherwise fall back to "en".
 */
namespace Dratara.TimeAndAttendance
{
    using System.Collections.Generic;
    using System.Data.OleDb;

    public class LangProdKeyAssoc
    {
        public string LangStr { get; set; }
        public int ProdKey { get; set; }
    }

    public class LanguageValidator
    {
        private static List<LangProdKeyAssoc> _restrictedLanguages = new List<LangProdKeyAssoc>()
        {
            new LangProdKeyAssoc{ LangStr = "lt", ProdKey = 5 },
            new LangProdKeyAssoc{ LangStr = "lt-LT", ProdKey = 5 },
            new LangProdKeyAssoc{ LangStr = "eu", ProdKey = 6 },
            new LangProdKeyAssoc{ LangStr = "eu-EU", ProdKey = 6 }
        };

        private static string _defLang = "en";

        /// <summary>
        /// The lookup is an exact, case-sensitive match on the whole string, so "LT" is not
        /// restricted. For example, "lt" with prodKey 6 returns "en", and with prodKey 5 returns
        /// "lt".
        /// </summary>
        public static string ValidateLanguage(string inpLangString, int prodKey)
        {
            if (Program.ProgramLicense.IsEvaluationVersion)
                return inpLangString;

            var language = _restrictedLanguages.Find(lpk => lpk.LangStr == inpLangString);
            if (language == null)
            {
                // no restricted language association found, return the input language
                return inpLangString;    
            }
            else
            {
                if (language.ProdKey == prodKey)
                {
                    // matched prod keys, return inpLangString
                    return inpLangString;
                }
                else
                {
                    return _defLang; // default language - EN 
                }
            }
        }
    }
}
