namespace DesktopCMS_Pro.Forms
{
    partial class ReciveOrderForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReciveOrderForm));
            this.OrderPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.purchaseOrderDetailViewBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIdProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIdProductAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductRefrence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Navne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCombinationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEan13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStock_location = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStock_location_Alternative = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimum_Quantity_Red = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimum_Quantity_Yellow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityRecieved = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCostPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrderFooterPanel = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.OrderHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            this.deReceivedDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tbOrderDate = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tbInvoiceNo = new DevExpress.XtraEditors.TextEdit();
            this.tbOrderRef = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tbSupplierName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tbOrderId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tbSupplierID = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lueWaitingOrders = new DevExpress.XtraEditors.LookUpEdit();
            this.purchaseOrderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).BeginInit();
            this.pHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBody)).BeginInit();
            this.pBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderPanel)).BeginInit();
            this.OrderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseOrderDetailViewBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderFooterPanel)).BeginInit();
            this.OrderFooterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderHeaderPanel)).BeginInit();
            this.OrderHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deReceivedDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceivedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInvoiceNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupplierName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupplierID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueWaitingOrders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseOrderBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.Controls.Add(this.labelControl1);
            this.pHeader.Controls.Add(this.lueWaitingOrders);
            resources.ApplyResources(this.pHeader, "pHeader");
            // 
            // pBody
            // 
            this.pBody.Controls.Add(this.OrderPanel);
            resources.ApplyResources(this.pBody, "pBody");
            // 
            // OrderPanel
            // 
            this.OrderPanel.Controls.Add(this.gridControl1);
            this.OrderPanel.Controls.Add(this.OrderFooterPanel);
            this.OrderPanel.Controls.Add(this.OrderHeaderPanel);
            resources.ApplyResources(this.OrderPanel, "OrderPanel");
            this.OrderPanel.Name = "OrderPanel";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.purchaseOrderDetailViewBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // purchaseOrderDetailViewBindingSource
            // 
            this.purchaseOrderDetailViewBindingSource.DataSource = typeof(ETS_BusinessModel.PurchaseOrderDetailView);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIdProduct,
            this.colIdProductAttribute,
            this.colProductRefrence,
            this.colCategoryName,
            this.Navne,
            this.colCombinationName,
            this.colEan13,
            this.colSupplierLink,
            this.colStock_location,
            this.colStock_location_Alternative,
            this.colMinimum_Quantity_Red,
            this.colMinimum_Quantity_Yellow,
            this.colPrice,
            this.colOrderQuantity,
            this.colQuantityRecieved,
            this.colStockQuantity,
            this.colCostPrice});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(1458, 684, 210, 172);
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // colIdProduct
            // 
            this.colIdProduct.FieldName = "IdProduct";
            this.colIdProduct.Name = "colIdProduct";
            this.colIdProduct.OptionsColumn.AllowEdit = false;
            // 
            // colIdProductAttribute
            // 
            this.colIdProductAttribute.FieldName = "IdProductAttribute";
            this.colIdProductAttribute.Name = "colIdProductAttribute";
            this.colIdProductAttribute.OptionsColumn.AllowEdit = false;
            // 
            // colProductRefrence
            // 
            this.colProductRefrence.FieldName = "ProductRefrence";
            this.colProductRefrence.Name = "colProductRefrence";
            this.colProductRefrence.OptionsColumn.AllowEdit = false;
            // 
            // colCategoryName
            // 
            this.colCategoryName.FieldName = "CategoryName";
            this.colCategoryName.Name = "colCategoryName";
            this.colCategoryName.OptionsColumn.AllowEdit = false;
            // 
            // Navne
            // 
            resources.ApplyResources(this.Navne, "Navne");
            this.Navne.FieldName = "Name";
            this.Navne.Name = "Navne";
            this.Navne.OptionsColumn.AllowEdit = false;
            // 
            // colCombinationName
            // 
            resources.ApplyResources(this.colCombinationName, "colCombinationName");
            this.colCombinationName.FieldName = "CombinationName";
            this.colCombinationName.Name = "colCombinationName";
            this.colCombinationName.OptionsColumn.AllowEdit = false;
            // 
            // colEan13
            // 
            this.colEan13.FieldName = "Ean13";
            this.colEan13.Name = "colEan13";
            this.colEan13.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierLink
            // 
            this.colSupplierLink.FieldName = "SupplierLink";
            this.colSupplierLink.Name = "colSupplierLink";
            this.colSupplierLink.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colSupplierLink, "colSupplierLink");
            // 
            // colStock_location
            // 
            resources.ApplyResources(this.colStock_location, "colStock_location");
            this.colStock_location.FieldName = "Stock_location";
            this.colStock_location.Name = "colStock_location";
            this.colStock_location.OptionsColumn.AllowEdit = false;
            // 
            // colStock_location_Alternative
            // 
            resources.ApplyResources(this.colStock_location_Alternative, "colStock_location_Alternative");
            this.colStock_location_Alternative.FieldName = "Stock_location_Alternative";
            this.colStock_location_Alternative.Name = "colStock_location_Alternative";
            this.colStock_location_Alternative.OptionsColumn.AllowEdit = false;
            // 
            // colMinimum_Quantity_Red
            // 
            this.colMinimum_Quantity_Red.FieldName = "Minimum_Quantity_Red";
            this.colMinimum_Quantity_Red.Name = "colMinimum_Quantity_Red";
            // 
            // colMinimum_Quantity_Yellow
            // 
            this.colMinimum_Quantity_Yellow.FieldName = "Minimum_Quantity_Yellow";
            this.colMinimum_Quantity_Yellow.Name = "colMinimum_Quantity_Yellow";
            this.colMinimum_Quantity_Yellow.OptionsColumn.AllowEdit = false;
            this.colMinimum_Quantity_Yellow.OptionsColumn.ReadOnly = true;
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            // 
            // colOrderQuantity
            // 
            this.colOrderQuantity.FieldName = "OrderQuantity";
            this.colOrderQuantity.Name = "colOrderQuantity";
            this.colOrderQuantity.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colOrderQuantity, "colOrderQuantity");
            // 
            // colQuantityRecieved
            // 
            resources.ApplyResources(this.colQuantityRecieved, "colQuantityRecieved");
            this.colQuantityRecieved.FieldName = "QuantityRecieved";
            this.colQuantityRecieved.Name = "colQuantityRecieved";
            // 
            // colStockQuantity
            // 
            this.colStockQuantity.FieldName = "StockQuantity";
            this.colStockQuantity.Name = "colStockQuantity";
            this.colStockQuantity.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colStockQuantity, "colStockQuantity");
            // 
            // colCostPrice
            // 
            this.colCostPrice.FieldName = "CostPrice";
            this.colCostPrice.Name = "colCostPrice";
            resources.ApplyResources(this.colCostPrice, "colCostPrice");
            // 
            // OrderFooterPanel
            // 
            this.OrderFooterPanel.Controls.Add(this.simpleButton2);
            this.OrderFooterPanel.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.OrderFooterPanel, "OrderFooterPanel");
            this.OrderFooterPanel.Name = "OrderFooterPanel";
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.ImageOptions.Image")));
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // OrderHeaderPanel
            // 
            this.OrderHeaderPanel.Controls.Add(this.deReceivedDate);
            this.OrderHeaderPanel.Controls.Add(this.labelControl8);
            this.OrderHeaderPanel.Controls.Add(this.labelControl7);
            this.OrderHeaderPanel.Controls.Add(this.tbOrderDate);
            this.OrderHeaderPanel.Controls.Add(this.labelControl6);
            this.OrderHeaderPanel.Controls.Add(this.labelControl3);
            this.OrderHeaderPanel.Controls.Add(this.tbInvoiceNo);
            this.OrderHeaderPanel.Controls.Add(this.tbOrderRef);
            this.OrderHeaderPanel.Controls.Add(this.labelControl4);
            this.OrderHeaderPanel.Controls.Add(this.tbSupplierName);
            this.OrderHeaderPanel.Controls.Add(this.labelControl5);
            this.OrderHeaderPanel.Controls.Add(this.tbOrderId);
            this.OrderHeaderPanel.Controls.Add(this.labelControl2);
            this.OrderHeaderPanel.Controls.Add(this.tbSupplierID);
            resources.ApplyResources(this.OrderHeaderPanel, "OrderHeaderPanel");
            this.OrderHeaderPanel.Name = "OrderHeaderPanel";
            // 
            // deReceivedDate
            // 
            resources.ApplyResources(this.deReceivedDate, "deReceivedDate");
            this.deReceivedDate.Name = "deReceivedDate";
            this.deReceivedDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("deReceivedDate.Properties.Buttons"))))});
            this.deReceivedDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("deReceivedDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.deReceivedDate.Properties.CalendarTimeProperties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.deReceivedDate.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.deReceivedDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // tbOrderDate
            // 
            resources.ApplyResources(this.tbOrderDate, "tbOrderDate");
            this.tbOrderDate.Name = "tbOrderDate";
            this.tbOrderDate.Properties.ReadOnly = true;
            this.tbOrderDate.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // tbInvoiceNo
            // 
            resources.ApplyResources(this.tbInvoiceNo, "tbInvoiceNo");
            this.tbInvoiceNo.Name = "tbInvoiceNo";
            this.tbInvoiceNo.Properties.NullValuePrompt = resources.GetString("tbInvoiceNo.Properties.NullValuePrompt");
            this.tbInvoiceNo.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // tbOrderRef
            // 
            resources.ApplyResources(this.tbOrderRef, "tbOrderRef");
            this.tbOrderRef.Name = "tbOrderRef";
            this.tbOrderRef.Properties.ReadOnly = true;
            this.tbOrderRef.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // tbSupplierName
            // 
            resources.ApplyResources(this.tbSupplierName, "tbSupplierName");
            this.tbSupplierName.Name = "tbSupplierName";
            this.tbSupplierName.Properties.NullValuePrompt = resources.GetString("tbSupplierName.Properties.NullValuePrompt");
            this.tbSupplierName.Properties.ReadOnly = true;
            this.tbSupplierName.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // tbOrderId
            // 
            resources.ApplyResources(this.tbOrderId, "tbOrderId");
            this.tbOrderId.Name = "tbOrderId";
            this.tbOrderId.Properties.ReadOnly = true;
            this.tbOrderId.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // tbSupplierID
            // 
            resources.ApplyResources(this.tbSupplierID, "tbSupplierID");
            this.tbSupplierID.Name = "tbSupplierID";
            this.tbSupplierID.Properties.NullValuePrompt = resources.GetString("tbSupplierID.Properties.NullValuePrompt");
            this.tbSupplierID.Properties.ReadOnly = true;
            this.tbSupplierID.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lueWaitingOrders
            // 
            resources.ApplyResources(this.lueWaitingOrders, "lueWaitingOrders");
            this.lueWaitingOrders.Name = "lueWaitingOrders";
            this.lueWaitingOrders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueWaitingOrders.Properties.Buttons"))))});
            this.lueWaitingOrders.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lueWaitingOrders.Properties.Columns"), resources.GetString("lueWaitingOrders.Properties.Columns1"), ((int)(resources.GetObject("lueWaitingOrders.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lueWaitingOrders.Properties.Columns3"))), resources.GetString("lueWaitingOrders.Properties.Columns4"), ((bool)(resources.GetObject("lueWaitingOrders.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lueWaitingOrders.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lueWaitingOrders.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lueWaitingOrders.Properties.Columns8")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lueWaitingOrders.Properties.Columns9"), resources.GetString("lueWaitingOrders.Properties.Columns10"), ((int)(resources.GetObject("lueWaitingOrders.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lueWaitingOrders.Properties.Columns12"))), resources.GetString("lueWaitingOrders.Properties.Columns13"), ((bool)(resources.GetObject("lueWaitingOrders.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lueWaitingOrders.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lueWaitingOrders.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lueWaitingOrders.Properties.Columns17")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lueWaitingOrders.Properties.Columns18"), resources.GetString("lueWaitingOrders.Properties.Columns19"), ((int)(resources.GetObject("lueWaitingOrders.Properties.Columns20"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lueWaitingOrders.Properties.Columns21"))), resources.GetString("lueWaitingOrders.Properties.Columns22"), ((bool)(resources.GetObject("lueWaitingOrders.Properties.Columns23"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lueWaitingOrders.Properties.Columns24"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lueWaitingOrders.Properties.Columns25"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lueWaitingOrders.Properties.Columns26")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lueWaitingOrders.Properties.Columns27"), resources.GetString("lueWaitingOrders.Properties.Columns28"), ((int)(resources.GetObject("lueWaitingOrders.Properties.Columns29"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lueWaitingOrders.Properties.Columns30"))), resources.GetString("lueWaitingOrders.Properties.Columns31"), ((bool)(resources.GetObject("lueWaitingOrders.Properties.Columns32"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lueWaitingOrders.Properties.Columns33"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lueWaitingOrders.Properties.Columns34"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lueWaitingOrders.Properties.Columns35"))))});
            this.lueWaitingOrders.Properties.DataSource = this.purchaseOrderBindingSource;
            this.lueWaitingOrders.Properties.DisplayMember = "OrderId";
            this.lueWaitingOrders.Properties.NullValuePrompt = resources.GetString("lueWaitingOrders.Properties.NullValuePrompt");
            this.lueWaitingOrders.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.lueWaitingOrders.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.lueWaitingOrders.Properties.ValueMember = "Id";
            this.lueWaitingOrders.EditValueChanged += new System.EventHandler(this.lueWaitingOrders_EditValueChanged);
            // 
            // purchaseOrderBindingSource
            // 
            this.purchaseOrderBindingSource.DataSource = typeof(ETS_BusinessModel.PurchaseOrder);
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "Stock_location_Alternative";
            this.gridColumn1.Name = "gridColumn1";
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // ReciveOrderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReciveOrderForm";
            this.Tab = "AdminSupplyOrders";
            this.Load += new System.EventHandler(this.ReciveOrderForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).EndInit();
            this.pHeader.ResumeLayout(false);
            this.pHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBody)).EndInit();
            this.pBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OrderPanel)).EndInit();
            this.OrderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseOrderDetailViewBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderFooterPanel)).EndInit();
            this.OrderFooterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OrderHeaderPanel)).EndInit();
            this.OrderHeaderPanel.ResumeLayout(false);
            this.OrderHeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deReceivedDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceivedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInvoiceNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupplierName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupplierID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueWaitingOrders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseOrderBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl OrderFooterPanel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit lueWaitingOrders;
        private DevExpress.XtraEditors.PanelControl OrderHeaderPanel;
        private DevExpress.XtraEditors.PanelControl OrderPanel;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit tbOrderDate;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tbOrderRef;
        private DevExpress.XtraEditors.TextEdit tbSupplierName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit tbOrderId;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit tbSupplierID;
        private DevExpress.XtraEditors.DateEdit deReceivedDate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.BindingSource purchaseOrderBindingSource;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource purchaseOrderDetailViewBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colIdProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colIdProductAttribute;
        private DevExpress.XtraGrid.Columns.GridColumn colProductRefrence;
        private DevExpress.XtraGrid.Columns.GridColumn colCategoryName;
        private DevExpress.XtraGrid.Columns.GridColumn Navne;
        private DevExpress.XtraGrid.Columns.GridColumn colCombinationName;
        private DevExpress.XtraGrid.Columns.GridColumn colEan13;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierLink;
        private DevExpress.XtraGrid.Columns.GridColumn colStock_location;
        private DevExpress.XtraGrid.Columns.GridColumn colStock_location_Alternative;
        private DevExpress.XtraGrid.Columns.GridColumn colMinimum_Quantity_Red;
        private DevExpress.XtraGrid.Columns.GridColumn colMinimum_Quantity_Yellow;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityRecieved;
        private DevExpress.XtraGrid.Columns.GridColumn colStockQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colCostPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit tbInvoiceNo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
