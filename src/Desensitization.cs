/*
 * Settings window for the desensitization word. On load it applies the saved theme and shows the
 * stored word, and the button saves a non-empty entry to user settings.
 */
using System;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class Desensitization : FormPlus
    {
        public Desensitization()
        {
            InitializeComponent();
        }

        private void Desensitization_Load(object sender, EventArgs e)
        {
            // Both calls read the same saved DarkMode value, so the window and its controls share
            // one palette.
            DarkModeChange dark = new DarkModeChange();
            dark.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dark.DarkTheme(this, Properties.Settings.Default.DarkMode);
            this.textBoxPlus1.Text = Properties.Settings.Default.DesensitizationWord;
        }
        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            string fword = textBoxPlus1.Text;
            // Only empty text is rejected; text made only of spaces passes and is saved.
            if (fword.Length > 0)
            {
                Properties.Settings.Default.DesensitizationWord = fword;
                Properties.Settings.Default.Save();
                MessageBox.Show("修改成功");
            }
            else
            {
                MessageBox.Show("请输入脱敏词");
            }

        }
    }
}
