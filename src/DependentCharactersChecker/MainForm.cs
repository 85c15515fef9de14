/*
 * Checks a comma- or tab-separated text file for characters that
 * checkJisX0208.IsUntilJISKanjiLevel2 rejects. It can replace those characters from a Convert.ini
 * mapping and convert half-width katakana, then opens the file in Excel with flagged or changed
 * characters coloured and, optionally, rows without them hidden. SubmitButton_Click drives each
 * run: it reads the options, takes the path from a dialog, a drop or the command line through the
 * static fileFullPath, and parses the file with CsvHelper. It then builds an edited copy plus a
 * list of cell positions, writes that copy over the sheet Excel opened and formats it.
 * changeButton locks the form during a run, and MainForm_Load must run first because it captures
 * the dispatcher the handler awaits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Diagnostics;
using Hnx8.ReadJEnc;
using System.Text;
using System.Runtime.InteropServices;
using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;
using DependentCharactersChecker.Properties;
using Microsoft.International.Converters;
using Excel = Microsoft.Office.Interop.Excel;

namespace DependentCharactersChecker
{
    /// <summary>
    /// Serves both as the interactive window and as an unattended runner: given a path on the
    /// command line it hides itself, processes that one file and exits.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Path of the file to process, shared by every handler; an empty string makes
        /// SubmitButton_Click ask with an OpenFileDialog. Drag-drop and command-line start set it
        /// before calling PerformClick, and it is reset to empty after a run, on every error path
        /// and by changeButton(true).
        /// </summary>
        public static string fileFullPath = "";
        /// <summary>
        /// Original button background colours, captured in the constructor so changeButton and
        /// Button_MouseLeave can restore them after the buttons turn grey or gold.
        /// </summary>
        public Color SubmitButtonColor;
        public Color ExitButtonColor;
        public Color EditConvertButtonColor;
        public Color SaveButtonColor;
        private Button SubmitButton;
        private Button ExitButton;
        private Button SaveButton;
        private GroupBox DelimiterGroupBox;
        private RadioButton TabRadioButton;
        private RadioButton CommaRadioButton;
        private GroupBox OptionGroupBox;
        private CheckBox AutoExitCheckBox;
        private CheckBox HideCheckBox;
        private CheckBox QuestionCheckBox;
        private CheckBox ReplaceCheckBox;
        private Panel MessagePanel;
        private Label MessageLabel;
        private ToolTip toolTip;
        private NotifyIcon notifyIcon;
        private GroupBox InputFileGroupBox;
        private CheckBox HeaderCheckBox;
        private Button EditConvertButton;
        private Label adminExecLabel;
        private CheckBox StringReadCheckBox;
        /// <summary>
        /// Set in MainForm_Load when a file path is passed on the command line; it hides the form,
        /// shows the balloon tip and makes error paths exit the application instead of returning to
        /// the form.
        /// </summary>
        public bool commandExecution = false;
        public string conversionFile = "";
        /// <summary>
        /// Application.UserAppDataPath is per user and per product version, which is why
        /// setRelatedFile looks in sibling version folders for an earlier copy of this file.
        /// </summary>
        public string iniFullPath = Path.Combine(Application.UserAppDataPath, "Convert.ini");
        /// <summary>
        /// Section of Convert.ini whose key/value pairs map one character to its replacement text;
        /// the edit dialog is given the same section.
        /// </summary>
        public string iniSection = "Character conversion";
        /// <summary>
        /// Encoding detected for the file being processed; when detection yields null, Shift_JIS is
        /// used.
        /// </summary>
        public Encoding enc = null;
        /// <summary>
        /// UI-thread dispatcher captured in MainForm_Load; SubmitButton_Click awaits it, so it is
        /// null until the form has loaded.
        /// </summary>
        Dispatcher dispatcher = null;
        /// <summary>
        /// Single About window reused by openAboutForm until it is disposed.
        /// </summary>
        About _aboutForm = null;
        private IContainer components = null;
        /// <summary>
        /// One pending format change for the sheet: 1-based row and column, the 1-based start and
        /// length of the characters to recolour (Excel's Characters indexing), the font ColorIndex
        /// to apply and the cell background colour. Entries are collected during the scan and
        /// applied after the edited data is written.
        /// </summary>
        private struct colorCellPos
        {
            public int rowNo, columnNo, wordPosi, wordLength, wordColorIndex;
            public Color interiorColor;
            public colorCellPos(int _rowNo, int _columnNo, int _wordPosi, int _wordLength, int _wordColorIndex, Color _interiorColor)
            {
                this.rowNo = _rowNo;
                this.columnNo = _columnNo;
                this.wordPosi = _wordPosi;
                this.wordLength = _wordLength;
                this.wordColorIndex = _wordColorIndex;
                this.interiorColor = _interiorColor;
            }
        };

        /// <summary>
        /// Restores saved options into the controls, records the designer button colours, fixes the
        /// window size, builds the tray menu and makes sure Convert.ini exists.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // MonoのNotifyIcon(IContainer)はコンテナに登録しないため、破棄されるよう登録する
            this.components.Add(this.notifyIcon);

            //ユーザー設定ファイルから保存した値を復元する
            if (Settings.Default.CommaDelimiter == true)
            {
                this.CommaRadioButton.Checked = true;
                this.TabRadioButton.Checked = false;
            }
            else
            {
                this.CommaRadioButton.Checked = false;
                this.TabRadioButton.Checked = true;
            }
            this.HeaderCheckBox.Checked = Settings.Default.HeaderOption;
            this.StringReadCheckBox.Checked = Settings.Default.StringReadOption;
            this.QuestionCheckBox.Checked = Settings.Default.QuestionOption;
            this.ReplaceCheckBox.Checked = Settings.Default.ReplaceOption;
            this.HideCheckBox.Checked = Settings.Default.HideOption;
            this.AutoExitCheckBox.Checked = Settings.Default.AutoExitOption;
            // Captured after InitializeComponent, so the designer colours are the ones later
            // restored.
            this.SubmitButtonColor = this.SubmitButton.BackColor;
            this.ExitButtonColor = this.ExitButton.BackColor;
            this.EditConvertButtonColor = this.EditConvertButton.BackColor;
            this.SaveButtonColor = this.SaveButton.BackColor;

            //ウィンドウサイズ変更禁止
            this.MaximumSize = this.Size;
            this.MinimumSize = this.MaximumSize;

            About frm = new About();
            frm.ShowInTaskbar = false;

            //コンテキストメニューにメニューアイテムを設定
            this.notifyIcon.ContextMenu = new ContextMenu(new MenuItem[] {
                                                    //終了メニュー項目にイベントハンドラを追加
                                                    new MenuItem("終了", new EventHandler((s, e) => { Application.Exit(); })),
                                                    new MenuItem("About", new EventHandler((s,e)=> { openAboutForm(); }))
                                                  });

            // 存在しなければ作成
            if (!setRelatedFile(iniFullPath))
            {
                // setRelatedFile returns false both when no earlier copy was found and when it
                // failed; the embedded Convert resource is written only if the file is still
                // absent, encoded as UTF-16 ("Unicode").
                if (!File.Exists(iniFullPath))
                {
                    File.WriteAllText(iniFullPath, Resources.Convert,
                        Encoding.GetEncoding("Unicode"));
                }
            }
        }

        /// <summary>
        /// Runs one full check in order: collect options, confirm Excel is registered, choose the
        /// file, read and validate it, load the replacement list, scan every cell to build edited
        /// rows and colour positions, write into Excel, colour and hide rows, then report. Each
        /// failure shows a message and either unlocks the form and returns, or exits the
        /// application when started from the command line.
        /// </summary>
        private async void SubmitButton_Click(object sender, EventArgs e)
        {
            // Saved settings act as defaults; the dispatcher block below overwrites them with the
            // live control states.
            bool CommaRadioButtonChecked = Settings.Default.CommaDelimiter;
            bool TabRadioButtonChecked = !Settings.Default.CommaDelimiter;
            bool HeaderCheckBoxChecked = Settings.Default.HeaderOption;
            bool StringReadCheckBoxChecked = Settings.Default.StringReadOption;
            bool QuestionCheckBoxChecked = Settings.Default.QuestionOption;
            bool ReplaceCheckBoxChecked = Settings.Default.ReplaceOption;
            bool HideCheckBoxChecked = Settings.Default.HideOption;
            bool AutoExitCheckBoxChecked = Settings.Default.AutoExitOption;
            bool HalfKanaConvertChecked = Settings.Default.HalfKanaConvertOption;

            // 画面の選択状態を取得する
            await dispatcher.BeginInvoke((Action)(() =>
            {
                CommaRadioButtonChecked = CommaRadioButton.Checked;
                TabRadioButtonChecked = TabRadioButton.Checked;
                HeaderCheckBoxChecked = HeaderCheckBox.Checked;
                StringReadCheckBoxChecked = StringReadCheckBox.Checked;
                QuestionCheckBoxChecked = QuestionCheckBox.Checked;
                ReplaceCheckBoxChecked = ReplaceCheckBox.Checked;

                // 置換リストが無い場合は置換しない
                if (!File.Exists(iniFullPath))
                {
                    ReplaceCheckBoxChecked = false;
                }
                
                HideCheckBoxChecked = HideCheckBox.Checked;
                AutoExitCheckBoxChecked = AutoExitCheckBox.Checked;
                // The half-width kana option has no control on this form, so its value always
                // comes from saved settings.
                HalfKanaConvertChecked = Settings.Default.HalfKanaConvertOption;
            }));

            Type excelObjType = null;
            try
            {
                // GetTypeFromProgID returns null when Excel is not registered as a COM server,
                // which leads to the error message below.
                excelObjType = Type.GetTypeFromProgID("Excel.Application");
            }
            catch (NotImplementedException)
            {
                // ProgIDを引けない環境(Mono)では、参照しているExcelの型をインストール済みとみなす
                excelObjType = typeof(Excel.Application);
            }
            if (excelObjType == null)
            {
                MessageBox.Show("Excelがインストールされていません。\r\n処理を終了します。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

            // A path already set by drag-drop or the command line skips the dialog.
            if (MainForm.fileFullPath == "")
            {
                var ofd = new OpenFileDialog();
                ofd.FileName = "";
                if (Settings.Default.FilePath != "" && Directory.Exists(Settings.Default.FilePath))
                {
                    ofd.InitialDirectory = Settings.Default.FilePath;
                }
                else
                {
                    ofd.InitialDirectory = @"C:\";
                }
                ofd.Filter = "全ての対応ファイル|*.csv;*.tsv;*.txt|CSVファイル(*.csv)|*.csv|" +
                    "タブ区切りのテキストファイル(*.tsv;*.txt)|*.tsv;*.txt|テキストファイル(*.txt)|*.txt";
                // FilterIndex is 1-based: 2 selects the CSV entry and 3 the tab-separated entry,
                // matching the chosen delimiter.
                if (CommaRadioButtonChecked == true)
                {
                    ofd.FilterIndex = 2;
                }
                else
                {
                    ofd.FilterIndex = 3;
                }
                ofd.Title = "開くファイルを選択してください";
                // ダイアログを表示し、戻り値が [OK] の場合は、選択したファイルを処理対象とする
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    MainForm.fileFullPath = ofd.FileName;
                }
                else
                {
                    return;
                }
                ofd = null;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            var sourceFileDir = Path.GetDirectoryName(MainForm.fileFullPath);
            var sourceFileName = Path.GetFileName(MainForm.fileFullPath);

            // フォルダパスを保存
            Settings.Default.FilePath = sourceFileDir;
            Settings.Default.Save();

            // 開始の通知
            await dispatcher.BeginInvoke((Action)(() =>
            {
                this.MessageLabel.Text = "実行中...";
                // Disables every button and option while the run works on the shared state, then
                // repaints at once.
                changeButton(false);
                this.Refresh();

                // 外部から起動した場合は、通知領域に実行中であることを表示する。
                if (this.commandExecution == true)
                {
                    notifyIcon.Visible = true;
                    // 5000 is the balloon display time in milliseconds.
                    notifyIcon.ShowBalloonTip(5000);
                }
            }));

            List<List<String>> data = new List<List<String>>();
            List<List<String>> editData = new List<List<String>>();
            List<String> editWordLists = new List<String>();
            string convFileSepa = "";
            // Workbooks.OpenのFormat（1:タブ区切り、2:カンマ区切り）
            int convFileType = 0;

            if (TabRadioButtonChecked == true)
            {
                convFileSepa = "\t";
                convFileType = 1;
            }
            else
            {
                convFileSepa = ",";
                convFileType = 2;
            }

            try
            {
                // Emptiness pre-check: the text is read as Shift_JIS and stripped of newlines,
                // commas and tabs; if nothing remains, the file holds no data, e.g. a file
                // containing only ",,\t" and line breaks counts as empty.
                using (var fs1 = new StreamReader(MainForm.fileFullPath,
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    var text = fs1.ReadToEnd().Replace(System.Environment.NewLine, "").
                        Replace(",", "").Replace("\t", "");
                    if (String.IsNullOrEmpty(text) || text == "")
                    {
                        MessageBox.Show("選択されたファイルは空です。\r\n処理を終了します。", "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (this.commandExecution == true)
                        {
                            Application.Exit();
                        }
                        else
                        {
                            changeButton(true);
                            this.Refresh();
                            return;
                        }
                    }
                }

                // ファイル読み込み処理
                // エンコードを取得
                enc = getFileEncode(MainForm.fileFullPath);

                // Detection can give no encoding; Shift_JIS is then assumed for parsing.
                if (enc == null)
                {
                    enc = Encoding.GetEncoding("Shift_JIS");
                }
                // The null callbacks stop CsvHelper from throwing on bad data, missing fields or
                // header checks, and IgnoreBlankLines = false keeps blank lines as records; the
                // false argument leaves fs2 to its own using block.
                using (var fs2 = new StreamReader(MainForm.fileFullPath, enc))
                using (var csv = new CsvReader(fs2, new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = convFileSepa,
                    BadDataFound = null,
                    MissingFieldFound = null,
                    HeaderValidated = null,
                    IgnoreBlankLines = false,
                }, false))
                {
                    while (csv.Read())
                    {
                        // A null record ends reading. A blank line arrives as zero fields or one
                        // empty field and is stored as an empty row, so later rows keep their
                        // index.
                        if (csv.Parser.Record == null)
                        {
                            break;
                        }
                        else if (csv.Parser.Record.Length == 0
                            || (csv.Parser.Record.Length == 1 && csv.Parser.Record[0] == ""))
                        {
                            data.Add(new List<string>());
                            continue;
                        }
                        else
                        {
                            var dataList2 = new List<String>();
                            for (int i = 0; i < csv.Parser.Record.Length; i++)
                            {
                                string record;
                                // Index i is 0-based, so i reaching 16384 means a 16385th column,
                                // one past Excel's column limit, and the run stops after the
                                // message.
                                if (csv.TryGetField(i, out record))
                                {
                                    dataList2.Add(record);
                                    // Excelの最大列数は16384
                                    if (i >= 16384)
                                    {
                                        MessageBox.Show("列数がExcelで扱える範囲を超えています。\r\n" +
                                            "処理を終了します。", "エラー",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (this.commandExecution == true)
                                        {
                                            // Environment.Exit ends the process at once in
                                            // command-line mode; otherwise the form is unlocked
                                            // and the handler returns.
                                            Environment.Exit(0);
                                        }
                                        changeButton(true);
                                        return;
                                    }
                                }
                            }
                            // Blank rows were added to data as well, so they count toward the row
                            // limit checked next.
                            data.Add(dataList2);
                            // Excelの最大行数は1048576
                            if (data.Count >= 1048576)
                            {
                                MessageBox.Show("行数がExcelで扱える範囲を超えています。\r\n" +
                                    "処理を終了します。", "エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                if (this.commandExecution == true)
                                {
                                    Environment.Exit(0);
                                }
                                changeButton(true);
                                return;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException)
            {
                // An IOException is reported as the file being in use; fileFullPath is cleared so
                // the next click asks for a file again.
                MessageBox.Show("選択したファイルが使用中です。\r\n" +
                    "処理を終了します。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.fileFullPath = "";
                changeButton(true);
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }
            catch (Microsoft.VisualBasic.FileIO.MalformedLineException mlex)
            {
                string message = "指定された区切り文字がファイルと一致しません。\r\n" +
                    "エラー検知した行番号：" + mlex.LineNumber.ToString() + "行目";
                MessageBox.Show(message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.fileFullPath = "";
                changeButton(true);
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイル読み込みでエラーが発生しました。\r\n\r\n" + ex,
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.fileFullPath = "";
                changeButton(true);
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }

            // 置換リストを取得する


            bool IsReplaceCharacterEnabled = false;
            // Stays empty if Convert.ini is missing or fails to load. Replacement is enabled only
            // when the option is on and the section has at least one entry.
            Dictionary<string, string> _dict = new Dictionary<string, string>();
            try
            {
                if (File.Exists(iniFullPath))
                {
                    // Any ArgumentException while reading the ini is reported as a permission or
                    // content problem, any other exception as a general ini problem.
                    _dict = IniFile.getDictOfIni(iniFullPath, iniSection);
                    if (ReplaceCheckBoxChecked == true && _dict.Count >= 1)
                    {
                        IsReplaceCharacterEnabled = true;
                    }
                }
                else
                {
                    MessageBox.Show("Convert.iniが見つかりません。髙濵君を再起動してください。\r\n" +
                        "処理を終了します。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MainForm.fileFullPath = "";
                    changeButton(true);
                    if (this.commandExecution == true)
                    {
                        Application.Exit();
                    }
                    else
                    {
                        return;
                    }
                }

            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("Convert.iniのアクセス権が不正か、不正な内容です。\r\n\r\n" + ex,
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.fileFullPath = "";
                changeButton(true);
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Convert.iniに問題があります。\r\n\r\n" + ex,
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.fileFullPath = "";
                changeButton(true);
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }

            // Scan state: rowCount and columnCount are 1-based Excel coordinates advanced per cell
            // and per row, the totals feed the result form, halfKanaPosi collects per-cell kana
            // positions, and colorChangeCell gathers every format change for Excel.
            int rowCount = 1;
            int columnCount = 1;
            int totalDependCount = 0;
            int totalConvertCount = 0;
            int totalDependMoji = 0;
            int totalConvertMoji = 0;
            List<int> halfKanaPosi = new List<int>();
            int convertWordPosi = 0;
            int kanaWordPosi = 0;
            string checkWord = "";
            Boolean isEnclosedChar = false;
            List<colorCellPos> colorChangeCell = new List<colorCellPos>();
            // Light yellow background used for every changed or flagged cell.
            var editedInterior = Color.FromArgb(255, 242, 204); // #fff2cc
            // data itself is not modified; each cell's edited text goes into editWordLists and
            // each row into editData, keeping the same shape as data.
            foreach (List<string> wordLists in data)
            {
                foreach (string dr in wordLists)
                {
                    // word is the edited copy, while dr stays the original, so the character loop
                    // indexes unchanged text even as replacements make word longer.
                    string word = dr;
                    // 英字のみ・ひらがなのみ・カタカナのみのセルはチェックしない
                    if (!Regex.IsMatch(dr, "^[a-zA-Z]+$") && !Regex.IsMatch(dr, @"^\p{IsHiragana}+$") && !Regex.IsMatch(dr, @"^\p{IsKatakana}+$"))
                    {
                        // Both positions restart for each cell and become 1-based once
                        // incremented, matching Excel's Characters(start, length).
                        convertWordPosi = 0;
                        kanaWordPosi = 0;
                        for (int j = 0; j < dr.Length; j++)
                        {
                            checkWord = dr.Substring(j, 1);
                            // 先頭のダブルクォーテーションは除外
                            if (j == 0 && checkWord.Equals("\""))
                            {
                                continue;
                            }
                            else
                            {
                                // convertWordPosi is the character's position in word after
                                // earlier replacements; kanaWordPosi is its position in the text
                                // after half-width to full-width conversion.
                                convertWordPosi++;
                                kanaWordPosi++;

                                // JIS第二水準までの文字か
                                bool isUntilLevel2 = checkJisX0208.IsUntilJISKanjiLevel2(checkWord);
                                // With the question-mark option, both ASCII ? and full-width ？ are
                                // sent down the dependent path, matching the option's tooltip
                                // about characters Excel could only show as ?.
                                if (QuestionCheckBoxChecked && (checkWord.Equals("?")
                                    || checkWord.Equals("？")))
                                {
                                    isUntilLevel2 = false;
                                }

                                Regex notEditReg = new Regex("");
                                if (!notEditReg.IsMatch(checkWord))
                                {
                                    if (isEnclosedChar == true)
                                    {
                                        isEnclosedChar = false;
                                    }
                                    else
                                    {
                                        totalDependMoji++;
                                        if (IsReplaceCharacterEnabled && _dict.ContainsKey(checkWord))
                                        {
                                            totalConvertMoji++;
                                        }
                                        isEnclosedChar = true;
                                    }
                                }

                                // 機種依存文字の場合
                                if (isUntilLevel2 == false)
                                {
                                    // Each rejected character is counted here once, whichever of
                                    // the three branches below then handles it.
                                    totalDependCount++;
                                    // 置換を行う場合
                                    if (IsReplaceCharacterEnabled && _dict.ContainsKey(checkWord))
                                    {
                                        // Replace with count 1 changes only the first remaining
                                        // occurrence in word; earlier occurrences of the same
                                        // character have already been replaced, provided the
                                        // replacement text does not itself contain that character.
                                        string convertWord = _dict[checkWord];
                                        var r = new Regex(Regex.Escape(checkWord));
                                        word = r.Replace(word, convertWord, 1);
                                        // Recolours the whole replacement text: it starts at
                                        // convertWordPosi, spans convertWord.Length characters and
                                        // uses font ColorIndex 5.
                                        colorChangeCell.Add(new colorCellPos(rowCount,
                                            columnCount, convertWordPosi, convertWord.Length,
                                            5, editedInterior));

                                        totalConvertCount++;
                                        // Moves the position past the extra characters the
                                        // replacement added. Example: in "a①b" with ① mapped to
                                        // "(1)", ① sits at 2 and the entry covers 2 to 4; the
                                        // position becomes 4, so b is next counted at 5, its place
                                        // in "a(1)b".
                                        convertWordPosi += convertWord.Length - 1;
                                    }
                                    else if (ReplaceCheckBoxChecked == true && HalfKanaConvertChecked == true
                                        && checkJisX0208.IsHalfKatakanaPunctuation(checkWord))
                                    {
                                        // A half-width kana with no mapping gets its
                                        // post-conversion position queued rather than recoloured
                                        // here. The marks ﾞ and ﾟ take back both the position and
                                        // the dependent count, as the code treats them as folding
                                        // into the preceding kana; e.g. if both are rejected, "ｶﾞ"
                                        // yields one position, 1, and one count.
                                        char c = Convert.ToChar(checkWord);
                                        if (c != 'ﾞ' && c != 'ﾟ')
                                        {
                                            halfKanaPosi.Add(kanaWordPosi);
                                            totalConvertCount++;
                                        }
                                        else
                                        {
                                            kanaWordPosi--;
                                            totalDependCount--;
                                        }
                                    }
                                    else
                                    {
                                        // Rejected and not replaced: only this single character is
                                        // recoloured, with font ColorIndex 3.
                                        colorChangeCell.Add(new colorCellPos(rowCount,
                                            columnCount, convertWordPosi, 1,
                                            3, editedInterior));
                                    }
                                }
                                notEditReg = null;
                            }
                        }
                        // 半角カナを全角カナに変換
                        if (ReplaceCheckBoxChecked == true
                            && Settings.Default.HalfKanaConvertOption == true)
                        {
                            // Converts the whole cell at once, then adds a one-character entry for
                            // each queued position in the converted text.
                            word = KanaConverter.HalfwidthKatakanaToKatakana(word);
                            foreach (int wordPosi in halfKanaPosi)
                            {
                                colorChangeCell.Add(new colorCellPos(rowCount,
                                    columnCount, wordPosi, 1, 5, editedInterior));
                            }
                        }
                    }
                    // Cells skipped by the letters/hiragana/katakana-only test are copied
                    // unchanged.
                    editWordLists.Add(word);
                    // Cleared per cell because the positions are relative to a single cell.
                    halfKanaPosi.Clear();
                    columnCount++;
                }
                // A copy is stored because editWordLists is reused and cleared for the next row.
                editData.Add(new List<string>(editWordLists));
                editWordLists.Clear();
                rowCount++;
                columnCount = 1;

            }

            // COM references are held in locals so both the success and the error path can release
            // them.
            Excel.Workbook oBook = null;
            Excel.Worksheet oSheet = null;
            Excel.Range oRange = null;
            Excel.Range c1 = null;
            Excel.Range c2 = null;
            Excel.Application oExcel = null;

            // excel起動
            oExcel = new Excel.Application();
            // Excel stays hidden while data is written and formatted, and is shown only at the
            // end.
            oExcel.Visible = false;

            List<Task> renewTaskList = new List<Task>();
            try
            {
                // Opens the source file read-only (third argument) with Format 1 or 2 so Excel
                // splits it on the same delimiter; the cells are then overwritten with the edited
                // data.
                oBook = oExcel.Workbooks.Open(MainForm.fileFullPath, Type.Missing, true, convFileType);

                oSheet = (Excel.Worksheet)oBook.Sheets[1];

                // 強制でセルを文字列としてExcel表示したい場合
                if (StringReadCheckBoxChecked == true)
                {
                    // Set before the values below are written, so they are stored as text rather
                    // than turned into numbers or dates, which is what the option's tooltip
                    // describes.
                    oSheet.Cells.NumberFormat = "@";
                }

                // 行数
                var height = editData.Count;
                //list数はそれぞれ不同なので、一番大きな数を取得する
                var width = countMaxElement(editData);
                // Rows can differ in length, so the array is sized to the widest row; shorter rows
                // leave trailing nulls, which are written as empty cells.
                Object[,] ssDataAry = new Object[height, width];
                int row1 = 0;
                int column1 = 0;
                foreach (var row in editData)
                {
                    foreach (var cell in row)
                    {
                        ssDataAry[row1, column1] = cell;
                        column1++;
                    }
                    column1 = 0;  //列を先頭に戻す
                    row1++;   //行をインクリメント
                }
                // 100行ずつシートに書き込む
                int vRowNum = ssDataAry.GetLength(0);
                // Writes in blocks of outCnt rows. Array.Copy treats both 2-D arrays as flat
                // row-major buffers, so subOffset counts elements, not rows. Example: 250 rows of
                // width 3 are written as rows 1-100 (elements 0-299), then 101-200, then the last
                // 50 once vRowNum drops to 50; checkCount then reaches 301 and the loop ends.
                var outCnt = 100;

                var checkCount = 1;
                var subOffset = 0;    //コピー元のオフセット
                var copyLength = 1;
                Object[,] outAry = null;
                while (checkCount <= ssDataAry.GetLength(0))
                {
                    if (vRowNum >= outCnt)
                    {
                        outAry = new Object[outCnt, ssDataAry.GetLength(1)];
                        copyLength = outCnt * ssDataAry.GetLength(1);
                        Array.Copy(ssDataAry, subOffset, outAry, 0, copyLength);
                    }
                    else
                    {
                        outAry = new Object[vRowNum, ssDataAry.GetLength(1)];
                        copyLength = vRowNum * ssDataAry.GetLength(1);
                        Array.Copy(ssDataAry, subOffset, outAry, 0, copyLength);
                    }
                    // c2 is the bottom-right corner, the block's last row and the array's width,
                    // so the range has exactly outAry's shape.
                    c1 = oSheet.Cells[checkCount, 1];
                    c2 = oSheet.Cells[checkCount + outAry.GetLength(0) - 1, outAry.GetLength(1)];
                    oRange = oSheet.Range[c1, c2];
                    oRange.Value2 = outAry;

                    vRowNum -= outCnt;
                    checkCount += outCnt;
                    subOffset += copyLength;
                }

                // 機種依存文字のセルと文字に色を付ける
                renewTaskList.Add(Task.Factory.StartNew(() =>
                    {
                        // Runs as a thread-pool task while the main flow measures the used range
                        // and starts row hiding; Task.WaitAll below joins it before any COM
                        // reference is released.
                        foreach (colorCellPos cell in colorChangeCell)
                        {
                            oRange = oSheet.Cells[cell.rowNo, cell.columnNo];
                            oRange.Interior.Color = cell.interiorColor;
                            // A position of 0 would colour only the background; otherwise
                            // Characters(start, length) recolours just the affected text.
                            if (cell.wordPosi != 0)
                            {
                                oRange.Characters[cell.wordPosi, cell.wordLength].Font.ColorIndex = cell.wordColorIndex;
                            }
                        }
                    }));

                // Measured after the data is written, so UsedRange reflects the edited sheet.
                int maxRow = oSheet.UsedRange.Rows.Count;
                int maxColumn = oSheet.UsedRange.Columns.Count;
                // Hiding happens only when at least one cell was flagged, so a file with no
                // findings stays fully visible.
                if (HideCheckBoxChecked == true && colorChangeCell.Count >= 1)
                {
                    Application.DoEvents();
                    var firstRow = 1;
                    // ヘッダー有りの場合は、２行目より開始
                    if (HeaderCheckBoxChecked == true)
                    {
                        firstRow = 2;
                    }
                    // Hides runs of rows with no flagged cell. startHideRow is the first row after
                    // the last flagged one and endHideRow the last clean row seen, and each
                    // flagged row closes the pending run. Example: five rows with only row 3
                    // flagged: rows 1-2 are hidden when row 3 is reached, start becomes 4, and
                    // rows 4-5 are hidden after the loop. With the header option, row 1 is never
                    // examined and so stays visible.
                    var startHideRow = firstRow;
                    var endHideRow = 0;
                    renewTaskList.Add(Task.Factory.StartNew(() =>
                        {
                            for (int i = firstRow; i <= maxRow; i++)
                            {
                                int result = colorChangeCell.FindIndex(
                                    item => item.rowNo == i);

                                if (result == -1)
                                {
                                    endHideRow = i;
                                }
                                else
                                {
                                    if (startHideRow <= endHideRow)
                                    {

                                        // Rows["a:b"] addresses whole rows through an A1-style row
                                        // range such as "1:2".
                                        oSheet.Rows[(startHideRow + ":" + endHideRow)].Hidden = true;
                                    }
                                    startHideRow = i + 1;
                                }
                            }
                            if (startHideRow <= maxRow)
                            {
                                oSheet.Rows[(startHideRow + ":" + maxRow)].Hidden = true;
                            }
                        }));
                }

                oSheet.Cells[1, 1].Select();
                // Both formatting tasks use the sheet, so they must finish before the COM
                // references are released and Excel is made visible.
                Task.WaitAll(renewTaskList.ToArray());

                // COMオブジェクトを解放する
                releaseComObject(oRange);
                releaseComObject(c1);
                releaseComObject(c2);
                releaseComObject(oSheet);
                releaseComObject(oBook);
                //書き込んだエクセルを表示する
                oExcel.Visible = true;

                sw.Stop();
            }
            catch (Exception ex)
            {
                // Unlike the success path, which leaves Excel open and visible, the error path
                // closes the hidden instance with Quit.
                MessageBox.Show("Excel操作中に予期せぬエラーが発生しました。\r\n\r\n" + ex,
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                releaseComObject(oRange);
                releaseComObject(c1);
                releaseComObject(c2);
                releaseComObject(oSheet);
                releaseComObject(oBook);
                oExcel.Quit();
                if (this.commandExecution == true)
                {
                    Application.Exit();
                }
                else
                {
                    return;
                }
            }
            oExcel.Application.DisplayAlerts = true;

            // 処理が完了したので、操作対象のファイルを消す
            MainForm.fileFullPath = "";

            // MainForm_Load also switches auto-exit on for command-line runs.
            if (AutoExitCheckBoxChecked == true)
            {
                Application.Exit();
            }
            // Command-line runs finish here without the result form.
            if (this.commandExecution == true)
            {
                return;
            }

            // 処理結果の表示
            EndMessageForm endMessageForm = new EndMessageForm();
            endMessageForm.totalDependCount = totalDependCount - totalDependMoji;
            endMessageForm.totalConvertCount = totalConvertCount - totalConvertMoji;
            endMessageForm.StartPosition = FormStartPosition.CenterScreen;
            endMessageForm.Show();

            // Unlocks the form; changeButton(true) also clears fileFullPath.
            await dispatcher.BeginInvoke((Action)(() =>
            {
                changeButton(true);
                this.Refresh();
            }));

        }

        // COMオブジェクトの場合のみ解放する
        private void releaseComObject(object comObject)
        {
            // ReleaseComObject decrements the runtime-callable wrapper's reference count so Excel
            // can free the object; IsComObject skips objects that are not COM wrappers.
            if (Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }

        /// <summary>
        /// Returns true when the target file exists or an older copy was copied into place.
        /// Otherwise it creates the target folder and examines its sibling folders whose names
        /// become integers once dots are removed. It walks them in descending name order and copies
        /// the file from the first one whose number is below the current folder's and that holds
        /// the file. Example: target folder "2.1" (21) beside "2.0" (20) holding the file uses that
        /// copy. A non-numeric current folder keeps number 0, so no sibling qualifies. False means
        /// nothing was copied or an exception was shown.
        /// </summary>
        private bool setRelatedFile(string targetFileFullPath)
        {
            bool existFlg = false;
            string directoryPath = Path.GetDirectoryName(targetFileFullPath);
            string fileName = Path.GetFileName(targetFileFullPath);

            try
            {
                // ファイルがあるか？
                if (File.Exists(targetFileFullPath))
                {
                    existFlg = true;
                    return existFlg;
                }
                else
                {
                    // 目的のフォルダが無ければ作成する
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                }

                DirectoryInfo diTarget = new DirectoryInfo(directoryPath);
                DirectoryInfo di = diTarget.Parent;
                string baseFolderRev = Path.GetFileName(directoryPath);
                int baseFolderRevNo = 0;
                if (int.TryParse(baseFolderRev.Replace(".", ""), out var _))
                {
                    baseFolderRevNo = int.Parse(baseFolderRev.Replace(".", ""));
                }
                // 新しい順にする。
                var dirList = Directory.GetDirectories(di.FullName, "*", SearchOption.TopDirectoryOnly)
                   .OrderByDescending(name => name);
                // 該当のフォルダしか無い場合は親フォルダのファイルを使わず、デフォルトとする
                if (dirList.Count() == 1)
                {
                    existFlg = false;
                    return existFlg;
                }
                Dictionary<string, int> revDirList = new Dictionary<string, int>();
                foreach (var item in dirList)
                {
                    string itemDirName = Path.GetFileName(item);
                    if (int.TryParse(itemDirName.Replace(".", ""), out var _))
                    {
                        revDirList.Add(itemDirName, int.Parse(itemDirName.Replace(".", "")));
                    }
                }

                string fullPath = "";
                foreach (var item in revDirList)
                {
                    fullPath = Path.Combine(di.FullName, item.Key, fileName);
                    if (baseFolderRevNo > item.Value && File.Exists(fullPath))
                    {

                        // Copies without overwrite; the target was confirmed absent at the start.
                        File.Copy(fullPath, targetFileFullPath);
                        existFlg = true;
                        return existFlg;
                    }
                    else
                    {
                        fullPath = "";
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "convert.iniが正しくセットできませんでした。\r\n\r\n";
                MessageBox.Show(message + ex, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return existFlg;
        }

        /// <summary>
        /// ReadJEnc's FileReader guesses the character code from the file's bytes, and GetEncoding
        /// maps it to a .NET Encoding; the caller treats a null result as Shift_JIS.
        /// </summary>
        private Encoding getFileEncode(string fileFullPath)
        {
            Encoding localEncode = null;
            //エンコード取得
            var fi = new System.IO.FileInfo(fileFullPath);
            using (var reader = new FileReader(fi))
            {
                var charCode = reader.Read(fi);
                localEncode = charCode.GetEncoding();
            }
            return localEncode;
        }

        // convert.iniのフォルダへの書き込み権限が無く、管理者でもない場合は管理者として再起動する。
        public void getUserAuth()
        {
            editCovertIni d = new editCovertIni();
            var path = Path.GetDirectoryName(iniFullPath);
            string userName = Environment.UserName;

            if (!File.Exists(iniFullPath))
            {
                return;
            }
            else if (editCovertIni.HasWritePermissionOnDir(path, userName) == false
                    && editCovertIni.IsAdministrator() == false)
            {
                // Relaunches this executable through the shell with the runas verb, which raises
                // the elevation prompt; the current instance exits either way, and a cancelled
                // prompt surfaces as Win32Exception.
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.FileName = Application.ExecutablePath;
                startInfo.Verb = "runas";//管理者として実行するように通知する。
                try
                {
                    Process.Start(startInfo);//起動する
                    Application.Exit();//閉じる
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    //処理がキャンセルされた
                    MessageLabel.Text = "管理者モードへの変更がキャンセルされました。";
                    Application.Exit();
                }
            }
        }

        // 入力ファイルのチェック
        private bool checkInputFile(string[] files)
        {
            // Accepts exactly one path; its extension is compared case-insensitively, so ".CSV"
            // passes.
            bool returnFlg = true;
            // ファイルが複数の場合に跳ねる
            if (files.Length > 1)
            {
                MessageBox.Show("ドロップできるファイルは1つのみです。", "エラー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // ファイルの種類で対象外の時はここで跳ねることにした。
            var extension = Path.GetExtension(files[0]).ToLower();
            if (extension != ".csv" && extension != ".tsv" && extension != ".txt")
            {
                MessageBox.Show("ドロップできるファイルはcsvまたはtsv形式のファイルのみです。", "エラー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return returnFlg;
        }


        // 指定した要素番号に検索文字列を含むリストの数を数える
        private int countElement(List<List<string>> nestList, string strSearch, int elemNo)
        {
            // A row counts at most once: only when its cell at elemNo contains strSearch as a
            // substring, and rows too short to have that index never count. Example: rows [a, xb],
            // [xc], [d, x] with "x" and elemNo 1 give 2.
            int wordCounter = 0;
            foreach (List<string> wordLists in nestList)
            {

                var wordListNos = wordLists.Select((p, i) => new { Content = p, Index = i })
                    .Where(n => n.Content.Contains(strSearch) && n.Index == elemNo)
                    .Select(n => n.Index);
                if (wordListNos.ToList().Count != 0)
                {
                    wordCounter++;
                }
            }
            return wordCounter;
        }

        // 入れ子のリストのうち、一番多い要素数を取得する。
        private int countMaxElement(List<List<string>> nestList)
        {
            // Returns the length of the longest row, or 0 for an empty list; it sizes the Excel
            // array and getElementNo's tallies.
            int maxWordCounter = 0;
            int wordCounter = 0;
            foreach (List<string> wordLists in nestList)
            {
                wordCounter = wordLists.Count();
                if (maxWordCounter < wordCounter)
                {
                    maxWordCounter = wordCounter;
                }
            }
            return maxWordCounter;
        }

        // 検索文字列の出現数が最大の要素番号を取得する
        private int getElementNo(List<List<string>> nestList,
            string strSearch, string strStartElemNo, string strEndElemNo)
        {
            // Tallies, per column index, the cells containing strSearch within the inclusive range
            // start to end (empty strings mean 0 and the widest row), then returns the index with
            // the highest tally. Ties keep the lowest index, no match returns 0, and non-numeric
            // bounds make int.Parse throw. Example: "x" over [x, a], [b, x], [x, x] tallies 2 and
            // 2 and returns 0.
            int maxWordCounter = 0;
            int startElemNo = 0;
            int endElemNo = 0;

            maxWordCounter = countMaxElement(nestList);

            if (strStartElemNo == "")
            {
                startElemNo = 0;
            }
            else
            {
                startElemNo = int.Parse(strStartElemNo);
            }

            if (strEndElemNo == "")
            {
                endElemNo = maxWordCounter;
            }
            else
            {
                endElemNo = int.Parse(strEndElemNo);
            }

            int[] wordList = new int[maxWordCounter];

            // 初期化
            for (int j = 0; j < wordList.Length; j++)
            {
                wordList[j] = 0;
            }

            foreach (List<string> wordLists in nestList)
            {
                var wordListNos = wordLists.Select((p, i) => new { Content = p, Index = i })
                    .Where(n => n.Content.Contains(strSearch)
                    && n.Index >= startElemNo && !(n.Index > endElemNo))
                    .Select(n => n.Index);
                foreach (var wordListNo in wordListNos.ToList())
                {
                    wordList[wordListNo]++;
                }
            }

            // 出現数が最大の要素番号を取得
            int maxWordNum = 0;
            int maxWordListNo = 0;
            for (int l = 0; l < wordList.Length; l++)
            {
                if (maxWordNum < wordList[l])
                {
                    maxWordNum = wordList[l];
                    maxWordListNo = l;
                }
            }
            return maxWordListNo;
        }

        // 指定した要素番号で重複している値を取得する
        public List<string> checkDuplication(List<List<string>> nestList, int elemNo)
        {

            // Returns each non-empty value seen more than once at index elemNo, once each, in the
            // order of its second occurrence; rows too short for elemNo are skipped. Example:
            // values A, B, A, A, B give [A, B].
            List<String> checkWord = new List<string>();
            List<string> duplicateWords = new List<string>();
            int iCount = 0;


            foreach (List<string> wordLists in nestList)
            {
                iCount = 0;
                foreach (var names in wordLists)
                {
                    if (iCount == elemNo)
                    {
                        if (names != "" && checkWord.Contains(names) && !duplicateWords.Contains(names))
                        {
                            duplicateWords.Add(names);
                        }
                        checkWord.Add(names);
                    }
                    iCount++;
                }
            }

            return duplicateWords;
        }
    

        // 列番号を列名（アルファベット）に変換する
        public string ToAlphabet(int columnNo)
        {
            // Converts a 1-based column number to Excel letters in bijective base 26: a remainder
            // of 0 stands for Z and borrows one from the next digit. Examples: 28 gives remainder
            // 2 (B) then 1 (A), so "AB"; 52 gives 0 (Z), then 2 minus the borrow is 1 (A), so
            // "AZ". Numbers below 1 fall outside this scheme.
            string alpha = "ZABCDEFGHIJKLMNOPQRSTUVWXY";
            string column = string.Empty;
            int num = 0;
            do
            {
                num = columnNo % 26;
                column = alpha[num] + column;
                columnNo = columnNo / 26;
                if (num == 0)
                {
                    columnNo--;
                }
            } while (0 < columnNo);
            return column;
        }

        /// <summary>
        /// true restores the captured colours, the prompt text and the default cursor, clears
        /// fileFullPath and enables every button and option; false greys the buttons, shows the
        /// running text and the wait cursor, and disables them. Refresh repaints at once rather
        /// than waiting for the message loop.
        /// </summary>
        private void changeButton(bool flg)
        {
            if (flg == true)
            {
                Cursor.Current = Cursors.Default;

                this.SubmitButton.BackColor = this.SubmitButtonColor;
                this.ExitButton.BackColor = this.ExitButtonColor;
                this.EditConvertButton.BackColor = this.EditConvertButtonColor;
                this.SaveButton.BackColor = this.SaveButtonColor;
                this.MessageLabel.Text = "ファイルを開くボタンを押してください。";
                fileFullPath = "";
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                this.SubmitButton.BackColor = Color.LightGray;
                this.ExitButton.BackColor = Color.LightGray;
                this.EditConvertButton.BackColor = Color.LightGray;
                this.SaveButton.BackColor = Color.LightGray;
                this.MessageLabel.Text = "実行中...";
            }
            this.SubmitButton.Enabled = flg;
            this.ExitButton.Enabled = flg;
            this.EditConvertButton.Enabled = flg;
            this.SaveButton.Enabled = flg;

            this.CommaRadioButton.Enabled = flg;
            this.TabRadioButton.Enabled = flg;
            this.HeaderCheckBox.Enabled = flg;
            this.StringReadCheckBox.Enabled = flg;
            this.QuestionCheckBox.Enabled = flg;
            this.ReplaceCheckBox.Enabled = flg;
            this.HideCheckBox.Enabled = flg;
            this.AutoExitCheckBox.Enabled = flg;
            this.Refresh();
        }



        private void ExitButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// getUserAuth may relaunch the program elevated when the ini folder is not writable; the
        /// editor then opens modally on the same ini path and section used for checking.
        /// </summary>
        private void editConvertButton_Click(object sender, EventArgs e)
        {
            try
            {
                // 管理者モードではない時は、切り替えを行う。
                getUserAuth();

                var d = new editCovertIni();
                d.IniFilePath = this.iniFullPath;
                d.IniSection = this.iniSection;
                d.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.EditConvertButton.Text + "押下時のエラー" +
                   "\r\n\r\n" + ex, "エラー"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the controls on this form are saved; HalfKanaConvertOption and FilePath keep their
        /// stored values.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            Settings.Default.CommaDelimiter = CommaRadioButton.Checked;
            Settings.Default.HeaderOption = HeaderCheckBox.Checked;
            Settings.Default.StringReadOption = StringReadCheckBox.Checked;
            Settings.Default.QuestionOption = QuestionCheckBox.Checked;
            Settings.Default.ReplaceOption = ReplaceCheckBox.Checked;
            Settings.Default.HideOption = HideCheckBox.Checked;
            Settings.Default.AutoExitOption = AutoExitCheckBox.Checked;
            Settings.Default.Save();
            this.MessageLabel.Text = "設定を保存しました。";
            this.Refresh();
        }

        /// <summary>
        /// ファイルをドラッグ中のマウスカーソルが
        /// コントロールの上に来た時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            //ドラッグされているデータがファイルだったか調べる
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドラッグされたファイルを取得する
                string[] fileDrops = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Any path that is not an existing file, such as a folder, rejects the whole drop.
                foreach (string fileName in fileDrops)
                {
                    //ファイルではなくフォルダがドロップされた時は受け入れない
                    if (!File.Exists(fileName))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }

                //ドラッグされたデータがファイルならコピー操作可能にする
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                //ファイル以外は受け入れない
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// コントロールの上にドロップされた時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            Application.DoEvents();

            //ドロップされたファイル一覧
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // A valid single file reaches SubmitButton_Click through fileFullPath, which skips the
            // open dialog.
            var fileCheckFlg = checkInputFile(files);

            // ファイルに問題が無かった場合
            if (fileCheckFlg == true)
            {
                // 対象ファイル
                fileFullPath = files[0];

                // 機種依存文字の確認を実行する
                SubmitButton.PerformClick();
            }
            else
            {
                // 無視
            }
        }
            
        /// <summary>
        /// Must run before any check, since it captures the dispatcher SubmitButton_Click awaits.
        /// With command-line arguments it switches to unattended mode and starts the run; after
        /// PerformClick returns, or with no arguments, it checks for elevation and marks admin
        /// mode.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // UIスレッドのディスパッチャを保持する
            dispatcher = Dispatcher.CurrentDispatcher;

            //コマンドライン引数を取得する
            string[] cmds = Environment.GetCommandLineArgs();
            if (cmds.Length > 1)
            {
                this.commandExecution = true;
                this.AutoExitCheckBox.Checked = true;

                // 先頭（実行ファイル名）を除いた引数にする
                for (int i = 1; i <= (cmds.Length - 1); i++)
                {
                    // Shifts the arguments left by one to drop the executable path, then trims the
                    // duplicated last slot. Example: [app.exe, data.csv] becomes [data.csv].
                    cmds[i - 1] = cmds[i];
                }

                cmds = cmds.Take(cmds.Length - 1).ToArray();

                // ファイルチェック
                bool fileCheckFlg = checkInputFile(cmds);

                if (fileCheckFlg == true)
                {
                    // 対象ファイル
                    fileFullPath = cmds[0];
                    SubmitButton.PerformClick();
                }
                else
                {
                    return;
                }
            }
            getUserAuth();
            
            if (editCovertIni.IsAdministrator() == true)
            {
                // The label starts in the form's background colour, so it only becomes readable
                // when turned red for an administrator session.
                this.adminExecLabel.ForeColor = Color.Red;
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Unattended runs keep the form hidden; double-clicking the tray icon brings it back.
            if (this.commandExecution == true)
            {
                this.WindowState = FormWindowState.Minimized;

                //フォームを非表示にする
                this.Visible = false;
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //フォームを表示状態にする
            this.Visible = true;

            Activate();
        }

        // Aboutフォームを開く
        private void openAboutForm()
        {
            // 開いた窓が存在しない・されていない場合
            if (_aboutForm == null || _aboutForm.IsDisposed) _aboutForm = new About();
            // 表示をしていない場合
            if (!_aboutForm.Visible)
            {
                // 表示
                _aboutForm.Show();
            }
            else
            {
                // アクティブ化
                _aboutForm.Activate();
            }
        }


        /// <summary>
        /// Shared hover handler for all four buttons.
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            button.BackColor = Color.Gold;
        }

        private void Button_MouseLeave(object sender, EventArgs e)
        {
            // Restores the colour captured in the constructor, picked by the control's Name.
            Button button = (Button)sender;
            if (button.Name.Equals("SubmitButton"))
            {
                this.SubmitButton.BackColor = this.SubmitButtonColor;
            }
            else if (button.Name.Equals("ExitButton"))
            {
                this.ExitButton.BackColor = this.ExitButtonColor;
            }
            else if (button.Name.Equals("EditConvertButton"))
            {
                this.EditConvertButton.BackColor = this.EditConvertButtonColor;
            }
            else if (button.Name.Equals("SaveButton"))
            {
                this.SaveButton.BackColor = this.SaveButtonColor;
            }
        }

        /// <summary>
        /// components holds the tooltip and the tray icon, so disposing it also removes the icon
        /// from the notification area.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, sets their tooltips and wires every event
        /// handler. Enter triggers SubmitButton as AcceptButton and Esc triggers ExitButton as
        /// CancelButton, and AllowDrop enables the drag-and-drop handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.SubmitButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.DelimiterGroupBox = new System.Windows.Forms.GroupBox();
            this.TabRadioButton = new System.Windows.Forms.RadioButton();
            this.CommaRadioButton = new System.Windows.Forms.RadioButton();
            this.OptionGroupBox = new System.Windows.Forms.GroupBox();
            this.AutoExitCheckBox = new System.Windows.Forms.CheckBox();
            this.HideCheckBox = new System.Windows.Forms.CheckBox();
            this.QuestionCheckBox = new System.Windows.Forms.CheckBox();
            this.ReplaceCheckBox = new System.Windows.Forms.CheckBox();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.HeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.EditConvertButton = new System.Windows.Forms.Button();
            this.StringReadCheckBox = new System.Windows.Forms.CheckBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.InputFileGroupBox = new System.Windows.Forms.GroupBox();
            this.adminExecLabel = new System.Windows.Forms.Label();
            this.DelimiterGroupBox.SuspendLayout();
            this.OptionGroupBox.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            this.InputFileGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SubmitButton
            // 
            this.SubmitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SubmitButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.SubmitButton.Font = new System.Drawing.Font("Meiryo UI", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SubmitButton.Location = new System.Drawing.Point(450, 38);
            this.SubmitButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(150, 62);
            this.SubmitButton.TabIndex = 0;
            this.SubmitButton.Text = "ファイルを開く";
            this.toolTip.SetToolTip(this.SubmitButton, "処理対象のファイルを選択します。");
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            this.SubmitButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.SubmitButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // ExitButton
            // 
            this.ExitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ExitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ExitButton.Font = new System.Drawing.Font("Meiryo UI", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ExitButton.Location = new System.Drawing.Point(450, 108);
            this.ExitButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(150, 62);
            this.ExitButton.TabIndex = 1;
            this.ExitButton.Text = "閉じる";
            this.toolTip.SetToolTip(this.ExitButton, "本アプリケーションを終了します。");
            this.ExitButton.UseVisualStyleBackColor = false;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            this.ExitButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.ExitButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.LightBlue;
            this.SaveButton.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SaveButton.Location = new System.Drawing.Point(450, 343);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(150, 50);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "設定を保存";
            this.toolTip.SetToolTip(this.SaveButton, "「ファイル形式」「オプション」の選択状態を保存します。");
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            this.SaveButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.SaveButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // DelimiterGroupBox
            // 
            this.DelimiterGroupBox.Controls.Add(this.TabRadioButton);
            this.DelimiterGroupBox.Controls.Add(this.CommaRadioButton);
            this.DelimiterGroupBox.Location = new System.Drawing.Point(20, 28);
            this.DelimiterGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DelimiterGroupBox.Name = "DelimiterGroupBox";
            this.DelimiterGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DelimiterGroupBox.Size = new System.Drawing.Size(356, 96);
            this.DelimiterGroupBox.TabIndex = 3;
            this.DelimiterGroupBox.TabStop = false;
            this.DelimiterGroupBox.Text = "区切り文字";
            // 
            // TabRadioButton
            // 
            this.TabRadioButton.AutoSize = true;
            this.TabRadioButton.Location = new System.Drawing.Point(28, 59);
            this.TabRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TabRadioButton.Name = "TabRadioButton";
            this.TabRadioButton.Size = new System.Drawing.Size(90, 23);
            this.TabRadioButton.TabIndex = 1;
            this.TabRadioButton.Text = "タブ区切り";
            this.TabRadioButton.UseVisualStyleBackColor = true;
            // 
            // CommaRadioButton
            // 
            this.CommaRadioButton.AutoSize = true;
            this.CommaRadioButton.Checked = true;
            this.CommaRadioButton.Location = new System.Drawing.Point(28, 28);
            this.CommaRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CommaRadioButton.Name = "CommaRadioButton";
            this.CommaRadioButton.Size = new System.Drawing.Size(102, 23);
            this.CommaRadioButton.TabIndex = 0;
            this.CommaRadioButton.TabStop = true;
            this.CommaRadioButton.Text = "カンマ区切り";
            this.CommaRadioButton.UseVisualStyleBackColor = true;
            // 
            // OptionGroupBox
            // 
            this.OptionGroupBox.Controls.Add(this.AutoExitCheckBox);
            this.OptionGroupBox.Controls.Add(this.HideCheckBox);
            this.OptionGroupBox.Controls.Add(this.QuestionCheckBox);
            this.OptionGroupBox.Controls.Add(this.ReplaceCheckBox);
            this.OptionGroupBox.Location = new System.Drawing.Point(16, 237);
            this.OptionGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OptionGroupBox.Name = "OptionGroupBox";
            this.OptionGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OptionGroupBox.Size = new System.Drawing.Size(418, 155);
            this.OptionGroupBox.TabIndex = 4;
            this.OptionGroupBox.TabStop = false;
            this.OptionGroupBox.Text = "オプション";
            // 
            // AutoExitCheckBox
            // 
            this.AutoExitCheckBox.AutoSize = true;
            this.AutoExitCheckBox.Location = new System.Drawing.Point(28, 121);
            this.AutoExitCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.AutoExitCheckBox.Name = "AutoExitCheckBox";
            this.AutoExitCheckBox.Size = new System.Drawing.Size(245, 23);
            this.AutoExitCheckBox.TabIndex = 3;
            this.AutoExitCheckBox.Text = "処理後にアプリケーションを自動終了";
            this.toolTip.SetToolTip(this.AutoExitCheckBox, "ファイル読み込み処理完了後に、本アプリケーションを終了します。\r\n処理結果ダイアログも表示しません。");
            this.AutoExitCheckBox.UseVisualStyleBackColor = true;
            // 
            // HideCheckBox
            // 
            this.HideCheckBox.AutoSize = true;
            this.HideCheckBox.Checked = true;
            this.HideCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HideCheckBox.Location = new System.Drawing.Point(28, 90);
            this.HideCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.HideCheckBox.Name = "HideCheckBox";
            this.HideCheckBox.Size = new System.Drawing.Size(171, 23);
            this.HideCheckBox.TabIndex = 2;
            this.HideCheckBox.Text = "問題のない行は非表示";
            this.toolTip.SetToolTip(this.HideCheckBox, "機種依存文字がある行のみ残し、他の行は非表示にします。\r\n（データは削除されません）\r\n該当する箇所が無かった場合は非表示化を行いません。");
            this.HideCheckBox.UseVisualStyleBackColor = true;
            // 
            // QuestionCheckBox
            // 
            this.QuestionCheckBox.AutoSize = true;
            this.QuestionCheckBox.Location = new System.Drawing.Point(28, 28);
            this.QuestionCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.QuestionCheckBox.Name = "QuestionCheckBox";
            this.QuestionCheckBox.Size = new System.Drawing.Size(324, 23);
            this.QuestionCheckBox.TabIndex = 1;
            this.QuestionCheckBox.Text = "？マークを機種依存文字としてチェック対象に追加";
            this.toolTip.SetToolTip(this.QuestionCheckBox, "Excelで読み込めず、「？」として処理された文字も機種依存文字としてチェック対象とします。");
            this.QuestionCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReplaceCheckBox
            // 
            this.ReplaceCheckBox.AutoSize = true;
            this.ReplaceCheckBox.Checked = true;
            this.ReplaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ReplaceCheckBox.Location = new System.Drawing.Point(28, 59);
            this.ReplaceCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ReplaceCheckBox.Name = "ReplaceCheckBox";
            this.ReplaceCheckBox.Size = new System.Drawing.Size(257, 23);
            this.ReplaceCheckBox.TabIndex = 0;
            this.ReplaceCheckBox.Text = "convert.iniで指定された文字に置換";
            this.toolTip.SetToolTip(this.ReplaceCheckBox, "機種依存文字を検出した際、設定された文字に置換します。\r\n設定は「convert.ini編集」から行ってください。");
            this.ReplaceCheckBox.UseVisualStyleBackColor = true;
            // 
            // MessagePanel
            // 
            this.MessagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MessagePanel.BackColor = System.Drawing.Color.PapayaWhip;
            this.MessagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MessagePanel.Controls.Add(this.MessageLabel);
            this.MessagePanel.Location = new System.Drawing.Point(2, 410);
            this.MessagePanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(609, 40);
            this.MessagePanel.TabIndex = 5;
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MessageLabel.Location = new System.Drawing.Point(6, 4);
            this.MessageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(249, 22);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "ファイルを開くボタンを押してください。";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // HeaderCheckBox
            // 
            this.HeaderCheckBox.AutoSize = true;
            this.HeaderCheckBox.Location = new System.Drawing.Point(29, 132);
            this.HeaderCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.HeaderCheckBox.Name = "HeaderCheckBox";
            this.HeaderCheckBox.Size = new System.Drawing.Size(241, 23);
            this.HeaderCheckBox.TabIndex = 4;
            this.HeaderCheckBox.Text = "先頭の行を列見出しとして使用する";
            this.toolTip.SetToolTip(this.HeaderCheckBox, "1行目がヘッダーの場合にチェックしてください。\r\nオプションの「機種依存文字が使われていない行は非表示」の対象外となり、\r\n常に表示されるようになります。");
            this.HeaderCheckBox.UseVisualStyleBackColor = true;
            // 
            // EditConvertButton
            // 
            this.EditConvertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.EditConvertButton.BackColor = System.Drawing.Color.LightBlue;
            this.EditConvertButton.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EditConvertButton.Location = new System.Drawing.Point(450, 285);
            this.EditConvertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.EditConvertButton.Name = "EditConvertButton";
            this.EditConvertButton.Size = new System.Drawing.Size(150, 50);
            this.EditConvertButton.TabIndex = 7;
            this.EditConvertButton.Text = "convert.ini編集";
            this.toolTip.SetToolTip(this.EditConvertButton, "機種依存文字があった場合、自動で置換する文字の設定を行います。\r\n置換文字の設定を行っても「convert.iniで指定された文字に置換」のチェックがオフの場合は\r\n変換を行いません。");
            this.EditConvertButton.UseVisualStyleBackColor = false;
            this.EditConvertButton.Click += new System.EventHandler(this.editConvertButton_Click);
            this.EditConvertButton.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.EditConvertButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // StringReadCheckBox
            // 
            this.StringReadCheckBox.AutoSize = true;
            this.StringReadCheckBox.Checked = true;
            this.StringReadCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.StringReadCheckBox.Location = new System.Drawing.Point(29, 163);
            this.StringReadCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.StringReadCheckBox.Name = "StringReadCheckBox";
            this.StringReadCheckBox.Size = new System.Drawing.Size(163, 23);
            this.StringReadCheckBox.TabIndex = 5;
            this.StringReadCheckBox.Text = "文字列として読み込む";
            this.toolTip.SetToolTip(this.StringReadCheckBox, "文字列として読み込みます。\r\n0落ちや、日付時刻の表示崩れが起きる場合に使用してください。");
            this.StringReadCheckBox.UseVisualStyleBackColor = true;
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "処理を開始しました。\r\n（実行中）";
            this.notifyIcon.BalloonTipTitle = "melvivan";
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "melvivan";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // InputFileGroupBox
            // 
            this.InputFileGroupBox.Controls.Add(this.StringReadCheckBox);
            this.InputFileGroupBox.Controls.Add(this.HeaderCheckBox);
            this.InputFileGroupBox.Controls.Add(this.DelimiterGroupBox);
            this.InputFileGroupBox.Location = new System.Drawing.Point(15, 30);
            this.InputFileGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.InputFileGroupBox.Name = "InputFileGroupBox";
            this.InputFileGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.InputFileGroupBox.Size = new System.Drawing.Size(419, 199);
            this.InputFileGroupBox.TabIndex = 6;
            this.InputFileGroupBox.TabStop = false;
            this.InputFileGroupBox.Text = "ファイル形式";
            // 
            // adminExecLabel
            // 
            this.adminExecLabel.AutoSize = true;
            this.adminExecLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.adminExecLabel.Location = new System.Drawing.Point(534, 11);
            this.adminExecLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.adminExecLabel.Name = "adminExecLabel";
            this.adminExecLabel.Size = new System.Drawing.Size(88, 19);
            this.adminExecLabel.TabIndex = 8;
            this.adminExecLabel.Text = "管理者モード";
            // 
            // MainForm
            // 
            this.AcceptButton = this.SubmitButton;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.ExitButton;
            this.ClientSize = new System.Drawing.Size(615, 453);
            this.Controls.Add(this.adminExecLabel);
            this.Controls.Add(this.EditConvertButton);
            this.Controls.Add(this.InputFileGroupBox);
            this.Controls.Add(this.MessagePanel);
            this.Controls.Add(this.OptionGroupBox);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.SubmitButton);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "melvivan";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.DelimiterGroupBox.ResumeLayout(false);
            this.DelimiterGroupBox.PerformLayout();
            this.OptionGroupBox.ResumeLayout(false);
            this.OptionGroupBox.PerformLayout();
            this.MessagePanel.ResumeLayout(false);
            this.MessagePanel.PerformLayout();
            this.InputFileGroupBox.ResumeLayout(false);
            this.InputFileGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
