/*
 * Edits one INI section as a two-column grid. IniFilePath and IniSection must be set before the
 * form is shown: Load fills the rows from that section, and Save rewrites the file as UTF-16 and
 * closes with DialogResult.OK. Two static helpers tell whether a user may write to a folder and
 * whether the process runs as administrator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace DependentCharactersChecker
{
    // convert.iniの編集
    public class editCovertIni : Form
    {
        public string IniFilePath { get; set; }
        public string IniSection { get; set; }
        private DataGridView IniDataGridView;
        private DataGridViewTextBoxColumn BeforeColumn;
        private DataGridViewTextBoxColumn AfterColumn;
        private Button SaveButton;
        private Button CancelEditButton;
        private Label GuideLabel;
        private IContainer components = null;

        public editCovertIni()
        {
            InitializeComponent();
        }

        // フォルダに書き込み権限があるか
        public static bool HasWritePermissionOnDir(string path, string userName)
        {
            try
            {
                bool writeAllow = false;
                bool writeDeny = false;
                // Explicit and inherited rules are both read, as account names, so they can be
                // compared with userName and the groups.
                var rules = Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(NTAccount));
                var groups = WindowsIdentity.GetCurrent().Groups.Translate(typeof(NTAccount));
                foreach (FileSystemAccessRule rule in rules)
                {
                    // 当該ユーザーか、その所属グループの書き込みに関する規則のみ見る
                    if (!(rule.IdentityReference.Value.EndsWith(userName, StringComparison.OrdinalIgnoreCase)
                        || groups.Contains(rule.IdentityReference))
                        || (rule.FileSystemRights & FileSystemRights.WriteData) == 0)
                    {
                        continue;
                    }
                    if (rule.AccessControlType == AccessControlType.Deny)
                    {
                        writeDeny = true;
                    }
                    else
                    {
                        writeAllow = true;
                    }
                }
                // One matching Deny outweighs any number of Allows, and no matching rule at all
                // also gives false.
                return writeAllow && !writeDeny;
            }
            catch (PlatformNotSupportedException)
            {
                // ACLを扱えない環境(Mono)では、実際に書き込めるかで判定する
                try
                {
                    // DeleteOnClose removes the randomly named probe file when the using block
                    // ends; errors other than UnauthorizedAccessException reach the caller.
                    using (File.Create(Path.Combine(path, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                    {
                    }
                    return true;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }

        // 管理者として実行しているか
        public static bool IsAdministrator()
        {
            var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            // Under UAC, a non-elevated process of an administrator account gets false, since its
            // filtered token lacks the group.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private void editCovertIni_Load(object sender, EventArgs e)
        {
            foreach (var pair in IniFile.getDictOfIni(IniFilePath, IniSection))
            {
                this.IniDataGridView.Rows.Add(pair.Key, pair.Value);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The file is rebuilt from scratch, so other sections and comments in it are lost on
            // save.
            var text = new StringBuilder("[" + IniSection + "]\r\n");
            var savedKeys = new HashSet<string>();
            foreach (DataGridViewRow row in this.IniDataGridView.Rows)
            {
                // 変換前が空の行と、上の行と同じ変換前の行は保存しない
                var before = Convert.ToString(row.Cells[0].Value);
                // IsNewRow skips the grid's blank add-row; HashSet.Add returns false for a repeat,
                // so rows a=1 then a=2 save only a=1.
                if (!row.IsNewRow && before != "" && savedKeys.Add(before))
                {
                    // An empty after cell gives "" from Convert.ToString, so the line becomes key=
                    // and loads back as an empty value.
                    text.Append(before + "=" + Convert.ToString(row.Cells[1].Value) + "\r\n");
                }
            }
            // The UTF-16 encoding writes a BOM, which File.ReadAllLines in getDictOfIni uses to
            // decode the file again.
            File.WriteAllText(IniFilePath, text.ToString(), Encoding.GetEncoding("Unicode"));
            // Lets a ShowDialog caller tell a save from a cancel, whose button returns
            // DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelEditButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.IniDataGridView = new System.Windows.Forms.DataGridView();
            this.BeforeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelEditButton = new System.Windows.Forms.Button();
            this.GuideLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IniDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // IniDataGridView
            // 
            this.IniDataGridView.AllowUserToAddRows = true;
            this.IniDataGridView.AllowUserToDeleteRows = true;
            this.IniDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.IniDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IniDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BeforeColumn,
            this.AfterColumn});
            this.IniDataGridView.Location = new System.Drawing.Point(15, 40);
            this.IniDataGridView.Name = "IniDataGridView";
            this.IniDataGridView.RowHeadersWidth = 30;
            this.IniDataGridView.Size = new System.Drawing.Size(330, 300);
            this.IniDataGridView.TabIndex = 0;
            // 
            // BeforeColumn
            // 
            this.BeforeColumn.HeaderText = "変換前";
            this.BeforeColumn.Name = "BeforeColumn";
            this.BeforeColumn.Width = 130;
            // 
            // AfterColumn
            // 
            this.AfterColumn.HeaderText = "変換後";
            this.AfterColumn.Name = "AfterColumn";
            this.AfterColumn.Width = 130;
            // 
            // SaveButton
            // 
            this.SaveButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.SaveButton.Location = new System.Drawing.Point(135, 355);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(100, 36);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "保存";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelEditButton
            // 
            this.CancelEditButton.BackColor = System.Drawing.Color.LightBlue;
            this.CancelEditButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelEditButton.Location = new System.Drawing.Point(245, 355);
            this.CancelEditButton.Name = "CancelEditButton";
            this.CancelEditButton.Size = new System.Drawing.Size(100, 36);
            this.CancelEditButton.TabIndex = 2;
            this.CancelEditButton.Text = "キャンセル";
            this.CancelEditButton.UseVisualStyleBackColor = false;
            this.CancelEditButton.Click += new System.EventHandler(this.CancelEditButton_Click);
            // 
            // GuideLabel
            // 
            this.GuideLabel.AutoSize = true;
            this.GuideLabel.Location = new System.Drawing.Point(12, 12);
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new System.Drawing.Size(300, 19);
            this.GuideLabel.TabIndex = 3;
            this.GuideLabel.Text = "機種依存文字（変換前）と置換する文字（変換後）";
            // 
            // editCovertIni
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.CancelEditButton;
            this.ClientSize = new System.Drawing.Size(360, 405);
            this.Controls.Add(this.GuideLabel);
            this.Controls.Add(this.IniDataGridView);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.CancelEditButton);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "editCovertIni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "convert.ini編集";
            this.Load += new System.EventHandler(this.editCovertIni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.IniDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
