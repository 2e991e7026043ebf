namespace SocketListner
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveButton = new System.Windows.Forms.Button();
            this.addressLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.address = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.TextBox();
            this.path = new System.Windows.Forms.TextBox();
            this.processingCB = new System.Windows.Forms.CheckBox();
            this.printingPath = new System.Windows.Forms.TextBox();
            this.printingPathLabel = new System.Windows.Forms.Label();
            this.printTestPageButton = new System.Windows.Forms.Button();
            this.printerGV = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRow = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.escPosCB = new System.Windows.Forms.CheckBox();
            this.PrinterColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tokenDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printerDS = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.printerGV)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printerDS)).BeginInit();
            this.SuspendLayout();
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(169, 350);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(57, 55);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(82, 13);
            this.addressLabel.TabIndex = 1;
            this.addressLabel.Text = "Server Address:";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(60, 78);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 13);
            this.portLabel.TabIndex = 2;
            this.portLabel.Text = "Port:";
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(57, 104);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(32, 13);
            this.pathLabel.TabIndex = 4;
            this.pathLabel.Text = "Path:";
            // 
            // address
            // 
            this.address.Location = new System.Drawing.Point(159, 47);
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(220, 20);
            this.address.TabIndex = 6;
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(159, 78);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(220, 20);
            this.port.TabIndex = 7;
            // 
            // path
            // 
            this.path.Location = new System.Drawing.Point(159, 104);
            this.path.Name = "path";
            this.path.Size = new System.Drawing.Size(220, 20);
            this.path.TabIndex = 9;
            // 
            // processingCB
            // 
            this.processingCB.AutoSize = true;
            this.processingCB.Location = new System.Drawing.Point(55, 302);
            this.processingCB.Name = "processingCB";
            this.processingCB.Size = new System.Drawing.Size(127, 17);
            this.processingCB.TabIndex = 10;
            this.processingCB.Text = "Automatic processing";
            this.processingCB.UseVisualStyleBackColor = true;
            // 
            // printingPath
            // 
            this.printingPath.Location = new System.Drawing.Point(158, 133);
            this.printingPath.Name = "printingPath";
            this.printingPath.Size = new System.Drawing.Size(220, 20);
            this.printingPath.TabIndex = 14;
            // 
            // printingPathLabel
            // 
            this.printingPathLabel.AutoSize = true;
            this.printingPathLabel.Location = new System.Drawing.Point(56, 133);
            this.printingPathLabel.Name = "printingPathLabel";
            this.printingPathLabel.Size = new System.Drawing.Size(70, 13);
            this.printingPathLabel.TabIndex = 13;
            this.printingPathLabel.Text = "Printing Path:";
            // 
            // printTestPageButton
            // 
            this.printTestPageButton.Location = new System.Drawing.Point(249, 298);
            this.printTestPageButton.Name = "printTestPageButton";
            this.printTestPageButton.Size = new System.Drawing.Size(130, 23);
            this.printTestPageButton.TabIndex = 15;
            this.printTestPageButton.Text = "Print Test Page";
            this.printTestPageButton.UseVisualStyleBackColor = true;
            this.printTestPageButton.Click += new System.EventHandler(this.printTestPageButton_Click);
            // 
            // printerGV
            // 
            this.printerGV.AutoGenerateColumns = false;
            this.printerGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.printerGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PrinterColumn,
            this.tokenDataGridViewTextBoxColumn,
            this.deviceIDDataGridViewTextBoxColumn});
            this.printerGV.ContextMenuStrip = this.contextMenuStrip;
            this.printerGV.DataSource = this.printerDS;
            this.printerGV.Location = new System.Drawing.Point(59, 164);
            this.printerGV.Name = "printerGV";
            this.printerGV.Size = new System.Drawing.Size(319, 128);
            this.printerGV.TabIndex = 16;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRow,
            this.deleteRow});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(126, 48);
            // 
            // addRow
            // 
            this.addRow.Name = "addRow";
            this.addRow.Size = new System.Drawing.Size(125, 22);
            this.addRow.Text = "New item";
            this.addRow.Click += new System.EventHandler(this.addRow_Click);
            // 
            // deleteRow
            // 
            this.deleteRow.Name = "deleteRow";
            this.deleteRow.Size = new System.Drawing.Size(125, 22);
            this.deleteRow.Text = "Delete";
            this.deleteRow.Click += new System.EventHandler(this.deleteRow_Click);
            // 
            // escPosCB
            // 
            this.escPosCB.AutoSize = true;
            this.escPosCB.Location = new System.Drawing.Point(55, 326);
            this.escPosCB.Name = "escPosCB";
            this.escPosCB.Size = new System.Drawing.Size(99, 17);
            this.escPosCB.TabIndex = 17;
            this.escPosCB.Text = "EscPos printing";
            this.escPosCB.UseVisualStyleBackColor = true;
            // 
            // PrinterColumn
            // 
            this.PrinterColumn.DataPropertyName = "PrinterName";
            this.PrinterColumn.HeaderText = "PrinterName";
            this.PrinterColumn.Name = "PrinterColumn";
            this.PrinterColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PrinterColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // tokenDataGridViewTextBoxColumn
            // 
            this.tokenDataGridViewTextBoxColumn.DataPropertyName = "Token";
            this.tokenDataGridViewTextBoxColumn.HeaderText = "Token";
            this.tokenDataGridViewTextBoxColumn.Name = "tokenDataGridViewTextBoxColumn";
            // 
            // deviceIDDataGridViewTextBoxColumn
            // 
            this.deviceIDDataGridViewTextBoxColumn.DataPropertyName = "DeviceID";
            this.deviceIDDataGridViewTextBoxColumn.HeaderText = "DeviceID";
            this.deviceIDDataGridViewTextBoxColumn.Name = "deviceIDDataGridViewTextBoxColumn";
            // 
            // printerDS
            // 
            this.printerDS.AllowNew = true;
            this.printerDS.DataMember = "PrinterSettings";
            this.printerDS.DataSource = typeof(SocketListner.Core.Models.Settings);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 385);
            this.Controls.Add(this.escPosCB);
            this.Controls.Add(this.printerGV);
            this.Controls.Add(this.printTestPageButton);
            this.Controls.Add(this.printingPath);
            this.Controls.Add(this.printingPathLabel);
            this.Controls.Add(this.processingCB);
            this.Controls.Add(this.path);
            this.Controls.Add(this.port);
            this.Controls.Add(this.address);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.saveButton);
            this.Name = "SettingsForm";
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.printerGV)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printerDS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox address;
        private System.Windows.Forms.TextBox port;
        private System.Windows.Forms.TextBox path;
        private System.Windows.Forms.CheckBox processingCB;
        private System.Windows.Forms.TextBox printingPath;
        private System.Windows.Forms.Label printingPathLabel;
        private System.Windows.Forms.Button printTestPageButton;
        private System.Windows.Forms.DataGridView printerGV;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addRow;
        private System.Windows.Forms.ToolStripMenuItem deleteRow;
        private System.Windows.Forms.BindingSource printerDS;
        private System.Windows.Forms.DataGridViewComboBoxColumn PrinterColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokenDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.CheckBox escPosCB;
    }
}
