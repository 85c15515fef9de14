// Microsoft.International.Converters（Japanese Kana Conversion Library）の代わり（ここのNuGetでは入手できないため）。
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.International.Converters
{
    public static class KanaConverter
    {
        // 半角カタカナ（句読点・濁点・半濁点を含む）を全角にする。濁点・半濁点は前のカナと結合する
        public static string HalfwidthKatakanaToKatakana(string str)
        {
            return Regex.Replace(str, "[\uFF61-\uFF9F]+", m => m.Value.Normalize(NormalizationForm.FormKC)
                .Replace('\u3099', '\u309B').Replace('\u309A', '\u309C'));
        }
    }
}
