namespace jalveto {
    partial class OrderWindow {
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar2 = new System.Windows.Forms.ToolStrip();
            this.NewOrderBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.OrderSaveBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OrderAddBtn = new System.Windows.Forms.ToolStripButton();
            this.OrderRemoveBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.UpdateBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SendBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.PrintBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cb1 = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.searchctlControl1 = new searchctl.searchctlControl();
            this.dg1 = new System.Windows.Forms.DataGridView();
            this.ProdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Name1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CategoryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhotoCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg2 = new System.Windows.Forms.DataGridView();
            this.ProdId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Name2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumInLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitWeight2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WeightInLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sbar = new System.Windows.Forms.StatusStrip();
            this.StatePnl = new System.Windows.Forms.ToolStripStatusLabel();
            this.pb = new System.Windows.Forms.ToolStripProgressBar();
            this.SumPnl = new System.Windows.Forms.ToolStripStatusLabel();
            this.WeightPnl = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.PriceLbl = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.FindLabel = new System.Windows.Forms.Label();
            this.picBox1 = new System.Windows.Forms.PictureBox();
            this.toolBar2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg2)).BeginInit();
            this.sbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar2
            // 
            this.toolBar2.AutoSize = false;
            this.toolBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBar2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewOrderBtn,
            this.toolStripSeparator1,
            this.OrderSaveBtn,
            this.toolStripSeparator2,
            this.OrderAddBtn,
            this.OrderRemoveBtn,
            this.toolStripSeparator4,
            this.UpdateBtn,
            this.toolStripSeparator5,
            this.SendBtn,
            this.toolStripSeparator6,
            this.PrintBtn,
            this.toolStripSeparator3,
            this.cb1});
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.Size = new System.Drawing.Size(590, 26);
            this.toolBar2.TabIndex = 0;
            // 
            // NewOrderBtn
            // 
            this.NewOrderBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewOrderBtn.Image = ((System.Drawing.Image)(resources.GetObject("NewOrderBtn.Image")));
            this.NewOrderBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewOrderBtn.Name = "NewOrderBtn";
            this.NewOrderBtn.Size = new System.Drawing.Size(23, 23);
            this.NewOrderBtn.Text = "toolStripButton1";
            this.NewOrderBtn.ToolTipText = "Новый заказ";
            this.NewOrderBtn.Click += new System.EventHandler(this.NewOrderBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // OrderSaveBtn
            // 
            this.OrderSaveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OrderSaveBtn.Image = ((System.Drawing.Image)(resources.GetObject("OrderSaveBtn.Image")));
            this.OrderSaveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OrderSaveBtn.Name = "OrderSaveBtn";
            this.OrderSaveBtn.Size = new System.Drawing.Size(23, 23);
            this.OrderSaveBtn.Text = "toolStripButton1";
            this.OrderSaveBtn.ToolTipText = "Сохранить заказ";
            this.OrderSaveBtn.Click += new System.EventHandler(this.OrderSaveBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // OrderAddBtn
            // 
            this.OrderAddBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OrderAddBtn.Image = ((System.Drawing.Image)(resources.GetObject("OrderAddBtn.Image")));
            this.OrderAddBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OrderAddBtn.Name = "OrderAddBtn";
            this.OrderAddBtn.Size = new System.Drawing.Size(23, 23);
            this.OrderAddBtn.Text = "toolStripButton1";
            this.OrderAddBtn.ToolTipText = "Добавить в заказ";
            this.OrderAddBtn.Click += new System.EventHandler(this.OrderAddBtn_Click);
            // 
            // OrderRemoveBtn
            // 
            this.OrderRemoveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OrderRemoveBtn.Image = ((System.Drawing.Image)(resources.GetObject("OrderRemoveBtn.Image")));
            this.OrderRemoveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OrderRemoveBtn.Name = "OrderRemoveBtn";
            this.OrderRemoveBtn.Size = new System.Drawing.Size(23, 23);
            this.OrderRemoveBtn.Text = "toolStripButton1";
            this.OrderRemoveBtn.ToolTipText = "Удалить из заказа";
            this.OrderRemoveBtn.Click += new System.EventHandler(this.OrderRemoveBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 26);
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UpdateBtn.Image = ((System.Drawing.Image)(resources.GetObject("UpdateBtn.Image")));
            this.UpdateBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(23, 23);
            this.UpdateBtn.Text = "toolStripButton1";
            this.UpdateBtn.ToolTipText = "Обновить прайс-лист ";
            this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // SendBtn
            // 
            this.SendBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SendBtn.Image = ((System.Drawing.Image)(resources.GetObject("SendBtn.Image")));
            this.SendBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SendBtn.Name = "SendBtn";
            this.SendBtn.Size = new System.Drawing.Size(23, 23);
            this.SendBtn.Text = "toolStripButton1";
            this.SendBtn.ToolTipText = "Отправить заказ";
            this.SendBtn.Click += new System.EventHandler(this.SendBtn_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 26);
            // 
            // PrintBtn
            // 
            this.PrintBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintBtn.Image = ((System.Drawing.Image)(resources.GetObject("PrintBtn.Image")));
            this.PrintBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(23, 23);
            this.PrintBtn.Text = "toolStripButton1";
            this.PrintBtn.ToolTipText = "Распечатать заявку";
            this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(25, 25);
            // 
            // cb1
            // 
            this.cb1.AutoSize = false;
            this.cb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cb1.MaxDropDownItems = 19;
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(296, 21);
            this.cb1.SelectedIndexChanged += new System.EventHandler(this.cb1_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(823, 26);
            this.panel1.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolBar2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.searchctlControl1);
            this.splitContainer1.Size = new System.Drawing.Size(823, 26);
            this.splitContainer1.SplitterDistance = 590;
            this.splitContainer1.TabIndex = 0;
            // 
            // searchctlControl1
            // 
            this.searchctlControl1.Location = new System.Drawing.Point(0, 2);
            this.searchctlControl1.Name = "searchctlControl1";
            this.searchctlControl1.Size = new System.Drawing.Size(166, 23);
            this.searchctlControl1.TabIndex = 1;
            this.searchctlControl1.OnSearchUp += new searchctl.SearchUpEventHandler(this.searchctlControl1_OnSearchUp);
            this.searchctlControl1.OnSearchDown += new searchctl.SearchDownEventHandler(this.searchctlControl1_OnSearchDown);
            // 
            // dg1
            // 
            this.dg1.AllowUserToAddRows = false;
            this.dg1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProdId,
            this.Name1,
            this.CategoryId,
            this.Cost,
            this.PhotoCol,
            this.InStock,
            this.UnitWeight});
            this.dg1.Location = new System.Drawing.Point(330, 60);
            this.dg1.Name = "dg1";
            this.dg1.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dg1.RowHeadersWidth = 25;
            this.dg1.RowTemplate.Height = 27;
            this.dg1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg1.Size = new System.Drawing.Size(820, 400);
            this.dg1.TabIndex = 0;
            this.dg1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg1_CellFormatting);
            this.dg1.CurrentCellChanged += new System.EventHandler(this.dg1_CurrentCellChanged);
            this.dg1.Click += new System.EventHandler(this.dg1_Click);
            this.dg1.DoubleClick += new System.EventHandler(this.dg1_DoubleClick);
            this.dg1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dg1_KeyPress);
            // 
            // ProdId
            // 
            this.ProdId.DataPropertyName = "prodid";
            this.ProdId.HeaderText = "ProdId";
            this.ProdId.Name = "ProdId";
            this.ProdId.ReadOnly = true;
            this.ProdId.Visible = false;
            // 
            // Name1
            // 
            this.Name1.DataPropertyName = "Name";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.NullValue = null;
            this.Name1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Name1.HeaderText = "Наименование";
            this.Name1.Name = "Name1";
            this.Name1.ReadOnly = true;
            this.Name1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Name1.Width = 470;
            // 
            // CategoryId
            // 
            this.CategoryId.DataPropertyName = "Categoryid";
            this.CategoryId.HeaderText = "Категория";
            this.CategoryId.Name = "CategoryId";
            this.CategoryId.ReadOnly = true;
            this.CategoryId.Visible = false;
            // 
            // Cost
            // 
            this.Cost.DataPropertyName = "cost";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.Cost.DefaultCellStyle = dataGridViewCellStyle4;
            this.Cost.HeaderText = "Цена";
            this.Cost.Name = "Cost";
            this.Cost.ReadOnly = true;
            this.Cost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PhotoCol
            // 
            this.PhotoCol.DataPropertyName = "Photo";
            this.PhotoCol.HeaderText = "Изображение";
            this.PhotoCol.Name = "PhotoCol";
            this.PhotoCol.ReadOnly = true;
            this.PhotoCol.Visible = false;
            // 
            // InStock
            // 
            this.InStock.DataPropertyName = "Instocklb";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.InStock.DefaultCellStyle = dataGridViewCellStyle5;
            this.InStock.HeaderText = "Наличие";
            this.InStock.Name = "InStock";
            this.InStock.ReadOnly = true;
            this.InStock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitWeight
            // 
            this.UnitWeight.DataPropertyName = "UnitWeight";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N3";
            dataGridViewCellStyle6.NullValue = null;
            this.UnitWeight.DefaultCellStyle = dataGridViewCellStyle6;
            this.UnitWeight.HeaderText = "Вес";
            this.UnitWeight.Name = "UnitWeight";
            this.UnitWeight.ReadOnly = true;
            this.UnitWeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dg2
            // 
            this.dg2.AllowUserToAddRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dg2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProdId2,
            this.Name2,
            this.Num,
            this.Cost2,
            this.SumInLine,
            this.UnitWeight2,
            this.WeightInLine});
            this.dg2.Location = new System.Drawing.Point(12, 503);
            this.dg2.Name = "dg2";
            this.dg2.RowHeadersWidth = 25;
            this.dg2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg2.Size = new System.Drawing.Size(1138, 213);
            this.dg2.TabIndex = 4;
            this.dg2.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dg2_CellBeginEdit);
            this.dg2.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dg2_CellValidating);
            this.dg2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg2_CellValueChanged);
            this.dg2.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg2_UserDeletedRow);
            // 
            // ProdId2
            // 
            this.ProdId2.DataPropertyName = "ProdId";
            this.ProdId2.HeaderText = "ProdId2";
            this.ProdId2.Name = "ProdId2";
            this.ProdId2.ReadOnly = true;
            this.ProdId2.Visible = false;
            // 
            // Name2
            // 
            this.Name2.DataPropertyName = "Name";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Name2.DefaultCellStyle = dataGridViewCellStyle8;
            this.Name2.HeaderText = "Наименование";
            this.Name2.Name = "Name2";
            this.Name2.ReadOnly = true;
            this.Name2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Name2.Width = 740;
            // 
            // Num
            // 
            this.Num.DataPropertyName = "Num";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "##;1;1";
            this.Num.DefaultCellStyle = dataGridViewCellStyle9;
            this.Num.HeaderText = "Кол.";
            this.Num.Name = "Num";
            this.Num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Num.Width = 50;
            // 
            // Cost2
            // 
            this.Cost2.DataPropertyName = "Cost";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewCellStyle10.NullValue = null;
            this.Cost2.DefaultCellStyle = dataGridViewCellStyle10;
            this.Cost2.HeaderText = "Цена";
            this.Cost2.Name = "Cost2";
            this.Cost2.ReadOnly = true;
            this.Cost2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SumInLine
            // 
            this.SumInLine.DataPropertyName = "SumInLine";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = "0";
            this.SumInLine.DefaultCellStyle = dataGridViewCellStyle11;
            this.SumInLine.HeaderText = "Сумма";
            this.SumInLine.Name = "SumInLine";
            this.SumInLine.ReadOnly = true;
            this.SumInLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitWeight2
            // 
            this.UnitWeight2.DataPropertyName = "UnitWeight";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            this.UnitWeight2.DefaultCellStyle = dataGridViewCellStyle12;
            this.UnitWeight2.HeaderText = "Вес шт.";
            this.UnitWeight2.Name = "UnitWeight2";
            this.UnitWeight2.ReadOnly = true;
            this.UnitWeight2.Visible = false;
            // 
            // WeightInLine
            // 
            this.WeightInLine.DataPropertyName = "Weight";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N3";
            dataGridViewCellStyle13.NullValue = null;
            this.WeightInLine.DefaultCellStyle = dataGridViewCellStyle13;
            this.WeightInLine.HeaderText = "Вес";
            this.WeightInLine.Name = "WeightInLine";
            this.WeightInLine.ReadOnly = true;
            // 
            // sbar
            // 
            this.sbar.AllowMerge = false;
            this.sbar.AutoSize = false;
            this.sbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatePnl,
            this.pb,
            this.SumPnl,
            this.WeightPnl});
            this.sbar.Location = new System.Drawing.Point(0, 735);
            this.sbar.Name = "sbar";
            this.sbar.Size = new System.Drawing.Size(1163, 22);
            this.sbar.TabIndex = 5;
            // 
            // StatePnl
            // 
            this.StatePnl.AutoSize = false;
            this.StatePnl.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatePnl.Name = "StatePnl";
            this.StatePnl.Size = new System.Drawing.Size(250, 17);
            this.StatePnl.Text = "Готово";
            this.StatePnl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pb
            // 
            this.pb.AutoSize = false;
            this.pb.Maximum = 1000;
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(150, 16);
            this.pb.Step = 1;
            this.pb.Visible = false;
            // 
            // SumPnl
            // 
            this.SumPnl.AutoSize = false;
            this.SumPnl.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.SumPnl.Name = "SumPnl";
            this.SumPnl.Size = new System.Drawing.Size(600, 17);
            this.SumPnl.Text = "Итого: 0 руб.";
            this.SumPnl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // WeightPnl
            // 
            this.WeightPnl.AutoSize = false;
            this.WeightPnl.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.WeightPnl.Name = "WeightPnl";
            this.WeightPnl.Size = new System.Drawing.Size(100, 17);
            this.WeightPnl.Text = "Вес: 0 кг.";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PriceLbl
            // 
            this.PriceLbl.AutoSize = true;
            this.PriceLbl.Location = new System.Drawing.Point(358, 42);
            this.PriceLbl.Name = "PriceLbl";
            this.PriceLbl.Size = new System.Drawing.Size(65, 13);
            this.PriceLbl.TabIndex = 6;
            this.PriceLbl.Text = "Прайс-лист";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(38, 487);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(55, 13);
            this.lbl1.TabIndex = 7;
            this.lbl1.Text = "Выбрано:";
            // 
            // FindLabel
            // 
            this.FindLabel.BackColor = System.Drawing.Color.White;
            this.FindLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FindLabel.Location = new System.Drawing.Point(342, 453);
            this.FindLabel.Name = "FindLabel";
            this.FindLabel.Size = new System.Drawing.Size(600, 21);
            this.FindLabel.TabIndex = 8;
            this.FindLabel.Text = "label2";
            // 
            // picBox1
            // 
            this.picBox1.Image = ((System.Drawing.Image)(resources.GetObject("picBox1.Image")));
            this.picBox1.Location = new System.Drawing.Point(14, 110);
            this.picBox1.Name = "picBox1";
            this.picBox1.Size = new System.Drawing.Size(300, 300);
            this.picBox1.TabIndex = 9;
            this.picBox1.TabStop = false;
            // 
            // OrderWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1163, 757);
            this.Controls.Add(this.picBox1);
            this.Controls.Add(this.FindLabel);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.PriceLbl);
            this.Controls.Add(this.sbar);
            this.Controls.Add(this.dg2);
            this.Controls.Add(this.dg1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OrderWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Заказ запчастей";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OrderWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OrderWindow_FormClosed);
            this.Load += new System.EventHandler(this.OrderWindow_Load);
            this.Resize += new System.EventHandler(this.OrderWindow_Resize);
            this.toolBar2.ResumeLayout(false);
            this.toolBar2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg2)).EndInit();
            this.sbar.ResumeLayout(false);
            this.sbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar2;
        private System.Windows.Forms.ToolStripButton NewOrderBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton OrderSaveBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton OrderAddBtn;
        private System.Windows.Forms.ToolStripButton OrderRemoveBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton UpdateBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton SendBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton PrintBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox cb1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CategoryId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhotoCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn InStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitWeight;
        private searchctl.searchctlControl searchctlControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dg1;
        private System.Windows.Forms.DataGridView dg2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProdId2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Num;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumInLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitWeight2;
        private System.Windows.Forms.DataGridViewTextBoxColumn WeightInLine;
        private System.Windows.Forms.StatusStrip sbar;
        private System.Windows.Forms.ToolStripStatusLabel StatePnl;
        private System.Windows.Forms.ToolStripProgressBar pb;
        private System.Windows.Forms.ToolStripStatusLabel SumPnl;
        private System.Windows.Forms.ToolStripStatusLabel WeightPnl;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label PriceLbl;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Label FindLabel;
        private System.Windows.Forms.PictureBox picBox1;
    }
}
