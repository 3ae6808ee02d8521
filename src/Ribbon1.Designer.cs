namespace OneKeyToolsPlus
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;

        public Ribbon1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.buttonReNew = this.Factory.CreateRibbonButton();
            this.buttonBulletRS = this.Factory.CreateRibbonButton();
            this.buttonPane = this.Factory.CreateRibbonButton();
            this.button2 = this.Factory.CreateRibbonButton();
            this.button1 = this.Factory.CreateRibbonButton();
            this.buttonGradient = this.Factory.CreateRibbonButton();
            this.buttonDesensitization = this.Factory.CreateRibbonButton();
            this.buttonRectangleGroup = this.Factory.CreateRibbonButton();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "Plus";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.button2);
            this.group1.Items.Add(this.button1);
            this.group1.Items.Add(this.buttonGradient);
            this.group1.Items.Add(this.buttonDesensitization);
            this.group1.Items.Add(this.buttonRectangleGroup);
            this.group1.Items.Add(this.buttonPane);
            this.group1.Items.Add(this.buttonReNew);
            this.group1.Items.Add(this.buttonBulletRS);
            this.group1.Label = "工具";
            this.group1.Name = "group1";
            // 
            // button2
            // 
            this.button2.Label = "分组对齐";
            this.button2.Name = "button2";
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AlignGroup);
            // 
            // button1
            // 
            this.button1.Label = "随机放映";
            this.button1.Name = "button1";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button1_Click);
            // 
            // buttonGradient
            // 
            this.buttonGradient.Label = "渐变区域";
            this.buttonGradient.Name = "buttonGradient";
            this.buttonGradient.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.GradientAreasShow);
            // 
            // buttonDesensitization
            // 
            this.buttonDesensitization.Label = "文字脱敏设置";
            this.buttonDesensitization.Name = "buttonDesensitization";
            this.buttonDesensitization.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.DesensitizationShow);
            // 
            // buttonRectangleGroup
            // 
            this.buttonRectangleGroup.Label = "平铺样机设置";
            this.buttonRectangleGroup.Name = "buttonRectangleGroup";
            this.buttonRectangleGroup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RectangleGroupShow);
            // 
            // buttonPane
            // 
            this.buttonPane.Label = "工具窗格";
            this.buttonPane.Name = "buttonPane";
            this.buttonPane.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShowPane);
            // 
            // buttonReNew
            // 
            this.buttonReNew.Label = "形文规整";
            this.buttonReNew.Name = "buttonReNew";
            this.buttonReNew.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ReNewShow);
            // 
            // buttonBulletRS
            // 
            this.buttonBulletRS.Label = "项目符号";
            this.buttonBulletRS.Name = "buttonBulletRS";
            this.buttonBulletRS.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BulletRSShow);
            // 
            // Ribbon1
            // 
            this.Tabs.Add(this.tab1);
        }

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonReNew;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonBulletRS;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPane;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonGradient;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonDesensitization;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonRectangleGroup;
    }
}
