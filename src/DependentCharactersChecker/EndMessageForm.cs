/*
 * Shows a finished-processing dialog with two counts that the caller assigns to the public fields
 * after construction. The Load handler, not the constructor, copies them into the labels, so the
 * fields must be set before the form is first shown, and later changes are not displayed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DependentCharactersChecker
{
    // 処理結果の表示
    public class EndMessageForm : Form
    {
        /// <summary>
        /// Stays 0 unless the caller assigns it, and the dialog then reports 0件.
        /// </summary>
        public int totalDependCount = 0;
        public int totalConvertCount = 0;
        private Label MessageLabel;
        private Label DependCountLabel;
        private Label ConvertCountLabel;
        private Button CloseButton;
        private IContainer components = null;

        public EndMessageForm()
        {
            InitializeComponent();
        }

        private void EndMessageForm_Load(object sender, EventArgs e)
        {
            this.DependCountLabel.Text = "機種依存文字：" + totalDependCount.ToString() + "件";
            this.ConvertCountLabel.Text = "置換した文字：" + totalConvertCount.ToString() + "件";
        }

        private void CloseButton_Click(object sender, EventArgs e)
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.DependCountLabel = new System.Windows.Forms.Label();
            this.ConvertCountLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.Location = new System.Drawing.Point(20, 20);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(200, 19);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "処理が完了しました。";
            // 
            // DependCountLabel
            // 
            this.DependCountLabel.AutoSize = true;
            this.DependCountLabel.Location = new System.Drawing.Point(20, 55);
            this.DependCountLabel.Name = "DependCountLabel";
            this.DependCountLabel.Size = new System.Drawing.Size(200, 19);
            this.DependCountLabel.TabIndex = 1;
            // 
            // ConvertCountLabel
            // 
            this.ConvertCountLabel.AutoSize = true;
            this.ConvertCountLabel.Location = new System.Drawing.Point(20, 85);
            this.ConvertCountLabel.Name = "ConvertCountLabel";
            this.ConvertCountLabel.Size = new System.Drawing.Size(200, 19);
            this.ConvertCountLabel.TabIndex = 2;
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.CloseButton.Location = new System.Drawing.Point(190, 120);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 36);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // EndMessageForm
            // 
            this.AcceptButton = this.CloseButton;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(310, 172);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.DependCountLabel);
            this.Controls.Add(this.ConvertCountLabel);
            this.Controls.Add(this.CloseButton);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EndMessageForm";
            this.Text = "処理結果";
            this.Load += new System.EventHandler(this.EndMessageForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
