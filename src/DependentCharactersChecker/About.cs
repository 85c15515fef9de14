/*
 * Shows a fixed-size About dialog naming the product and the running assembly's version; its OK
 * button closes it and, as accept and cancel button, also answers Enter and Escape.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace DependentCharactersChecker
{
    // バージョン情報
    public class About : Form
    {
        private Label ProductLabel;
        private Label VersionLabel;
        private Button OkButton;
        private IContainer components = null;

        public About()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates VersionLabel; before that call
            // the field is still null.
            this.VersionLabel.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void OkButton_Click(object sender, EventArgs e)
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
            this.ProductLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProductLabel
            // 
            this.ProductLabel.AutoSize = true;
            this.ProductLabel.Font = new System.Drawing.Font("Meiryo UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ProductLabel.Location = new System.Drawing.Point(20, 20);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(120, 30);
            this.ProductLabel.TabIndex = 0;
            this.ProductLabel.Text = "melvivan";
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(22, 62);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(120, 19);
            this.VersionLabel.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.OkButton.Location = new System.Drawing.Point(170, 100);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(100, 36);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // About
            // 
            this.AcceptButton = this.OkButton;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.OkButton;
            this.ClientSize = new System.Drawing.Size(290, 152);
            this.Controls.Add(this.ProductLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.OkButton);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "melvivanについて";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
