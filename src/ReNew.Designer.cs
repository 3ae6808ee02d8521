namespace OneKeyToolsPlus
{
    partial class ReNew
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonDark1 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.checkBoxPlus1 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus2 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus3 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus4 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus5 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.buttonLight1 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.checkBoxPlus6 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus7 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.checkBoxPlus8 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.SuspendLayout();
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonDark1.Location = new System.Drawing.Point(30, 138);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(169, 32);
            this.buttonDark1.TabIndex = 1;
            this.buttonDark1.Text = "规整图形";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // checkBoxPlus1
            // 
            this.checkBoxPlus1.AutoSize = true;
            this.checkBoxPlus1.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus1.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus1.Location = new System.Drawing.Point(27, 49);
            this.checkBoxPlus1.Name = "checkBoxPlus1";
            this.checkBoxPlus1.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus1.TabIndex = 2;
            this.checkBoxPlus1.Text = "阴影";
            this.checkBoxPlus1.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus2
            // 
            this.checkBoxPlus2.AutoSize = true;
            this.checkBoxPlus2.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus2.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus2.Location = new System.Drawing.Point(90, 49);
            this.checkBoxPlus2.Name = "checkBoxPlus2";
            this.checkBoxPlus2.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus2.TabIndex = 2;
            this.checkBoxPlus2.Text = "映像";
            this.checkBoxPlus2.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus3
            // 
            this.checkBoxPlus3.AutoSize = true;
            this.checkBoxPlus3.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus3.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus3.Location = new System.Drawing.Point(153, 49);
            this.checkBoxPlus3.Name = "checkBoxPlus3";
            this.checkBoxPlus3.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus3.TabIndex = 2;
            this.checkBoxPlus3.Text = "发光";
            this.checkBoxPlus3.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus4
            // 
            this.checkBoxPlus4.AutoSize = true;
            this.checkBoxPlus4.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus4.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus4.Location = new System.Drawing.Point(27, 76);
            this.checkBoxPlus4.Name = "checkBoxPlus4";
            this.checkBoxPlus4.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus4.TabIndex = 2;
            this.checkBoxPlus4.Text = "柔边";
            this.checkBoxPlus4.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus5
            // 
            this.checkBoxPlus5.AutoSize = true;
            this.checkBoxPlus5.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus5.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus5.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus5.Location = new System.Drawing.Point(90, 76);
            this.checkBoxPlus5.Name = "checkBoxPlus5";
            this.checkBoxPlus5.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus5.TabIndex = 2;
            this.checkBoxPlus5.Text = "三维";
            this.checkBoxPlus5.UseVisualStyleBackColor = true;
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.Location = new System.Drawing.Point(30, 177);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(169, 32);
            this.buttonLight1.TabIndex = 3;
            this.buttonLight1.Text = "规整文本";
            this.buttonLight1.UseVisualStyleBackColor = true;
            this.buttonLight1.Click += new System.EventHandler(this.ButtonLight1_Click);
            // 
            // checkBoxPlus6
            // 
            this.checkBoxPlus6.AutoSize = true;
            this.checkBoxPlus6.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus6.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus6.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus6.Location = new System.Drawing.Point(27, 103);
            this.checkBoxPlus6.Name = "checkBoxPlus6";
            this.checkBoxPlus6.Size = new System.Drawing.Size(83, 21);
            this.checkBoxPlus6.TabIndex = 2;
            this.checkBoxPlus6.Text = "粗体(文本)";
            this.checkBoxPlus6.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus7
            // 
            this.checkBoxPlus7.AutoSize = true;
            this.checkBoxPlus7.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus7.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus7.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus7.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus7.Location = new System.Drawing.Point(116, 103);
            this.checkBoxPlus7.Name = "checkBoxPlus7";
            this.checkBoxPlus7.Size = new System.Drawing.Size(83, 21);
            this.checkBoxPlus7.TabIndex = 2;
            this.checkBoxPlus7.Text = "斜体(文本)";
            this.checkBoxPlus7.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus8
            // 
            this.checkBoxPlus8.AutoSize = true;
            this.checkBoxPlus8.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus8.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus8.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus8.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus8.Location = new System.Drawing.Point(153, 76);
            this.checkBoxPlus8.Name = "checkBoxPlus8";
            this.checkBoxPlus8.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus8.TabIndex = 2;
            this.checkBoxPlus8.Text = "线条";
            this.checkBoxPlus8.UseVisualStyleBackColor = true;
            // 
            // ReNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 232);
            this.Controls.Add(this.buttonLight1);
            this.Controls.Add(this.checkBoxPlus8);
            this.Controls.Add(this.checkBoxPlus5);
            this.Controls.Add(this.checkBoxPlus7);
            this.Controls.Add(this.checkBoxPlus6);
            this.Controls.Add(this.checkBoxPlus4);
            this.Controls.Add(this.checkBoxPlus3);
            this.Controls.Add(this.checkBoxPlus2);
            this.Controls.Add(this.checkBoxPlus1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "ReNew";
            this.Text = "形文规整";
            this.Load += new System.EventHandler(this.ReNew_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus1, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus2, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus3, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus4, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus6, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus7, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus5, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus8, 0);
            this.Controls.SetChildIndex(this.buttonLight1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ButtonDark buttonDark1;
        private CheckBoxPlus checkBoxPlus1;
        private CheckBoxPlus checkBoxPlus2;
        private CheckBoxPlus checkBoxPlus3;
        private CheckBoxPlus checkBoxPlus4;
        private CheckBoxPlus checkBoxPlus5;
        private ButtonLight buttonLight1;
        private CheckBoxPlus checkBoxPlus6;
        private CheckBoxPlus checkBoxPlus7;
        private CheckBoxPlus checkBoxPlus8;
    }
}
