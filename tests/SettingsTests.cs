/*
 * Tests that values saved in the settings dialog reach defs.Config and survive a write to and a
 * read from the config file.
 */
using System.IO;
using System.Windows.Forms;
using SpinlyzerData;
using Xunit;

namespace SpinlyzerData.Tests
{
    [Collection("program")]
    public class SettingsTests
    {
        [Fact]
        public void SavedDialogValuesAreWrittenAndReadBack()
        {
            string dir = TestEnv.NewWorkDir();
            string hhPath = Path.Combine(dir, "HH");
            var dialog = new ConfigForm();
            dialog.Show();
            // With no config file in the fresh folder, the dialog shows default renew days of 14
            // and 1.
            Assert.Equal("14", TestEnv.Find<TextBox>(dialog, "textBox_RegRenewDays").Text);
            Assert.Equal("1", TestEnv.Find<TextBox>(dialog, "textBox_FishRenewDays").Text);
            TestEnv.Find<TextBox>(dialog, "textBox_PSHHpath").Text = hhPath;
            TestEnv.Find<TextBox>(dialog, "textBox_myNickName").Text = "Hero";
            TestEnv.Find<CheckBox>(dialog, "checkBox_Debug").Checked = true;
            TestEnv.Find<TextBox>(dialog, "textBox_SpinlyzerLogin").Text = "me@example.org";
            TestEnv.Find<TextBox>(dialog, "textBox_SpinlyzerPassword").Text = "secret";
            TestEnv.Find<TextBox>(dialog, "textBox_RegRenewDays").Text = "7";
            // Clicking Save is what fills defs.Config and sets the dialog's result.
            TestEnv.Find<Button>(dialog, "button_Save").PerformClick();

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            var expected = new System.Collections.Generic.Dictionary<string, string>
            {
                ["PSHandHistoryPath"] = hhPath, ["MyNickName"] = "Hero", ["Debug"] = "true",
                ["SPINLyzerLogin"] = "me@example.org", ["SPINLyzerPassword"] = "secret",
                ["RegRenewDays"] = "7", ["FishRenewDays"] = "1",
            };
            Assert.Equal(expected, defs.Config);

            // The program writes the config file; a later start reads it back without the dialog.
            TestEnv.CallPrivate(new Form1(), "SaveConfig");
            // Clearing first makes sure the values seen afterwards come from the file, not from
            // memory.
            defs.Config.Clear();
            TestEnv.CallPrivate(new Form1(), "LoadConfig");
            // Dictionary equality needs the same keys and values, so a key lost or added on the
            // way fails.
            Assert.Equal(expected, defs.Config);
        }
    }
}
