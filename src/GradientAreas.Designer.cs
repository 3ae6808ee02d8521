namespace OneKeyToolsPlus
{
    partial class GradientAreas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradientAreas));
            this.buttonDark1 = new ButtonDark(this.components);
            this.trackBarPlus1 = new TrackBarPlus(this.components);
            this.textBoxPlus1 = new TextBoxPlus(this.components);
            this.labelN0 = new System.Windows.Forms.Label();
            this.trackBarPlus2 = new TrackBarPlus(this.components);
            this.textBoxPlus2 = new TextBoxPlus(this.components);
            this.labelN1 = new System.Windows.Forms.Label();
            this.trackBarPlus3 = new TrackBarPlus(this.components);
            this.textBoxPlus3 = new TextBoxPlus(this.components);
            this.labelN2 = new System.Windows.Forms.Label();
            this.trackBarPlus4 = new TrackBarPlus(this.components);
            this.textBoxPlus4 = new TextBoxPlus(this.components);
            this.labelN3 = new System.Windows.Forms.Label();
            this.trackBarPlus5 = new TrackBarPlus(this.components);
            this.textBoxPlus5 = new TextBoxPlus(this.components);
            this.labelN4 = new System.Windows.Forms.Label();
            this.buttonLight1 = new ButtonLight(this.components);
            this.buttonLight2 = new ButtonLight(this.components);
            this.buttonLight3 = new ButtonLight(this.components);
            this.textBoxPlus6 = new TextBoxPlus(this.components);
            this.buttonLight4 = new ButtonLight(this.components);
            this.buttonLight5 = new ButtonLight(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.listBoxPlus1 = new ListBoxPlus();
            this.contextMenuStripPlus1 = new ContextMenuStripPlus(this.components);
            this.CopyItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteRepeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OrderByItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.SelFromPosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelFromColToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPlus1.SuspendLayout();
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
            this.buttonDark1.Location = new System.Drawing.Point(261, 40);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(58, 32);
            this.buttonDark1.TabIndex = 1;
            this.buttonDark1.Text = "读取";
            this.toolTip1.SetToolTip(this.buttonDark1, "读取或刷新所选矢量形状的填充颜色");
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.GetItems);
            // 
            // trackBarPlus1
            // 
            this.trackBarPlus1.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus1.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus1.Location = new System.Drawing.Point(77, 311);
            this.trackBarPlus1.MaxNum = 100;
            this.trackBarPlus1.MinNum = 0;
            this.trackBarPlus1.Name = "trackBarPlus1";
            this.trackBarPlus1.Size = new System.Drawing.Size(167, 21);
            this.trackBarPlus1.TabIndex = 2;
            this.trackBarPlus1.Text = "trackBarPlus1";
            this.trackBarPlus1.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus1.TickVisible = false;
            this.trackBarPlus1.Value = 0;
            this.trackBarPlus1.Click += new System.EventHandler(this.TrackBarPlus1_Click);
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
            this.textBoxPlus1.Location = new System.Drawing.Point(261, 307);
            this.textBoxPlus1.Multiline = true;
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(57, 25);
            this.textBoxPlus1.TabIndex = 3;
            this.textBoxPlus1.Text = "0";
            this.textBoxPlus1.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus1.WordWrap = false;
            this.textBoxPlus1.TextChanged += new System.EventHandler(this.TextBoxPlus1_TextChanged);
            this.textBoxPlus1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPlus1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelN0
            // 
            this.labelN0.AutoSize = true;
            this.labelN0.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN0.Location = new System.Drawing.Point(34, 312);
            this.labelN0.Name = "labelN0";
            this.labelN0.Size = new System.Drawing.Size(32, 17);
            this.labelN0.TabIndex = 0;
            this.labelN0.Text = "位置";
            // 
            // trackBarPlus2
            // 
            this.trackBarPlus2.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus2.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus2.Location = new System.Drawing.Point(77, 341);
            this.trackBarPlus2.MaxNum = 100;
            this.trackBarPlus2.MinNum = 0;
            this.trackBarPlus2.Name = "trackBarPlus2";
            this.trackBarPlus2.Size = new System.Drawing.Size(167, 21);
            this.trackBarPlus2.TabIndex = 4;
            this.trackBarPlus2.Text = "trackBarPlus1";
            this.trackBarPlus2.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus2.TickVisible = false;
            this.trackBarPlus2.Value = 0;
            this.trackBarPlus2.Click += new System.EventHandler(this.TrackBarPlus2_Click);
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
            this.textBoxPlus2.Location = new System.Drawing.Point(261, 337);
            this.textBoxPlus2.Multiline = true;
            this.textBoxPlus2.Name = "textBoxPlus2";
            this.textBoxPlus2.Size = new System.Drawing.Size(57, 25);
            this.textBoxPlus2.TabIndex = 5;
            this.textBoxPlus2.Text = "0";
            this.textBoxPlus2.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus2.WordWrap = false;
            this.textBoxPlus2.TextChanged += new System.EventHandler(this.TextBoxPlus2_TextChanged);
            this.textBoxPlus2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPlus2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN1.Location = new System.Drawing.Point(22, 342);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(44, 17);
            this.labelN1.TabIndex = 0;
            this.labelN1.Text = "透明度";
            // 
            // trackBarPlus3
            // 
            this.trackBarPlus3.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus3.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus3.Location = new System.Drawing.Point(77, 371);
            this.trackBarPlus3.MaxNum = 255;
            this.trackBarPlus3.MinNum = 0;
            this.trackBarPlus3.Name = "trackBarPlus3";
            this.trackBarPlus3.Size = new System.Drawing.Size(167, 21);
            this.trackBarPlus3.TabIndex = 6;
            this.trackBarPlus3.Text = "trackBarPlus1";
            this.trackBarPlus3.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus3.TickVisible = false;
            this.trackBarPlus3.Value = 0;
            this.trackBarPlus3.Click += new System.EventHandler(this.TrackBarPlus3_Click);
            // 
            // textBoxPlus3
            // 
            this.textBoxPlus3.AllowReturn = false;
            this.textBoxPlus3.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus3.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus3.EmptyText = "在此输入";
            this.textBoxPlus3.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus3.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus3.Location = new System.Drawing.Point(261, 367);
            this.textBoxPlus3.Multiline = true;
            this.textBoxPlus3.Name = "textBoxPlus3";
            this.textBoxPlus3.Size = new System.Drawing.Size(57, 25);
            this.textBoxPlus3.TabIndex = 7;
            this.textBoxPlus3.Text = "0";
            this.textBoxPlus3.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus3.WordWrap = false;
            this.textBoxPlus3.TextChanged += new System.EventHandler(this.TextBoxPlus3_TextChanged);
            this.textBoxPlus3.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPlus3.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelN2
            // 
            this.labelN2.AutoSize = true;
            this.labelN2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN2.Location = new System.Drawing.Point(34, 372);
            this.labelN2.Name = "labelN2";
            this.labelN2.Size = new System.Drawing.Size(32, 17);
            this.labelN2.TabIndex = 0;
            this.labelN2.Text = "色调";
            // 
            // trackBarPlus4
            // 
            this.trackBarPlus4.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus4.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus4.Location = new System.Drawing.Point(77, 401);
            this.trackBarPlus4.MaxNum = 255;
            this.trackBarPlus4.MinNum = 0;
            this.trackBarPlus4.Name = "trackBarPlus4";
            this.trackBarPlus4.Size = new System.Drawing.Size(167, 21);
            this.trackBarPlus4.TabIndex = 8;
            this.trackBarPlus4.Text = "trackBarPlus1";
            this.trackBarPlus4.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus4.TickVisible = false;
            this.trackBarPlus4.Value = 0;
            this.trackBarPlus4.Click += new System.EventHandler(this.TrackBarPlus4_Click);
            // 
            // textBoxPlus4
            // 
            this.textBoxPlus4.AllowReturn = false;
            this.textBoxPlus4.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus4.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus4.EmptyText = "在此输入";
            this.textBoxPlus4.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus4.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus4.Location = new System.Drawing.Point(261, 397);
            this.textBoxPlus4.Multiline = true;
            this.textBoxPlus4.Name = "textBoxPlus4";
            this.textBoxPlus4.Size = new System.Drawing.Size(57, 25);
            this.textBoxPlus4.TabIndex = 9;
            this.textBoxPlus4.Text = "0";
            this.textBoxPlus4.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus4.WordWrap = false;
            this.textBoxPlus4.TextChanged += new System.EventHandler(this.TextBoxPlus4_TextChanged);
            this.textBoxPlus4.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPlus4.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelN3
            // 
            this.labelN3.AutoSize = true;
            this.labelN3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN3.Location = new System.Drawing.Point(22, 402);
            this.labelN3.Name = "labelN3";
            this.labelN3.Size = new System.Drawing.Size(44, 17);
            this.labelN3.TabIndex = 0;
            this.labelN3.Text = "饱和度";
            // 
            // trackBarPlus5
            // 
            this.trackBarPlus5.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus5.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus5.Location = new System.Drawing.Point(77, 431);
            this.trackBarPlus5.MaxNum = 255;
            this.trackBarPlus5.MinNum = 0;
            this.trackBarPlus5.Name = "trackBarPlus5";
            this.trackBarPlus5.Size = new System.Drawing.Size(167, 21);
            this.trackBarPlus5.TabIndex = 10;
            this.trackBarPlus5.Text = "trackBarPlus1";
            this.trackBarPlus5.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus5.TickVisible = false;
            this.trackBarPlus5.Value = 0;
            this.trackBarPlus5.Click += new System.EventHandler(this.TrackBarPlus5_Click);
            // 
            // textBoxPlus5
            // 
            this.textBoxPlus5.AllowReturn = false;
            this.textBoxPlus5.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus5.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus5.EmptyText = "在此输入";
            this.textBoxPlus5.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus5.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus5.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus5.Location = new System.Drawing.Point(261, 427);
            this.textBoxPlus5.Multiline = true;
            this.textBoxPlus5.Name = "textBoxPlus5";
            this.textBoxPlus5.Size = new System.Drawing.Size(57, 25);
            this.textBoxPlus5.TabIndex = 11;
            this.textBoxPlus5.Text = "0";
            this.textBoxPlus5.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus5.WordWrap = false;
            this.textBoxPlus5.TextChanged += new System.EventHandler(this.TextBoxPlus5_TextChanged);
            this.textBoxPlus5.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPlus5.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // labelN4
            // 
            this.labelN4.AutoSize = true;
            this.labelN4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN4.Location = new System.Drawing.Point(34, 432);
            this.labelN4.Name = "labelN4";
            this.labelN4.Size = new System.Drawing.Size(32, 17);
            this.labelN4.TabIndex = 0;
            this.labelN4.Text = "亮度";
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.Location = new System.Drawing.Point(261, 78);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(57, 32);
            this.buttonLight1.TabIndex = 12;
            this.buttonLight1.Text = "同色";
            this.toolTip1.SetToolTip(this.buttonLight1, resources.GetString("buttonLight1.ToolTip"));
            this.buttonLight1.UseVisualStyleBackColor = false;
            this.buttonLight1.Click += new System.EventHandler(this.SameColor);
            // 
            // buttonLight2
            // 
            this.buttonLight2.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight2.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight2.Location = new System.Drawing.Point(261, 116);
            this.buttonLight2.Name = "buttonLight2";
            this.buttonLight2.Size = new System.Drawing.Size(57, 32);
            this.buttonLight2.TabIndex = 13;
            this.buttonLight2.Text = "等分";
            this.toolTip1.SetToolTip(this.buttonLight2, "在左侧列表框中：\r\n1. 选中停止点时，将该停止点的位置调整到前后2个停止点的中间位置；\r\n2. 什么都不选时，将调整所有停止点\r\n3. 若左侧列表框为空，且已选中一个或多个形状，将批量调整所选形状的渐变停止点");
            this.buttonLight2.UseVisualStyleBackColor = false;
            this.buttonLight2.Click += new System.EventHandler(this.ButtonLight2_Click);
            // 
            // buttonLight3
            // 
            this.buttonLight3.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight3.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight3.Location = new System.Drawing.Point(261, 154);
            this.buttonLight3.Name = "buttonLight3";
            this.buttonLight3.Size = new System.Drawing.Size(57, 32);
            this.buttonLight3.TabIndex = 14;
            this.buttonLight3.Text = "换色";
            this.toolTip1.SetToolTip(this.buttonLight3, "在左侧列表框中：\r\n1. 选中偶数个停止点时，将互换停止点的颜色、透明度、亮度；\r\n2. 什么都不选时，将调整所有停止点\r\n3. 若左侧列表框为空，且已选中一个或多个形状，将批量调整所选形状的渐变停止点\r\n");
            this.buttonLight3.UseVisualStyleBackColor = false;
            this.buttonLight3.Click += new System.EventHandler(this.ButtonLight3_Click);
            // 
            // textBoxPlus6
            // 
            this.textBoxPlus6.AllowReturn = false;
            this.textBoxPlus6.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus6.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus6.EmptyText = "在此输入";
            this.textBoxPlus6.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus6.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus6.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus6.Location = new System.Drawing.Point(261, 228);
            this.textBoxPlus6.Multiline = true;
            this.textBoxPlus6.Name = "textBoxPlus6";
            this.textBoxPlus6.Size = new System.Drawing.Size(57, 24);
            this.textBoxPlus6.TabIndex = 16;
            this.textBoxPlus6.Text = "50";
            this.textBoxPlus6.TextMargin = new System.Windows.Forms.Padding(2);
            this.toolTip1.SetToolTip(this.textBoxPlus6, "锐化点数值框\r\n取值：大于0且小于100\r\n单位：百分比（%）");
            this.textBoxPlus6.WordWrap = false;
            // 
            // buttonLight4
            // 
            this.buttonLight4.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight4.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight4.Location = new System.Drawing.Point(261, 192);
            this.buttonLight4.Name = "buttonLight4";
            this.buttonLight4.Size = new System.Drawing.Size(57, 32);
            this.buttonLight4.TabIndex = 15;
            this.buttonLight4.Text = "锐化";
            this.toolTip1.SetToolTip(this.buttonLight4, "在左侧列表框中：\r\n1. 选中多个停止点时，将添加2个新停止点至本按钮下方的数值框中的位置；\r\n注意：不支持只选中1个停止点、同位置停止点不调整\r\n2. 什么都不选时，将调整所有停止点\r\n3. 若左侧列表框为空，且已选中一个或多个形状，将批量调整所选形状的渐变停止点");
            this.buttonLight4.UseVisualStyleBackColor = false;
            this.buttonLight4.Click += new System.EventHandler(this.ButtonLight4_Click);
            // 
            // buttonLight5
            // 
            this.buttonLight5.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight5.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight5.Location = new System.Drawing.Point(261, 260);
            this.buttonLight5.Name = "buttonLight5";
            this.buttonLight5.Size = new System.Drawing.Size(57, 32);
            this.buttonLight5.TabIndex = 17;
            this.buttonLight5.Text = "复制至";
            this.toolTip1.SetToolTip(this.buttonLight5, "1. 选中矢量形状时，套用左侧列表框中的渐变\r\n2. 什么都不选时，生成1个渐变矩形\r\n\r\n");
            this.buttonLight5.UseVisualStyleBackColor = false;
            this.buttonLight5.Click += new System.EventHandler(this.ButtonLight5_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 40;
            // 
            // listBoxPlus1
            // 
            this.listBoxPlus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxPlus1.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.listBoxPlus1.ContextMenuStrip = this.contextMenuStripPlus1;
            this.listBoxPlus1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.listBoxPlus1.FormattingEnabled = true;
            this.listBoxPlus1.HotBdColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.listBoxPlus1.HotFontColor = System.Drawing.SystemColors.ControlText;
            this.listBoxPlus1.HotItemBgColor = System.Drawing.Color.FromArgb(252, 240, 237);
            this.listBoxPlus1.Location = new System.Drawing.Point(30, 40);
            this.listBoxPlus1.Name = "listBoxPlus1";
            this.listBoxPlus1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxPlus1.Size = new System.Drawing.Size(214, 252);
            this.listBoxPlus1.TabIndex = 0;
            this.listBoxPlus1.BtnUP += new ListBoxPlus.BtnClickHandle(this.ListBoxPlus1_BtnUP);
            this.listBoxPlus1.BtnDown += new ListBoxPlus.BtnClickHandle(this.ListBoxPlus1_BtnDown);
            this.listBoxPlus1.BtnDelete += new ListBoxPlus.BtnClickHandle(this.ListBoxPlus1_BtnDelete);
            this.listBoxPlus1.SelectedIndexChanged += new System.EventHandler(this.ListBoxPlus1_SelectedIndexChanged);
            this.listBoxPlus1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxPlus1_MouseDoubleClick);
            // 
            // contextMenuStripPlus1
            // 
            this.contextMenuStripPlus1.DropDownBorder = System.Drawing.Color.FromArgb(183, 71, 42);
            this.contextMenuStripPlus1.DropDownItemBackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.DropDownItemEndColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.contextMenuStripPlus1.DropDownItemStartColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.contextMenuStripPlus1.DropShadowEnabled = false;
            this.contextMenuStripPlus1.FontColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.contextMenuStripPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.contextMenuStripPlus1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyItemsToolStripMenuItem,
            this.DeleteRepeatToolStripMenuItem,
            this.OrderByItemsToolStripMenuItem,
            this.spToolStripMenuItem,
            this.SelFromPosToolStripMenuItem,
            this.SelFromColToolStripMenuItem});
            this.contextMenuStripPlus1.MainMenuBackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.contextMenuStripPlus1.MainMenuEndColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.MainMenuStartColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.MarginEndColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.MarginStartColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.MenuItemEndColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.MenuItemStartColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.contextMenuStripPlus1.Name = "contextMenuStripPlus1";
            this.contextMenuStripPlus1.SeparatorColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.contextMenuStripPlus1.Size = new System.Drawing.Size(181, 142);
            // 
            // CopyItemsToolStripMenuItem
            // 
            this.CopyItemsToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.CopyItemsToolStripMenuItem.Name = "CopyItemsToolStripMenuItem";
            this.CopyItemsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.CopyItemsToolStripMenuItem.Text = "复制停止点";
            this.CopyItemsToolStripMenuItem.ToolTipText = "选中停止点时，复制停止点到所选停止点之后\r\n什么都不选时，复制所有停止点到各自之后";
            this.CopyItemsToolStripMenuItem.Click += new System.EventHandler(this.CopyTo);
            // 
            // DeleteRepeatToolStripMenuItem
            // 
            this.DeleteRepeatToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.DeleteRepeatToolStripMenuItem.Name = "DeleteRepeatToolStripMenuItem";
            this.DeleteRepeatToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.DeleteRepeatToolStripMenuItem.Text = "删除重叠";
            this.DeleteRepeatToolStripMenuItem.ToolTipText = "若左侧列表框\r\n1. 不为空。将批量删除位置重叠的停止点\r\n2. 为空，且已选中一个或多个形状，将批量删除所选形状的渐变中位置重叠的停止点\r\n";
            this.DeleteRepeatToolStripMenuItem.Click += new System.EventHandler(this.DelRepeat);
            // 
            // OrderByItemsToolStripMenuItem
            // 
            this.OrderByItemsToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.OrderByItemsToolStripMenuItem.Name = "OrderByItemsToolStripMenuItem";
            this.OrderByItemsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.OrderByItemsToolStripMenuItem.Text = "重排索引号";
            this.OrderByItemsToolStripMenuItem.ToolTipText = "重设停止点的索引号，使其升序排列，颜色参数保持不变";
            this.OrderByItemsToolStripMenuItem.Click += new System.EventHandler(this.OrderByItems);
            // 
            // spToolStripMenuItem
            // 
            this.spToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.spToolStripMenuItem.Name = "spToolStripMenuItem";
            this.spToolStripMenuItem.Size = new System.Drawing.Size(133, 6);
            // 
            // SelFromPosToolStripMenuItem
            // 
            this.SelFromPosToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.SelFromPosToolStripMenuItem.Name = "SelFromPosToolStripMenuItem";
            this.SelFromPosToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.SelFromPosToolStripMenuItem.Text = "选中同位置";
            this.SelFromPosToolStripMenuItem.ToolTipText = "选中与所选项位置相同的停止点";
            this.SelFromPosToolStripMenuItem.Click += new System.EventHandler(this.SelFromPosToolStripMenuItem_Click);
            // 
            // SelFromColToolStripMenuItem
            // 
            this.SelFromColToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.SelFromColToolStripMenuItem.Name = "SelFromColToolStripMenuItem";
            this.SelFromColToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.SelFromColToolStripMenuItem.Text = "选中同颜色";
            this.SelFromColToolStripMenuItem.ToolTipText = "选中与所选项颜色相同的停止点";
            this.SelFromColToolStripMenuItem.Click += new System.EventHandler(this.SelFromColToolStripMenuItem_Click);
            // 
            // GradientAreas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 476);
            this.Controls.Add(this.listBoxPlus1);
            this.Controls.Add(this.buttonLight5);
            this.Controls.Add(this.buttonLight4);
            this.Controls.Add(this.buttonLight3);
            this.Controls.Add(this.buttonLight2);
            this.Controls.Add(this.buttonLight1);
            this.Controls.Add(this.labelN4);
            this.Controls.Add(this.labelN3);
            this.Controls.Add(this.labelN2);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.labelN0);
            this.Controls.Add(this.textBoxPlus6);
            this.Controls.Add(this.textBoxPlus5);
            this.Controls.Add(this.trackBarPlus5);
            this.Controls.Add(this.textBoxPlus4);
            this.Controls.Add(this.trackBarPlus4);
            this.Controls.Add(this.textBoxPlus3);
            this.Controls.Add(this.trackBarPlus3);
            this.Controls.Add(this.textBoxPlus2);
            this.Controls.Add(this.trackBarPlus2);
            this.Controls.Add(this.textBoxPlus1);
            this.Controls.Add(this.trackBarPlus1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "GradientAreas";
            this.Text = "GradientAreas";
            this.Load += new System.EventHandler(this.GradientAreas_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.trackBarPlus1, 0);
            this.Controls.SetChildIndex(this.textBoxPlus1, 0);
            this.Controls.SetChildIndex(this.trackBarPlus2, 0);
            this.Controls.SetChildIndex(this.textBoxPlus2, 0);
            this.Controls.SetChildIndex(this.trackBarPlus3, 0);
            this.Controls.SetChildIndex(this.textBoxPlus3, 0);
            this.Controls.SetChildIndex(this.trackBarPlus4, 0);
            this.Controls.SetChildIndex(this.textBoxPlus4, 0);
            this.Controls.SetChildIndex(this.trackBarPlus5, 0);
            this.Controls.SetChildIndex(this.textBoxPlus5, 0);
            this.Controls.SetChildIndex(this.textBoxPlus6, 0);
            this.Controls.SetChildIndex(this.labelN0, 0);
            this.Controls.SetChildIndex(this.labelN1, 0);
            this.Controls.SetChildIndex(this.labelN2, 0);
            this.Controls.SetChildIndex(this.labelN3, 0);
            this.Controls.SetChildIndex(this.labelN4, 0);
            this.Controls.SetChildIndex(this.buttonLight1, 0);
            this.Controls.SetChildIndex(this.buttonLight2, 0);
            this.Controls.SetChildIndex(this.buttonLight3, 0);
            this.Controls.SetChildIndex(this.buttonLight4, 0);
            this.Controls.SetChildIndex(this.buttonLight5, 0);
            this.Controls.SetChildIndex(this.listBoxPlus1, 0);
            this.contextMenuStripPlus1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ButtonDark buttonDark1;
        private TrackBarPlus trackBarPlus1;
        private TextBoxPlus textBoxPlus1;
        private System.Windows.Forms.Label labelN0;
        private TrackBarPlus trackBarPlus2;
        private TextBoxPlus textBoxPlus2;
        private System.Windows.Forms.Label labelN1;
        private TrackBarPlus trackBarPlus3;
        private TextBoxPlus textBoxPlus3;
        private System.Windows.Forms.Label labelN2;
        private TrackBarPlus trackBarPlus4;
        private TextBoxPlus textBoxPlus4;
        private System.Windows.Forms.Label labelN3;
        private TrackBarPlus trackBarPlus5;
        private TextBoxPlus textBoxPlus5;
        private System.Windows.Forms.Label labelN4;
        private ButtonLight buttonLight1;
        private ButtonLight buttonLight2;
        private ButtonLight buttonLight3;
        private TextBoxPlus textBoxPlus6;
        private ButtonLight buttonLight4;
        private ButtonLight buttonLight5;
        private System.Windows.Forms.ToolTip toolTip1;
        private ListBoxPlus listBoxPlus1;
        private ContextMenuStripPlus contextMenuStripPlus1;
        private System.Windows.Forms.ToolStripMenuItem CopyItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteRepeatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OrderByItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelFromPosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelFromColToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator spToolStripMenuItem;
    }
}
