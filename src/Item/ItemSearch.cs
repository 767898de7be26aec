/*
 * A form that hosts one item-search user control filling its client area and passes that control's
 * search, selection and display options through to callers. Each public method and property
 * forwards directly to the control, which stays private. On each activation, the form copies the
 * control's status text into the base form's status text.
 */
namespace MiniERP.Item
{
    using MiniERP.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ItemSearch : FormBase
    {
        private IContainer components;
        private ItemSearchUC itemSearchUC1;

        public ItemSearch()
        {
            this.InitializeComponent();
        }

        private void ItemSearch_Load(object sender, EventArgs e)
        {
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // This runs after base activation, so the status text is refreshed from the control
            // every time the form is activated.
            base.BaseStatusText = this.itemSearchUC1.StatusText;
        }

        public void Search()
        {
            // Passes 0 to the control's search. What that argument selects is up to ItemSearchUC.
            this.itemSearchUC1.Search(0);
        }

        public void SetWarehouseSelectedIndex()
        {
            // Always asks the control to select warehouse index 1.
            this.itemSearchUC1.SetWarehouseSelectedIndex(1);
        }

        public MiniERP.Models.Item SelectedItem
        {
            get
            {
                return this.itemSearchUC1.SelectedItem;
            }
        }

        public List<MiniERP.Models.Item> SelectedItems
        {
            get
            {
                return this.itemSearchUC1.SelectedItems;
            }
        }

        public string SelectedInventory
        {
            get
            {
                return this.itemSearchUC1.SelectedInventory;
            }
            set
            {
                this.itemSearchUC1.SelectedInventory = value;
            }
        }

        [DefaultValue(false)]
        public bool IsDoubleClickClose
        {
            // Write-only, so callers cannot read the value back through this form.
            set
            {
                this.itemSearchUC1.IsDoubleClickClose = value;
            }
        }

        [DefaultValue(false)]
        public bool IsShowCheckBoxColumn
        {
            set
            {
                this.itemSearchUC1.IsShowCheckBoxColumn = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout while the control is created, docked to fill and sized to match the
        /// client area, then resumes layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemSearchUC1 = new ItemSearchUC();
            base.SuspendLayout();
            this.itemSearchUC1.Dock = DockStyle.Fill;
            this.itemSearchUC1.Location = new System.Drawing.Point(0, 0);
            this.itemSearchUC1.Name = "itemSearchUC1";
            this.itemSearchUC1.SelectedCategory = 0;
            this.itemSearchUC1.Size = new System.Drawing.Size(0x3c8, 530);
            this.itemSearchUC1.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3c8, 530);
            base.Controls.Add(this.itemSearchUC1);
            base.Name = "ItemSearch";
            this.Text = "商品查询";
            base.Load += new EventHandler(this.ItemSearch_Load);
            base.ResumeLayout(false);
        }
    }
}
