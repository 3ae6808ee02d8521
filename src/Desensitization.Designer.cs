namespace OneKeyToolsPlus
{
    partial class Desensitization
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxPlus1 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.buttonDark1 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.labelN1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxPlus1
            // 
            this.textBoxPlus1.AllowReturn = false;
            this.textBoxPlus1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.textBoxPlus1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.textBoxPlus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus1.EmptyText = "在此输入";
            this.textBoxPlus1.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.textBoxPlus1.HotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.textBoxPlus1.Location = new System.Drawing.Point(72, 47);
            this.textBoxPlus1.Multiline = true;
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(129, 24);
            this.textBoxPlus1.TabIndex = 1;
            this.textBoxPlus1.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus1.WordWrap = false;
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonDark1.Location = new System.Drawing.Point(25, 82);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(176, 32);
            this.buttonDark1.TabIndex = 2;
            this.buttonDark1.Text = "修改";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelN1.Location = new System.Drawing.Point(22, 51);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(44, 17);
            this.labelN1.TabIndex = 5;
            this.labelN1.Text = "脱敏词";
            this.labelN1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Desensitization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 133);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.buttonDark1);
            this.Controls.Add(this.textBoxPlus1);
            this.Name = "Desensitization";
            this.Text = "文字脱敏设置";
            this.Load += new System.EventHandler(this.Desensitization_Load);
            this.Controls.SetChildIndex(this.textBoxPlus1, 0);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.labelN1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextBoxPlus textBoxPlus1;
        private ButtonDark buttonDark1;
        private System.Windows.Forms.Label labelN1;
    }
}
