namespace SpinlyzerData
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.text_PSHHpath = new System.Windows.Forms.Label();
            this.text_myNickName = new System.Windows.Forms.Label();
            this.checkBox_Debug = new System.Windows.Forms.CheckBox();
            this.textBox_myNickName = new System.Windows.Forms.TextBox();
            this.textBox_PSHHpath = new System.Windows.Forms.TextBox();
            this.button_SelectPSHHpath = new System.Windows.Forms.Button();
            this.text_SelectPSHHpath1 = new System.Windows.Forms.Label();
            this.text_SelectPSHHpath2 = new System.Windows.Forms.Label();
            this.text_SpZLogin = new System.Windows.Forms.Label();
            this.text_SpZPassword = new System.Windows.Forms.Label();
            this.textBox_SpZLogin = new System.Windows.Forms.TextBox();
            this.textBox_SpZPassword = new System.Windows.Forms.TextBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.text_Renew1 = new System.Windows.Forms.Label();
            this.text_Regs = new System.Windows.Forms.Label();
            this.text_Fish = new System.Windows.Forms.Label();
            this.textBox_RegRenewDays = new System.Windows.Forms.TextBox();
            this.textBox_FishRenewDays = new System.Windows.Forms.TextBox();
            this.text_days1 = new System.Windows.Forms.Label();
            this.text_days2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // text_PSHHpath
            // 
            this.text_PSHHpath.AutoSize = true;
            this.text_PSHHpath.Location = new System.Drawing.Point(11, 43);
            this.text_PSHHpath.Name = "text_PSHHpath";
            this.text_PSHHpath.Size = new System.Drawing.Size(203, 13);
            this.text_PSHHpath.TabIndex = 0;
            this.text_PSHHpath.Text = "Путь к HandHistory клиента PokerStars:";
            // 
            // text_myNickName
            // 
            this.text_myNickName.AutoSize = true;
            this.text_myNickName.Location = new System.Drawing.Point(11, 15);
            this.text_myNickName.Name = "text_myNickName";
            this.text_myNickName.Size = new System.Drawing.Size(111, 13);
            this.text_myNickName.TabIndex = 1;
            this.text_myNickName.Text = "Мой ник на Старзах:";
            // 
            // checkBox_Debug
            // 
            this.checkBox_Debug.AutoSize = true;
            this.checkBox_Debug.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_Debug.Location = new System.Drawing.Point(330, 15);
            this.checkBox_Debug.Name = "checkBox_Debug";
            this.checkBox_Debug.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox_Debug.Size = new System.Drawing.Size(78, 17);
            this.checkBox_Debug.TabIndex = 2;
            this.checkBox_Debug.Text = "Debug log:";
            this.checkBox_Debug.UseVisualStyleBackColor = true;
            // 
            // textBox_myNickName
            // 
            this.textBox_myNickName.Location = new System.Drawing.Point(128, 12);
            this.textBox_myNickName.Name = "textBox_myNickName";
            this.textBox_myNickName.Size = new System.Drawing.Size(158, 20);
            this.textBox_myNickName.TabIndex = 3;
            // 
            // textBox_PSHHpath
            // 
            this.textBox_PSHHpath.Location = new System.Drawing.Point(14, 59);
            this.textBox_PSHHpath.Name = "textBox_PSHHpath";
            this.textBox_PSHHpath.Size = new System.Drawing.Size(394, 20);
            this.textBox_PSHHpath.TabIndex = 4;
            // 
            // button_SelectPSHHpath
            // 
            this.button_SelectPSHHpath.Location = new System.Drawing.Point(310, 90);
            this.button_SelectPSHHpath.Name = "button_SelectPSHHpath";
            this.button_SelectPSHHpath.Size = new System.Drawing.Size(98, 23);
            this.button_SelectPSHHpath.TabIndex = 5;
            this.button_SelectPSHHpath.Text = "Указать путь";
            this.button_SelectPSHHpath.UseVisualStyleBackColor = true;
            this.button_SelectPSHHpath.Click += new System.EventHandler(this.button_SelectPSHHpath_Click);
            // 
            // text_SelectPSHHpath1
            // 
            this.text_SelectPSHHpath1.AutoSize = true;
            this.text_SelectPSHHpath1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_SelectPSHHpath1.Location = new System.Drawing.Point(11, 90);
            this.text_SelectPSHHpath1.Name = "text_SelectPSHHpath1";
            this.text_SelectPSHHpath1.Size = new System.Drawing.Size(217, 13);
            this.text_SelectPSHHpath1.TabIndex = 6;
            this.text_SelectPSHHpath1.Text = "Посмотреть можно в клиенте PokerStars,";
            // 
            // text_SelectPSHHpath2
            // 
            this.text_SelectPSHHpath2.AutoSize = true;
            this.text_SelectPSHHpath2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_SelectPSHHpath2.Location = new System.Drawing.Point(12, 107);
            this.text_SelectPSHHpath2.Name = "text_SelectPSHHpath2";
            this.text_SelectPSHHpath2.Size = new System.Drawing.Size(274, 13);
            this.text_SelectPSHHpath2.TabIndex = 7;
            this.text_SelectPSHHpath2.Text = "     Настройки/Settings -- Playing History -- Hand History";
            // 
            // text_SpZLogin
            // 
            this.text_SpZLogin.AutoSize = true;
            this.text_SpZLogin.Location = new System.Drawing.Point(11, 138);
            this.text_SpZLogin.Name = "text_SpinlyzerLogin";
            this.text_SpZLogin.Size = new System.Drawing.Size(85, 13);
            this.text_SpZLogin.TabIndex = 8;
            this.text_SpZLogin.Text = "SpinLyzer Login:";
            // 
            // text_SpZPassword
            // 
            this.text_SpZPassword.AutoSize = true;
            this.text_SpZPassword.Location = new System.Drawing.Point(11, 159);
            this.text_SpZPassword.Name = "text_SpinlyzerPassword";
            this.text_SpZPassword.Size = new System.Drawing.Size(105, 13);
            this.text_SpZPassword.TabIndex = 9;
            this.text_SpZPassword.Text = "SpinLyzer Password:";
            // 
            // textBox_SpZLogin
            // 
            this.textBox_SpZLogin.Location = new System.Drawing.Point(128, 135);
            this.textBox_SpZLogin.Name = "textBox_SpinlyzerLogin";
            this.textBox_SpZLogin.Size = new System.Drawing.Size(172, 20);
            this.textBox_SpZLogin.TabIndex = 10;
            // 
            // textBox_SpZPassword
            // 
            this.textBox_SpZPassword.Location = new System.Drawing.Point(128, 156);
            this.textBox_SpZPassword.Name = "textBox_SpinlyzerPassword";
            this.textBox_SpZPassword.Size = new System.Drawing.Size(172, 20);
            this.textBox_SpZPassword.TabIndex = 10;
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(313, 222);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(96, 23);
            this.button_Save.TabIndex = 11;
            this.button_Save.Text = "Сохранить";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // text_Renew1
            // 
            this.text_Renew1.AutoSize = true;
            this.text_Renew1.Location = new System.Drawing.Point(34, 189);
            this.text_Renew1.Name = "text_Renew1";
            this.text_Renew1.Size = new System.Drawing.Size(88, 13);
            this.text_Renew1.TabIndex = 12;
            this.text_Renew1.Text = "Обновлять кэш:";
            // 
            // text_Regs
            // 
            this.text_Regs.AutoSize = true;
            this.text_Regs.Location = new System.Drawing.Point(125, 189);
            this.text_Regs.Name = "text_Regs";
            this.text_Regs.Size = new System.Drawing.Size(76, 13);
            this.text_Regs.TabIndex = 14;
            this.text_Regs.Text = "Реги:     раз в";
            // 
            // text_Fish
            // 
            this.text_Fish.AutoSize = true;
            this.text_Fish.Location = new System.Drawing.Point(124, 211);
            this.text_Fish.Name = "text_Fish";
            this.text_Fish.Size = new System.Drawing.Size(77, 13);
            this.text_Fish.TabIndex = 14;
            this.text_Fish.Text = "Фиши:   раз в";
            // 
            // textBox_RegRenewDays
            // 
            this.textBox_RegRenewDays.Location = new System.Drawing.Point(207, 186);
            this.textBox_RegRenewDays.Name = "textBox_RegRenewDays";
            this.textBox_RegRenewDays.Size = new System.Drawing.Size(30, 20);
            this.textBox_RegRenewDays.TabIndex = 15;
            // 
            // textBox_FishRenewDays
            // 
            this.textBox_FishRenewDays.Location = new System.Drawing.Point(207, 208);
            this.textBox_FishRenewDays.Name = "textBox_FishRenewDays";
            this.textBox_FishRenewDays.Size = new System.Drawing.Size(30, 20);
            this.textBox_FishRenewDays.TabIndex = 15;
            // 
            // text_days1
            // 
            this.text_days1.AutoSize = true;
            this.text_days1.Location = new System.Drawing.Point(243, 189);
            this.text_days1.Name = "text_days1";
            this.text_days1.Size = new System.Drawing.Size(31, 13);
            this.text_days1.TabIndex = 16;
            this.text_days1.Text = "дней";
            // 
            // text_days2
            // 
            this.text_days2.AutoSize = true;
            this.text_days2.Location = new System.Drawing.Point(243, 211);
            this.text_days2.Name = "text_days2";
            this.text_days2.Size = new System.Drawing.Size(31, 13);
            this.text_days2.TabIndex = 16;
            this.text_days2.Text = "дней";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 257);
            this.Controls.Add(this.text_days2);
            this.Controls.Add(this.text_days1);
            this.Controls.Add(this.textBox_FishRenewDays);
            this.Controls.Add(this.textBox_RegRenewDays);
            this.Controls.Add(this.text_Fish);
            this.Controls.Add(this.text_Regs);
            this.Controls.Add(this.text_Renew1);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.textBox_SpZPassword);
            this.Controls.Add(this.textBox_SpZLogin);
            this.Controls.Add(this.text_SpZPassword);
            this.Controls.Add(this.text_SpZLogin);
            this.Controls.Add(this.text_SelectPSHHpath2);
            this.Controls.Add(this.text_SelectPSHHpath1);
            this.Controls.Add(this.button_SelectPSHHpath);
            this.Controls.Add(this.textBox_PSHHpath);
            this.Controls.Add(this.textBox_myNickName);
            this.Controls.Add(this.checkBox_Debug);
            this.Controls.Add(this.text_myNickName);
            this.Controls.Add(this.text_PSHHpath);
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SELBEFEN: Spinlyzer Config";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label text_PSHHpath;
        private System.Windows.Forms.Label text_myNickName;
        private System.Windows.Forms.CheckBox checkBox_Debug;
        private System.Windows.Forms.TextBox textBox_myNickName;
        private System.Windows.Forms.TextBox textBox_PSHHpath;
        private System.Windows.Forms.Button button_SelectPSHHpath;
        private System.Windows.Forms.Label text_SelectPSHHpath1;
        private System.Windows.Forms.Label text_SelectPSHHpath2;
        private System.Windows.Forms.Label text_SpZLogin;
        private System.Windows.Forms.Label text_SpZPassword;
        private System.Windows.Forms.TextBox textBox_SpZLogin;
        private System.Windows.Forms.TextBox textBox_SpZPassword;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Label text_Renew1;
        private System.Windows.Forms.Label text_Regs;
        private System.Windows.Forms.Label text_Fish;
        private System.Windows.Forms.TextBox textBox_RegRenewDays;
        private System.Windows.Forms.TextBox textBox_FishRenewDays;
        private System.Windows.Forms.Label text_days1;
        private System.Windows.Forms.Label text_days2;

    }
}
