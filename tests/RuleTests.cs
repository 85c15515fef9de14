/*
 * Checks the JIS X 0208 level 1 and 2 classification of single characters and the reading of one
 * section of a UTF-16 conversion file into a dictionary.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace DependentCharactersChecker.Tests
{
    // 機種依存文字の判定とConvert.iniの読み込み
    public class RuleTests
    {
        [Fact]
        public void JisCheckKeepsLevel1And2AndFlagsTheRest()
        {
            // ASCII、非漢字、第一水準の最初と最後、第二水準の最初と最後
            foreach (var c in new[] { "A", "~", "あ", "ー", "─", "亜", "腕", "弌", "熙" })
            {
                // The character is the assertion message, so a failure names it.
                Assert.True(checkJisX0208.IsUntilJISKanjiLevel2(c), c);
            }
            // NEC特殊文字、IBM拡張、半角カナ、Shift_JIS外、サロゲートの片方
            foreach (var c in new[] { "①", "Ⅰ", "㈱", "㍻", "髙", "﨑", "ｱ", "ﾞ", "한", "\uD83D" })
            {
                // Includes a lone high surrogate, which must be rejected on its own.
                Assert.False(checkJisX0208.IsUntilJISKanjiLevel2(c), c);
            }
            // Half-width ｡ and ﾟ count as half-width katakana punctuation; the full-width ア does
            // not.
            Assert.True(checkJisX0208.IsHalfKatakanaPunctuation("｡"));
            Assert.True(checkJisX0208.IsHalfKatakanaPunctuation("ﾟ"));
            Assert.False(checkJisX0208.IsHalfKatakanaPunctuation("ア"));
        }

        [Fact]
        public void IniReadsOnlyItsSectionAndRejectsRepeatedKey()
        {
            var path = Path.GetTempFileName();
            // Only the two lines between [Character conversion] and [Next] count: the blank line
            // and ;② are skipped, ① in [Other] and ③ in [Next] are ignored, and ㈱=(株)=a splits at
            // its first '=' only.
            File.WriteAllText(path, "; 置換リスト\r\n[Other]\r\n①=x\r\n[Character conversion]\r\n\r\n①=(1)\r\n;②=(2)\r\n㈱=(株)=a\r\n[Next]\r\n③=y\r\n",
                Encoding.Unicode);
            var dict = IniFile.getDictOfIni(path, "Character conversion");
            Assert.Equal(2, dict.Count);
            Assert.Equal("(1)", dict["①"]);
            Assert.Equal("(株)=a", dict["㈱"]);

            File.WriteAllText(path, "[Character conversion]\r\n①=(1)\r\n①=[1]\r\n", Encoding.Unicode);
            // A key repeated within the section throws ArgumentException instead of one value
            // winning.
            Assert.Throws<ArgumentException>(() => IniFile.getDictOfIni(path, "Character conversion"));
            // Deleted only when every assertion passed.
            File.Delete(path);
        }
    }
}
