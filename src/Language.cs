/*
 * Picks a Japanese or English UI label according to the current UI culture at the time of the
 * call.
 */
using System.Globalization;

namespace EPMonForVOSv201
{
    class Language
    {
        public enum Tag
        {
            Histrory,
            Outline,
            Setup,
            Manual,
            FileNotExits
        }
        /// <summary>
        /// Both arrays are indexed by the Tag value, so their entries must stay in the enum's
        /// order; Outline, value 1, gives 概要 or Outline.
        /// </summary>
        private static readonly string[] myJapanese = { "履歴", "概要", "セットアップ", "マニュアル", "ファイルが存在しません" };
        private static readonly string[] myEnglish = { "History", "Outline", "Setup", "Manual", "File does not exist" };

        public string Get_label(Tag tag)
        {
            //UIの言語が日本語なら日本語
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja")
            {
                return (myJapanese[(int)tag]);
            }
            return (myEnglish[(int)tag]);
        }
    }
}
