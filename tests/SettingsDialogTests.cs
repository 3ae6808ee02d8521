/*
 * Tests for two settings dialogs opened from the ribbon and for the dark-theme colouring of
 * controls. Each dialog test saves good values and reopens the dialog to see them. It then saves
 * bad values and checks that the message names the problem and that the stored setting is
 * unchanged. ResetSettings runs before and after each dialog test so that saved values do not
 * carry into other tests.
 */
using System.Drawing;

namespace OneKeyToolsPlus.Tests
{
    public class SettingsDialogTests
    {
        /// <summary>
        /// The save button's message is captured before the form is closed, and that message is
        /// returned.
        /// </summary>
        private static string Save(Form f)
        {
            string text = MessageOf(() => Click(f, "buttonDark1"));
            f.Close();
            return text;
        }

        [Fact]
        public void DesensitizationSavesTheWordAndRefusesAnEmptyOne()
        {
            Start("Presentation");
            ResetSettings();
            ClickRibbon("文字脱敏设置");
            var f = OpenForm<Desensitization>();
            Find<TextBoxPlus>(f, "textBoxPlus1").Text = "某某";
            Assert.Contains("修改成功", Save(f));
            ClickRibbon("文字脱敏设置");
            f = OpenForm<Desensitization>();
            Assert.Equal("某某", Find<TextBoxPlus>(f, "textBoxPlus1").Text);
            Find<TextBoxPlus>(f, "textBoxPlus1").Text = "";
            // An empty word is refused with a prompt to enter one, and the stored word stays "某某".
            Assert.Contains("请输入脱敏词", Save(f));
            Assert.Equal("某某", Properties.Settings.Default.DesensitizationWord);
            ResetSettings();
        }

        [Theory]
        [InlineData("1", "4", "行数必须为大于1的正整数")]
        [InlineData("3", "x", "列数参数有误")]
        public void RectangleGroupRefusesBadCountsAndKeepsTheSavedOnes(string rows, string columns, string message)
        {
            Start("Presentation");
            ResetSettings();
            ClickRibbon("平铺样机设置");
            var f = OpenForm<RectangleGroup>();
            Find<TextBoxPlus>(f, "textBoxPlus1").Text = "3";
            Find<TextBoxPlus>(f, "textBoxPlus2").Text = "4";
            Assert.Contains("已修改", Save(f));
            ClickRibbon("平铺样机设置");
            f = OpenForm<RectangleGroup>();
            Assert.Equal("4", Find<TextBoxPlus>(f, "textBoxPlus2").Text);
            Find<TextBoxPlus>(f, "textBoxPlus1").Text = rows;
            Find<TextBoxPlus>(f, "textBoxPlus2").Text = columns;
            Assert.Contains(message, Save(f));
            // Rows from textBoxPlus1 are stored in RecGroupH and columns from textBoxPlus2 in
            // RecGroupV. Both keep the 3 and 4 saved first.
            Assert.Equal(3, Properties.Settings.Default.RecGroupH);
            Assert.Equal(4, Properties.Settings.Default.RecGroupV);
            ResetSettings();
        }

        [Fact]
        public void DarkModeChangeGivesTheControlsTheThemeColours()
        {
            var f = new FormPlus();
            var button = new ButtonLight { Name = "buttonLight1" };
            var box = new TextBoxPlus { Name = "textBoxPlus1" };
            var title = new Label { Name = "label1" };
            f.Controls.AddRange(new Control[] { button, box, title });
            var dark = new DarkModeChange();
            // DarkThemeForm colours the form itself and DarkTheme colours its child controls, each
            // for the theme number given.
            dark.DarkThemeForm(f, 2);
            dark.DarkTheme(f, 2);
            Assert.Equal(Color.FromArgb(38, 37, 36), f.BackColor);
            Assert.Equal(Color.FromArgb(38, 38, 38), button.BackColor);
            Assert.Equal(Color.FromArgb(147, 147, 146), button.FlatAppearance.BorderColor);
            Assert.Equal(Color.FromArgb(54, 54, 54), box.BackColor);
            Assert.Equal(Color.FromArgb(240, 240, 240), title.ForeColor);
            // Switching to theme 3 recolours the same controls again, so each call sets the
            // colours for the theme it is given.
            dark.DarkTheme(f, 3);
            Assert.Equal(Color.White, button.BackColor);
            Assert.Equal(Color.FromArgb(210, 71, 38), title.ForeColor);
        }
    }
}
