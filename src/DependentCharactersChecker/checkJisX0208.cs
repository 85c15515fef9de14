/*
 * Classifies text through a strict Shift_JIS encoder. Anything it cannot map throws and gives
 * false; otherwise the first byte decides, a lone byte by ASCII range and a pair by its lead byte.
 */
using System.Text;

namespace DependentCharactersChecker
{
    // JIS X 0208（第一・第二水準）の範囲かを判定する
    public static class checkJisX0208
    {
        private static readonly Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS",
            EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);

        // ASCIIとJIS X 0208の文字（非漢字1～8区、第一・第二水準漢字）ならtrue
        // NEC特殊文字（13区）、NEC選定IBM拡張・IBM拡張、半角カナ、Shift_JISで表せない文字はfalse
        public static bool IsUntilJISKanjiLevel2(string str)
        {
            byte[] bytes;
            try
            {
                bytes = sjisEnc.GetBytes(str);
            }
            catch (EncoderFallbackException)
            {
                return false;
            }
            if (bytes.Length == 1)
            {
                // 0xA1～0xDFは半角カナ
                return bytes[0] < 0x80;
            }
            byte lead = bytes[0];
            // Each lead byte spans two JIS rows, so 0x81–0x84 is rows 1–8, and 0x88–0x9F with
            // 0xE0–0xEA is rows 15–84; 0x85–0x87, which holds row 13, and 0xEB upward give false.
            return (lead >= 0x81 && lead <= 0x84)
                || (lead >= 0x88 && lead <= 0x9F)
                || (lead >= 0xE0 && lead <= 0xEA);
        }

        // 半角カナ（句読点・濁点・半濁点を含む U+FF61～U+FF9F）ならtrue
        public static bool IsHalfKatakanaPunctuation(string str)
        {
            return str.Length == 1 && str[0] >= '\uFF61' && str[0] <= '\uFF9F';
        }
    }
}
