// Hnx8.ReadJEnc の代わり（ここのNuGetでは入手できないため）。
// 文字コードの判定は UTF.Unknown パッケージに任せる。
using System;
using System.IO;
using System.Text;
using UtfUnknown;

namespace Hnx8.ReadJEnc
{
    /// <summary>
    /// 判定した文字コード
    /// </summary>
    public class CharCode
    {
        private readonly Encoding encoding;

        public CharCode(Encoding encoding)
        {
            this.encoding = encoding;
        }

        // 判定できなかった場合はnull
        public Encoding GetEncoding()
        {
            return encoding;
        }
    }

    /// <summary>
    /// ファイルの文字コードを判定する
    /// </summary>
    public class FileReader : IDisposable
    {
        public FileReader(FileInfo file)
        {
        }

        /// <summary>
        /// Unlike ReadJEnc, UTF.Unknown guesses the encoding from the file path, and no decoded
        /// text is kept.
        /// </summary>
        public CharCode Read(FileInfo file)
        {
            var result = CharsetDetector.DetectFromFile(file.FullName);
            return new CharCode(result.Detected?.Encoding);
        }

        public void Dispose()
        {
        }
    }
}
