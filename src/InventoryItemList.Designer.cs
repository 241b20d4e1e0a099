namespace DesktopCMS_Pro
{
    partial class InventoryItemList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryItemList));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.stockItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductAttributeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEanCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInitialQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityToAdd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhysicalQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReservedQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWaitingItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOn_the_Way = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStock_location = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStock_location_Alternative = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimumQuantityRed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimumQuantityYellow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefrence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerializedObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DesktopCMS_Pro.Forms.WaitForm1), true, true, DevExpress.XtraSplashScreen.SplashFormStartPosition.Manual, new System.Drawing.Point(0, 0), true);
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).BeginInit();
            this.pHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBody)).BeginInit();
            this.pBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stockItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.Controls.Add(this.simpleButton6);
            this.pHeader.Controls.Add(this.simpleButton4);
            resources.ApplyResources(this.pHeader, "pHeader");
            this.pHeader.Controls.SetChildIndex(this.simpleButton4, 0);
            this.pHeader.Controls.SetChildIndex(this.simpleButton6, 0);
            this.pHeader.Controls.SetChildIndex(this.btSaveLayout, 0);
            // 
            // pBody
            // 
            this.pBody.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pBody, "pBody");
            // 
            // btSaveLayout
            // 
            this.btSaveLayout.Appearance.Options.UseTextOptions = true;
            this.btSaveLayout.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btSaveLayout.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.btSaveLayout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btSaveLayout.ImageOptions.SvgImage")));
            resources.ApplyResources(this.btSaveLayout, "btSaveLayout");
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.stockItemBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // stockItemBindingSource
            // 
            this.stockItemBindingSource.DataSource = typeof(ETS_BusinessModel.StockItem);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Navy;
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colid,
            this.colProductId,
            this.colProductAttributeId,
            this.colEanCode,
            this.colDescription,
            this.colInitialQuantity,
            this.colFinalQuantity,
            this.colQuantityToAdd,
            this.colPhysicalQuantity,
            this.colProductActive,
            this.colReservedQuantity,
            this.colCost_Price,
            this.colPrice,
            this.colWaitingItem,
            this.colOn_the_Way,
            this.colComment,
            this.colSupplierLink,
            this.colStock_location,
            this.colStock_location_Alternative,
            this.colMinimumQuantityRed,
            this.colMinimumQuantityYellow,
            this.colRefrence,
            this.colSerializedObject});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(1013, 430, 210, 172);
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsDetail.SmartDetailHeight = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colid
            // 
            this.colid.FieldName = "id";
            this.colid.Name = "colid";
            // 
            // colProductId
            // 
            this.colProductId.FieldName = "ProductId";
            this.colProductId.Name = "colProductId";
            resources.ApplyResources(this.colProductId, "colProductId");
            // 
            // colProductAttributeId
            // 
            this.colProductAttributeId.FieldName = "ProductAttributeId";
            this.colProductAttributeId.Name = "colProductAttributeId";
            resources.ApplyResources(this.colProductAttributeId, "colProductAttributeId");
            // 
            // colEanCode
            // 
            this.colEanCode.FieldName = "EanCode";
            this.colEanCode.Name = "colEanCode";
            resources.ApplyResources(this.colEanCode, "colEanCode");
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            resources.ApplyResources(this.colDescription, "colDescription");
            // 
            // colInitialQuantity
            // 
            this.colInitialQuantity.FieldName = "InitialQuantity";
            this.colInitialQuantity.Name = "colInitialQuantity";
            resources.ApplyResources(this.colInitialQuantity, "colInitialQuantity");
            // 
            // colFinalQuantity
            // 
            this.colFinalQuantity.FieldName = "FinalQuantity";
            this.colFinalQuantity.Name = "colFinalQuantity";
            resources.ApplyResources(this.colFinalQuantity, "colFinalQuantity");
            // 
            // colQuantityToAdd
            // 
            this.colQuantityToAdd.FieldName = "QuantityToAdd";
            this.colQuantityToAdd.Name = "colQuantityToAdd";
            resources.ApplyResources(this.colQuantityToAdd, "colQuantityToAdd");
            // 
            // colPhysicalQuantity
            // 
            this.colPhysicalQuantity.FieldName = "PhysicalQuantity";
            this.colPhysicalQuantity.Name = "colPhysicalQuantity";
            this.colPhysicalQuantity.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colPhysicalQuantity, "colPhysicalQuantity");
            // 
            // colProductActive
            // 
            this.colProductActive.FieldName = "ProductActive";
            this.colProductActive.Name = "colProductActive";
            resources.ApplyResources(this.colProductActive, "colProductActive");
            // 
            // colReservedQuantity
            // 
            this.colReservedQuantity.FieldName = "ReservedQuantity";
            this.colReservedQuantity.Name = "colReservedQuantity";
            resources.ApplyResources(this.colReservedQuantity, "colReservedQuantity");
            // 
            // colCost_Price
            // 
            this.colCost_Price.FieldName = "Cost_Price";
            this.colCost_Price.Name = "colCost_Price";
            resources.ApplyResources(this.colCost_Price, "colCost_Price");
            // 
            // colPrice
            // 
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            resources.ApplyResources(this.colPrice, "colPrice");
            // 
            // colWaitingItem
            // 
            this.colWaitingItem.FieldName = "WaitingItem";
            this.colWaitingItem.Name = "colWaitingItem";
            this.colWaitingItem.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colWaitingItem, "colWaitingItem");
            // 
            // colOn_the_Way
            // 
            resources.ApplyResources(this.colOn_the_Way, "colOn_the_Way");
            this.colOn_the_Way.FieldName = "On_the_Way";
            this.colOn_the_Way.Name = "colOn_the_Way";
            // 
            // colComment
            // 
            this.colComment.FieldName = "Comment";
            this.colComment.Name = "colComment";
            resources.ApplyResources(this.colComment, "colComment");
            // 
            // colSupplierLink
            // 
            this.colSupplierLink.FieldName = "SupplierLink";
            this.colSupplierLink.Name = "colSupplierLink";
            resources.ApplyResources(this.colSupplierLink, "colSupplierLink");
            // 
            // colStock_location
            // 
            resources.ApplyResources(this.colStock_location, "colStock_location");
            this.colStock_location.FieldName = "Stock_location";
            this.colStock_location.Name = "colStock_location";
            // 
            // colStock_location_Alternative
            // 
            resources.ApplyResources(this.colStock_location_Alternative, "colStock_location_Alternative");
            this.colStock_location_Alternative.FieldName = "Stock_location_Alternative";
            this.colStock_location_Alternative.Name = "colStock_location_Alternative";
            // 
            // colMinimumQuantityRed
            // 
            resources.ApplyResources(this.colMinimumQuantityRed, "colMinimumQuantityRed");
            this.colMinimumQuantityRed.FieldName = "MinimumQuantityRed";
            this.colMinimumQuantityRed.Name = "colMinimumQuantityRed";
            // 
            // colMinimumQuantityYellow
            // 
            resources.ApplyResources(this.colMinimumQuantityYellow, "colMinimumQuantityYellow");
            this.colMinimumQuantityYellow.FieldName = "MinimumQuantityYellow";
            this.colMinimumQuantityYellow.Name = "colMinimumQuantityYellow";
            this.colMinimumQuantityYellow.OptionsColumn.ReadOnly = true;
            // 
            // colRefrence
            // 
            this.colRefrence.FieldName = "Refrence";
            this.colRefrence.Name = "colRefrence";
            resources.ApplyResources(this.colRefrence, "colRefrence");
            // 
            // colSerializedObject
            // 
            this.colSerializedObject.FieldName = "SerializedObject";
            this.colSerializedObject.Name = "colSerializedObject";
            // 
            // simpleButton6
            // 
            this.simpleButton6.Appearance.Options.UseTextOptions = true;
            this.simpleButton6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleButton6.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.simpleButton6, "simpleButton6");
            this.simpleButton6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton6.ImageOptions.Image")));
            this.simpleButton6.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.simpleButton6.Name = "simpleButton6";
            // 
            // simpleButton4
            // 
            this.simpleButton4.Appearance.Options.UseTextOptions = true;
            this.simpleButton4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleButton4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.simpleButton4, "simpleButton4");
            this.simpleButton4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton4.ImageOptions.Image")));
            this.simpleButton4.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // InventoryItemList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InventoryItemList";
            this.Tab = "AdminStock";
            this.Load += new System.EventHandler(this.InventoryItemList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).EndInit();
            this.pHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBody)).EndInit();
            this.pBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stockItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource stockItemBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colid;
        private DevExpress.XtraGrid.Columns.GridColumn colProductId;
        private DevExpress.XtraGrid.Columns.GridColumn colProductAttributeId;
        private DevExpress.XtraGrid.Columns.GridColumn colEanCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInitialQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityToAdd;
        private DevExpress.XtraGrid.Columns.GridColumn colPhysicalQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colProductActive;
        private DevExpress.XtraGrid.Columns.GridColumn colReservedQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colCost_Price;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colWaitingItem;
        private DevExpress.XtraGrid.Columns.GridColumn colOn_the_Way;
        private DevExpress.XtraGrid.Columns.GridColumn colComment;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierLink;
        private DevExpress.XtraGrid.Columns.GridColumn colStock_location;
        private DevExpress.XtraGrid.Columns.GridColumn colStock_location_Alternative;
        private DevExpress.XtraGrid.Columns.GridColumn colMinimumQuantityRed;
        private DevExpress.XtraGrid.Columns.GridColumn colMinimumQuantityYellow;
        private DevExpress.XtraGrid.Columns.GridColumn colRefrence;
        private DevExpress.XtraGrid.Columns.GridColumn colSerializedObject;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
