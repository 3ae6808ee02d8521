/*
 * Settings dialog that edits the row and column counts saved as RecGroupH and RecGroupV in the
 * application settings. On load, both text boxes are filled from the saved values. The button
 * handler checks both entries and saves them only if each is an integer of at least 2. Otherwise
 * it shows a message and leaves the settings unchanged.
 */
using System;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public class RectangleGroup : FormPlus
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelN2;
        private System.Windows.Forms.Label labelN1;
        private TextBoxPlus textBoxPlus2;
        private TextBoxPlus textBoxPlus1;
        private ButtonDark buttonDark1;

        public RectangleGroup()
        {
            InitializeComponent();
        }

        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            int Hnums = 5;
            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text, and the catch turns
                // that into a message; a parsed value below 2, such as "1", returns early with its
                // own message.
                Hnums = int.Parse(textBoxPlus1.Text.Trim());
                if (Hnums < 2)
                {
                    MessageBox.Show("行数必须为大于1的正整数");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("行数参数有误，只能是大于1的正整数");
                return;
            }
            int Vnums = 5;
            try
            {
                Vnums = int.Parse(textBoxPlus2.Text.Trim());
                if(Vnums < 2)
                {
                    MessageBox.Show("列数必须为大于1的正整数");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("列数参数有误，只能是大于1的正整数");
                return;
            }

            // Reached only when both counts passed their checks; Save persists them so that the
            // next Load of this form shows them.
            Properties.Settings.Default.RecGroupH = Hnums;
            Properties.Settings.Default.RecGroupV = Vnums;
            Properties.Settings.Default.Save();
            MessageBox.Show("已修改");
        }

        private void RectangleGroup_Load(object sender, EventArgs e)
        {
            this.textBoxPlus1.Text = Properties.Settings.Default.RecGroupH.ToString();
            this.textBoxPlus2.Text = Properties.Settings.Default.RecGroupV.ToString();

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
            this.components = new System.ComponentModel.Container();
            this.labelN2 = new System.Windows.Forms.Label();
            this.labelN1 = new System.Windows.Forms.Label();
            this.textBoxPlus2 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.textBoxPlus1 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.buttonDark1 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.SuspendLayout();
            // 
            // labelN2
            // 
            this.labelN2.AutoSize = true;
            this.labelN2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN2.Location = new System.Drawing.Point(29, 82);
            this.labelN2.Name = "labelN2";
            this.labelN2.Size = new System.Drawing.Size(32, 17);
            this.labelN2.TabIndex = 6;
            this.labelN2.Text = "列数";
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN1.Location = new System.Drawing.Point(29, 51);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(32, 17);
            this.labelN1.TabIndex = 7;
            this.labelN1.Text = "行数";
            // 
            // textBoxPlus2
            // 
            this.textBoxPlus2.AllowReturn = false;
            this.textBoxPlus2.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus2.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus2.EmptyText = "在此输入";
            this.textBoxPlus2.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus2.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus2.Location = new System.Drawing.Point(71, 78);
            this.textBoxPlus2.Multiline = true;
            this.textBoxPlus2.Name = "textBoxPlus2";
            this.textBoxPlus2.Size = new System.Drawing.Size(90, 24);
            this.textBoxPlus2.TabIndex = 9;
            this.textBoxPlus2.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus2.WordWrap = false;
            // 
            // textBoxPlus1
            // 
            this.textBoxPlus1.AllowReturn = false;
            this.textBoxPlus1.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus1.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus1.EmptyText = "在此输入";
            this.textBoxPlus1.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus1.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus1.Location = new System.Drawing.Point(71, 48);
            this.textBoxPlus1.Multiline = true;
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(90, 24);
            this.textBoxPlus1.TabIndex = 8;
            this.textBoxPlus1.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus1.WordWrap = false;
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonDark1.Location = new System.Drawing.Point(32, 113);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(129, 32);
            this.buttonDark1.TabIndex = 10;
            this.buttonDark1.Text = "修改参数";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // RectangleGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 172);
            this.Controls.Add(this.labelN2);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.textBoxPlus2);
            this.Controls.Add(this.textBoxPlus1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "RectangleGroup";
            this.Text = "平铺样机设置";
            this.Load += new System.EventHandler(this.RectangleGroup_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.textBoxPlus1, 0);
            this.Controls.SetChildIndex(this.textBoxPlus2, 0);
            this.Controls.SetChildIndex(this.labelN1, 0);
            this.Controls.SetChildIndex(this.labelN2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
