/*
 * Collects the key=value lines of one named section of an INI-style file into a dictionary. Blank
 * and ';' lines are skipped, and each [name] header switches collection on or off, so a section
 * that appears twice is read as one.
 */
using System.Collections.Generic;
using System.IO;

namespace DependentCharactersChecker
{
    public static class IniFile
    {
        // 指定したセクションの「キー=値」を辞書にする（文字コードはBOMで判定）
        // キーが重複している場合はArgumentExceptionとなる
        public static Dictionary<string, string> getDictOfIni(string path, string section)
        {
            var dict = new Dictionary<string, string>();
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                if (trimmed == "" || trimmed.StartsWith(";"))
                {
                    continue;
                }
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    inSection = trimmed.Substring(1, trimmed.Length - 2) == section;
                    continue;
                }
                // The split uses the untrimmed line, so spaces at the line ends and around '='
                // stay in key and value; an '=' at position 0 yields no entry.
                int pos = line.IndexOf('=');
                if (inSection && pos > 0)
                {
                    dict.Add(line.Substring(0, pos), line.Substring(pos + 1));
                }
            }
            return dict;
        }
    }
}
