/*
 * Lets the user edit the shared defs.Config dictionary through a settings dialog. On load, the
 * controls are filled from stored keys, with 14 and 1 as defaults for the two renew-day fields.
 * The folder button picks the hand-history path and may fill in the nickname from its subfolders.
 * Save checks the fields in a fixed order and copies each one into defs.Config as soon as it
 * passes, logging progress through Form1.save2Log.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SpinlyzerData
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Keys missing from defs.Config leave their control in its designer state, except the two
        /// renew-day boxes, which get defaults.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // из конфига
            if (defs.Config.ContainsKey("PSHandHistoryPath")) textBox_PSHHpath.Text = defs.Config["PSHandHistoryPath"];

            if (defs.Config.ContainsKey("MyNickName")) textBox_myNickName.Text = defs.Config["MyNickName"];

            // With no Debug key the checkbox stays unchecked, and any stored value other than
            // "true" also unchecks it.
            if (defs.Config.ContainsKey("Debug"))
                if (defs.Config["Debug"] == "true") checkBox_Debug.Checked = true;
                else checkBox_Debug.Checked = false;

            // Values are kept as text, and neither here nor on save is there any check that they
            // are numbers.
            if (defs.Config.ContainsKey("RegRenewDays")) textBox_RegRenewDays.Text = defs.Config["RegRenewDays"];
            else textBox_RegRenewDays.Text = "14";

            if (defs.Config.ContainsKey("FishRenewDays")) textBox_FishRenewDays.Text = defs.Config["FishRenewDays"];
            else textBox_FishRenewDays.Text = "1";

            if (defs.Config.ContainsKey("SPINLyzerLogin")) textBox_SpZLogin.Text = defs.Config["SPINLyzerLogin"];
            if (defs.Config.ContainsKey("SPINLyzerPassword")) textBox_SpZPassword.Text = defs.Config["SPINLyzerPassword"];

        }

        public ConfigForm()
        {
            InitializeComponent();
        }

        private void button_SelectPSHHpath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dial = new FolderBrowserDialog();
            dial.ShowDialog();

            // A cancelled dialog leaves SelectedPath empty, because a new dialog is made on each
            // click, so the textbox is left unchanged and only the log line is written.
            if (!string.IsNullOrWhiteSpace(dial.SelectedPath))
            {
                textBox_PSHHpath.Text = dial.SelectedPath;

                // автоматическое вычисление ника (в папке должно быть только две папки, одна из которых "Tournaments")
                String[] dirs = Directory.GetDirectories(dial.SelectedPath);
                // The nickname is guessed only when there are exactly two subfolders, one named
                // "Tournaments", and the nickname box is empty. For example, subfolders
                // "Tournaments" and "X" give the nickname "X", while three subfolders, or two with
                // neither named "Tournaments", give no guess.
                if (dirs.Length == 2)
                    if (textBox_myNickName.Text.Length == 0)
                    {
                        if (Path.GetFileName(dirs[0]) == "Tournaments") textBox_myNickName.Text = Path.GetFileName(dirs[1]);
                        else if (Path.GetFileName(dirs[1]) == "Tournaments") textBox_myNickName.Text = Path.GetFileName(dirs[0]);

                        if (textBox_myNickName.Text.Length > 0) Form1.save2Log("Nickname autodetected: " + textBox_myNickName.Text);
                    }

                Form1.save2Log("HH path selected: " + dial.SelectedPath);
            }
            else Form1.save2Log("No HH path selected.");
        }

        /// <summary>
        /// Each field is checked and then written into defs.Config before the next check, in the
        /// order path, nickname, debug, login, password, reg days, fish days. An early return
        /// therefore leaves the keys before it already updated.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            // The path must exist as a directory at save time, not just be non-empty.
            if (textBox_PSHHpath.Text.Length <= 0 || !Directory.Exists(textBox_PSHHpath.Text))
            {
                MessageBox.Show("Путь к HandHistory PokerStars не указан или указан неверно!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("PSHandHistoryPath")) defs.Config["PSHandHistoryPath"] = textBox_PSHHpath.Text;
            else defs.Config.Add("PSHandHistoryPath", textBox_PSHHpath.Text);

            if (String.IsNullOrWhiteSpace(textBox_myNickName.Text))
            {
                MessageBox.Show("Не указан Nick Name на PokerStars!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("MyNickName")) defs.Config["MyNickName"] = textBox_myNickName.Text;
            else defs.Config.Add("MyNickName", textBox_myNickName.Text);

            // debug
            if (defs.Config.ContainsKey("Debug"))
            {
                if (checkBox_Debug.Checked) defs.Config["Debug"] = "true";
                else defs.Config["Debug"] = "false";
            }
            else
            {
                if (checkBox_Debug.Checked) defs.Config.Add("Debug", "true");
                else defs.Config.Add("Debug", "false");
            }

            if (String.IsNullOrWhiteSpace(textBox_SpZLogin.Text))
            {
                MessageBox.Show("Не указан логин к Спинлайзеру!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("SPINLyzerLogin")) defs.Config["SPINLyzerLogin"] = textBox_SpZLogin.Text;
            else defs.Config.Add("SPINLyzerLogin", textBox_SpZLogin.Text);

            if (String.IsNullOrWhiteSpace(textBox_SpZPassword.Text))
            {
                MessageBox.Show("Не указан пароль к Спинлайзеру!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("SPINLyzerPassword")) defs.Config["SPINLyzerPassword"]=textBox_SpZPassword.Text; 
            else defs.Config.Add("SPINLyzerPassword", textBox_SpZPassword.Text);

            // regs
            if (String.IsNullOrWhiteSpace(textBox_RegRenewDays.Text))
            {
                MessageBox.Show("Не указан срок обновления для регов!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("RegRenewDays")) defs.Config["RegRenewDays"] = textBox_RegRenewDays.Text;
            else defs.Config.Add("RegRenewDays", textBox_RegRenewDays.Text);

            // fishards
            if (String.IsNullOrWhiteSpace(textBox_FishRenewDays.Text))
            {
                MessageBox.Show("Не указан срок обновления для фишей!", "ERROR:");
                return;
            }

            if (defs.Config.ContainsKey("FishRenewDays")) defs.Config["FishRenewDays"] = textBox_FishRenewDays.Text;
            else defs.Config.Add("FishRenewDays", textBox_FishRenewDays.Text);

            // Reached only after every check has passed.
            Close();
            DialogResult = DialogResult.OK;
        }

    }
}
