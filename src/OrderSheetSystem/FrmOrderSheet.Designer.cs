namespace OrderSheetSystem
{
    partial class FrmOrderSheet
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblCustomer = new Label();
            cboCustomer = new ComboBox();
            lblGateway = new Label();
            cboGateway = new ComboBox();
            lblPartNoOrder = new Label();
            cboPartNoOrder = new ComboBox();
            lblOrderCustomerNo = new Label();
            txtOrderCustomerNo = new TextBox();
            lblQty = new Label();
            txtQty = new TextBox();
            btnAdd = new Button();
            btnPrint = new Button();
            dgvOrderSheet = new DataGridView();
            lblStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvOrderSheet).BeginInit();
            SuspendLayout();
            // 
            // lblCustomer
            // 
            lblCustomer.AutoSize = true;
            lblCustomer.Location = new Point(12, 15);
            lblCustomer.Name = "lblCustomer";
            lblCustomer.Text = "Customer";
            // 
            // cboCustomer
            // 
            cboCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCustomer.Location = new Point(130, 12);
            cboCustomer.Name = "cboCustomer";
            cboCustomer.Size = new Size(220, 21);
            cboCustomer.TabIndex = 0;
            // 
            // lblGateway
            // 
            lblGateway.AutoSize = true;
            lblGateway.Location = new Point(370, 15);
            lblGateway.Name = "lblGateway";
            lblGateway.Text = "Gateway";
            // 
            // cboGateway
            // 
            cboGateway.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGateway.Location = new Point(450, 12);
            cboGateway.Name = "cboGateway";
            cboGateway.Size = new Size(220, 21);
            cboGateway.TabIndex = 1;
            // 
            // lblPartNoOrder
            // 
            lblPartNoOrder.AutoSize = true;
            lblPartNoOrder.Location = new Point(12, 45);
            lblPartNoOrder.Name = "lblPartNoOrder";
            lblPartNoOrder.Text = "Part No. Order";
            // 
            // cboPartNoOrder
            // 
            cboPartNoOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPartNoOrder.Location = new Point(130, 42);
            cboPartNoOrder.Name = "cboPartNoOrder";
            cboPartNoOrder.Size = new Size(220, 21);
            cboPartNoOrder.TabIndex = 2;
            // 
            // lblOrderCustomerNo
            // 
            lblOrderCustomerNo.AutoSize = true;
            lblOrderCustomerNo.Location = new Point(12, 75);
            lblOrderCustomerNo.Name = "lblOrderCustomerNo";
            lblOrderCustomerNo.Text = "Order Customer No.";
            // 
            // txtOrderCustomerNo
            // 
            txtOrderCustomerNo.Location = new Point(130, 72);
            txtOrderCustomerNo.Name = "txtOrderCustomerNo";
            txtOrderCustomerNo.Size = new Size(220, 20);
            txtOrderCustomerNo.TabIndex = 3;
            // 
            // lblQty
            // 
            lblQty.AutoSize = true;
            lblQty.Location = new Point(370, 75);
            lblQty.Name = "lblQty";
            lblQty.Text = "Qty";
            // 
            // txtQty
            // 
            txtQty.Location = new Point(450, 72);
            txtQty.Name = "txtQty";
            txtQty.Size = new Size(100, 20);
            txtQty.TabIndex = 4;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(560, 70);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(110, 24);
            btnAdd.TabIndex = 5;
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;
            // 
            // dgvOrderSheet
            // 
            dgvOrderSheet.AllowUserToAddRows = false;
            dgvOrderSheet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvOrderSheet.Location = new Point(12, 105);
            dgvOrderSheet.Name = "dgvOrderSheet";
            dgvOrderSheet.ReadOnly = true;
            dgvOrderSheet.Size = new Size(658, 250);
            dgvOrderSheet.TabIndex = 6;
            // 
            // btnPrint
            // 
            btnPrint.Location = new Point(560, 365);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(110, 24);
            btnPrint.TabIndex = 7;
            btnPrint.Text = "Print";
            btnPrint.Click += btnPrint_Click;
            // 
            // lblStatus
            // 
            lblStatus.Location = new Point(12, 370);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(540, 20);
            // 
            // FrmOrderSheet
            // 
            ClientSize = new Size(684, 401);
            Controls.Add(lblCustomer);
            Controls.Add(cboCustomer);
            Controls.Add(lblGateway);
            Controls.Add(cboGateway);
            Controls.Add(lblPartNoOrder);
            Controls.Add(cboPartNoOrder);
            Controls.Add(lblOrderCustomerNo);
            Controls.Add(txtOrderCustomerNo);
            Controls.Add(lblQty);
            Controls.Add(txtQty);
            Controls.Add(btnAdd);
            Controls.Add(dgvOrderSheet);
            Controls.Add(btnPrint);
            Controls.Add(lblStatus);
            Name = "FrmOrderSheet";
            Text = "Order Sheet";
            Load += FrmOrderSheet_Load;
            ((System.ComponentModel.ISupportInitialize)dgvOrderSheet).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblCustomer;
        internal ComboBox cboCustomer;
        private Label lblGateway;
        internal ComboBox cboGateway;
        private Label lblPartNoOrder;
        internal ComboBox cboPartNoOrder;
        private Label lblOrderCustomerNo;
        internal TextBox txtOrderCustomerNo;
        private Label lblQty;
        internal TextBox txtQty;
        internal Button btnAdd;
        internal DataGridView dgvOrderSheet;
        internal Button btnPrint;
        internal Label lblStatus;
    }
}
