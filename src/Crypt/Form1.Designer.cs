namespace Crypt
{
    using System;
    using System.Windows.Forms;

    public partial class Form1
    {
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageCrypt;
        private System.Windows.Forms.TextBox txtBoxPassword;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnDonar;
        private System.Windows.Forms.TabPage tabPageAcerdaDe;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.CheckBox chBoxDeleteFile;
        private System.Windows.Forms.CheckBox chBoxAddExt;
        private System.Windows.Forms.CheckBox chBoxKeepExt;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.LinkLabel lnkLblWebpage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkLblCheckUpdate;
        private System.Windows.Forms.PictureBox iconAbout;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support – do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageCrypt = new System.Windows.Forms.TabPage();
            this.chBoxDeleteFile = new System.Windows.Forms.CheckBox();
            this.chBoxAddExt = new System.Windows.Forms.CheckBox();
            this.chBoxKeepExt = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtBoxPassword = new System.Windows.Forms.TextBox();
            this.tabPageAcerdaDe = new System.Windows.Forms.TabPage();
            this.iconAbout = new System.Windows.Forms.PictureBox();
            this.lnkLblCheckUpdate = new System.Windows.Forms.LinkLabel();
            this.lnkLblWebpage = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnDonar = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageCrypt.SuspendLayout();
            this.tabPageAcerdaDe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconAbout)).BeginInit();
            this.SuspendLayout();
            //
            // tabControl
            //
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageCrypt);
            this.tabControl.Controls.Add(this.tabPageAcerdaDe);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            //
            // tabPageCrypt
            //
            this.tabPageCrypt.BackColor = System.Drawing.Color.White;
            this.tabPageCrypt.Controls.Add(this.chBoxDeleteFile);
            this.tabPageCrypt.Controls.Add(this.chBoxAddExt);
            this.tabPageCrypt.Controls.Add(this.chBoxKeepExt);
            this.tabPageCrypt.Controls.Add(this.lblPassword);
            this.tabPageCrypt.Controls.Add(this.txtBoxPassword);
            resources.ApplyResources(this.tabPageCrypt, "tabPageCrypt");
            this.tabPageCrypt.Name = "tabPageCrypt";
            //
            // chBoxDeleteFile
            //
            resources.ApplyResources(this.chBoxDeleteFile, "chBoxDeleteFile");
            this.chBoxDeleteFile.Name = "chBoxDeleteFile";
            this.chBoxDeleteFile.UseVisualStyleBackColor = true;
            //
            // chBoxAddExt
            //
            resources.ApplyResources(this.chBoxAddExt, "chBoxAddExt");
            this.chBoxAddExt.Name = "chBoxAddExt";
            this.chBoxAddExt.UseVisualStyleBackColor = true;
            //
            // chBoxKeepExt
            //
            resources.ApplyResources(this.chBoxKeepExt, "chBoxKeepExt");
            this.chBoxKeepExt.Name = "chBoxKeepExt";
            this.chBoxKeepExt.UseVisualStyleBackColor = true;
            //
            // lblPassword
            //
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            //
            // txtBoxPassword
            //
            resources.ApplyResources(this.txtBoxPassword, "txtBoxPassword");
            this.txtBoxPassword.Name = "txtBoxPassword";
            this.txtBoxPassword.UseSystemPasswordChar = true;
            this.txtBoxPassword.TextChanged += new System.EventHandler(this.txtBoxPassword_TextChanged);
            //
            // tabPageAcerdaDe
            //
            this.tabPageAcerdaDe.BackColor = System.Drawing.Color.White;
            this.tabPageAcerdaDe.Controls.Add(this.btnDonar);
            this.tabPageAcerdaDe.Controls.Add(this.iconAbout);
            this.tabPageAcerdaDe.Controls.Add(this.lnkLblCheckUpdate);
            this.tabPageAcerdaDe.Controls.Add(this.lnkLblWebpage);
            this.tabPageAcerdaDe.Controls.Add(this.label2);
            this.tabPageAcerdaDe.Controls.Add(this.label1);
            this.tabPageAcerdaDe.Controls.Add(this.lblVersion);
            resources.ApplyResources(this.tabPageAcerdaDe, "tabPageAcerdaDe");
            this.tabPageAcerdaDe.Name = "tabPageAcerdaDe";
            //
            // iconAbout
            //
            resources.ApplyResources(this.iconAbout, "iconAbout");
            this.iconAbout.Name = "iconAbout";
            this.iconAbout.TabStop = false;
            //
            // lnkLblCheckUpdate
            //
            resources.ApplyResources(this.lnkLblCheckUpdate, "lnkLblCheckUpdate");
            this.lnkLblCheckUpdate.Name = "lnkLblCheckUpdate";
            this.lnkLblCheckUpdate.TabStop = true;
            this.lnkLblCheckUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblCheckUpdate_LinkClicked);
            //
            // lnkLblWebpage
            //
            resources.ApplyResources(this.lnkLblWebpage, "lnkLblWebpage");
            this.lnkLblWebpage.Name = "lnkLblWebpage";
            this.lnkLblWebpage.TabStop = true;
            this.lnkLblWebpage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblWebpage_LinkClicked);
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // lblVersion
            //
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOk
            //
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // progressBar
            //
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            //
            // btnDonar
            //
            resources.ApplyResources(this.btnDonar, "btnDonar");
            this.btnDonar.BackColor = System.Drawing.Color.Gold;
            this.btnDonar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnDonar.Name = "btnDonar";
            this.btnDonar.UseVisualStyleBackColor = false;
            this.btnDonar.Click += new System.EventHandler(this.btnDonar_Click);
            //
            // Form1
            //
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageCrypt.ResumeLayout(false);
            this.tabPageCrypt.PerformLayout();
            this.tabPageAcerdaDe.ResumeLayout(false);
            this.tabPageAcerdaDe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconAbout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
