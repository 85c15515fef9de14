/*
 * Exercises the application through its window, its command line and its conversion-table editor.
 * The save test changes option controls on MainForm and checks the values persisted in
 * Settings.Default. RunCheck runs the built executable under mono with a temporary HOME and
 * returns what it prints to standard output as the sheet. The command-line test runs RunCheck
 * three times in one HOME, so the settings and Convert.ini written by earlier runs are edited and
 * reused by the last one. The editor test saves edited pairs and reads them back with
 * IniFile.getDictOfIni.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DependentCharactersChecker.Properties;
using Xunit;

namespace DependentCharactersChecker.Tests
{
    // 画面とコマンドラインからの各機能（Xvfb等の画面が必要）
    public class JobTests
    {
        /// <summary>
        /// Searches child controls recursively and takes the first match; a missing name throws
        /// IndexOutOfRangeException here, not a null result.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SaveButtonStoresOptions()
        {
            // Reset first so that values saved by an earlier run cannot decide the assertions; the
            // final Reset leaves defaults for the other tests.
            Settings.Default.Reset();
            using (var form = new MainForm())
            {
                // Show raises Load, and DoEvents pumps the queued messages, so load-time code has
                // run before the options are changed.
                form.Show();
                Application.DoEvents();
                Find<RadioButton>(form, "TabRadioButton").Checked = true;
                Find<CheckBox>(form, "HeaderCheckBox").Checked = true;
                Find<CheckBox>(form, "StringReadCheckBox").Checked = false;
                Find<CheckBox>(form, "QuestionCheckBox").Checked = true;
                Find<CheckBox>(form, "ReplaceCheckBox").Checked = false;
                Find<CheckBox>(form, "HideCheckBox").Checked = false;
                Find<CheckBox>(form, "AutoExitCheckBox").Checked = true;
                Find<Button>(form, "SaveButton").PerformClick();
                Assert.Equal("設定を保存しました。", Find<Label>(form, "MessageLabel").Text);
            }
            // Reload re-reads the stored values, so the assertion checks what was written rather
            // than what is in memory.
            Settings.Default.Reload();
            // Order matches the properties below: checking TabRadioButton is expected to store
            // CommaDelimiter as false.
            Assert.Equal(new[] { false, true, false, true, false, false, true }, new[] {
                Settings.Default.CommaDelimiter, Settings.Default.HeaderOption, Settings.Default.StringReadOption,
                Settings.Default.QuestionOption, Settings.Default.ReplaceOption, Settings.Default.HideOption,
                Settings.Default.AutoExitOption });
            Settings.Default.Reset();
        }

        // 引数のファイルを確認し、Excelの代わりが出力したシートを返す（設定とConvert.iniはhomeに残る）
        private static string RunCheck(string home, string fileName, string text, Encoding encoding)
        {
            var csv = Path.Combine(home, fileName);
            File.WriteAllText(csv, text, encoding);
            // Both the executable path and the CSV path are quoted so that spaces in them survive
            // as single arguments.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "DependentCharactersChecker.exe") + "\" \"" + csv + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            // 既定のConvert.iniと設定で動かす
            start.EnvironmentVariables["HOME"] = home;
            // With these unset, the child keeps its configuration and data under the given home,
            // where the later test finds user.config and Convert.ini.
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (var process = Process.Start(start))
            {
                // Reading starts before the wait so that a full output pipe cannot block the child
                // until the timeout.
                var output = process.StandardOutput.ReadToEndAsync();
                // Waits at most 60000 ms; on timeout the child is killed and the test fails with
                // TimeoutException.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("終了しませんでした");
                }
                Assert.Equal(0, process.ExitCode);
                return output.Result;
            }
        }

        [Fact]
        public void CommandLineCheckReplacesColoursAndHides()
        {
            // A fresh random folder per run, so no earlier settings or Convert.ini are picked up.
            var home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(home);
            var sheet = RunCheck(home, "sample.csv", "名前,備考\r\n山田①,ｶﾞｷﾞ\r\n田中？,普通\r\n", Encoding.GetEncoding("Shift_JIS"));
            // In "山田(1)" the replacement "(1)" starts at the third character and is three
            // characters long, matching the first two numbers of 文字色(3,3,5).
            Assert.Contains("行2 表示: A2=\"山田(1)\" 背景#FFF2CC 文字色(3,3,5) | B2=\"ガギ\" 背景#FFF2CC 文字色(1,1,5)(2,1,5)", sheet);
            // The full-width ？ is not flagged under the default options, so row 3 is reported
            // hidden.
            Assert.Contains("行3 非表示: A3=\"田中？\"", sheet);

            // UTF-8 without a BOM, so the file's encoding has to be detected from its content.
            sheet = RunCheck(home, "utf8.csv", "名前,備考\r\n髙橋,x\r\n", new UTF8Encoding(false));
            Assert.Contains("行2 表示: A2=\"高橋\" 背景#FFF2CC 文字色(1,1,5)", sheet);

            // 「?」も機種依存文字とし、Convert.iniに従って置換する
            var config = Directory.GetFiles(home, "user.config", SearchOption.AllDirectories)[0];
            // Rewrites the QuestionOption entry's value element to True, keeping everything up to
            // and including the opening value tag.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config),
                "(\"QuestionOption\"[^>]*>\\s*<value>)[^<]*", "$1True"));
            File.AppendAllText(Directory.GetFiles(home, "Convert.ini", SearchOption.AllDirectories)[0], "?=？\r\n", Encoding.Unicode);
            // Now the ASCII ? is flagged and replaced by the appended pair, giving "田中？" with the
            // marked character at position 3, length 1.
            sheet = RunCheck(home, "question.csv", "名前,備考\r\n田中?,x\r\n", Encoding.GetEncoding("Shift_JIS"));
            Assert.Contains("行2 表示: A2=\"田中？\" 背景#FFF2CC 文字色(3,1,5)", sheet);
            // Reached only when every assertion passed; a failing run leaves the folder in the
            // temp directory.
            Directory.Delete(home, true);
        }

        [Fact]
        public void EditedPairsAreSavedToIni()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "[Character conversion]\r\n①=(1)\r\n②=(2)\r\n", Encoding.Unicode);
            using (var editor = new editCovertIni())
            {
                editor.IniFilePath = path;
                editor.IniSection = "Character conversion";
                editor.Show();
                Application.DoEvents();
                var grid = Find<DataGridView>(editor, "IniDataGridView");
                // Changes ①'s value, removes the ② row, and adds ㈱ twice; the expected dictionary
                // keeps only the first ㈱ pair, so the repeated key is not written (getDictOfIni
                // would throw on it).
                grid.Rows[0].Cells[1].Value = "[1]";
                grid.Rows.RemoveAt(1);
                grid.Rows.Add("㈱", "(株)");
                grid.Rows.Add("㈱", "(有)");
                Find<Button>(editor, "SaveButton").PerformClick();
            }
            // FF FE is the UTF-16 little-endian byte-order mark, the same encoding as the file
            // written above.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(path).Take(2));
            Assert.Equal(new Dictionary<string, string> { { "①", "[1]" }, { "㈱", "(株)" } },
                IniFile.getDictOfIni(path, "Character conversion"));
            File.Delete(path);
        }
    }
}
