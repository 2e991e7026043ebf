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
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.address = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.TextBox();
            this.path = new System.Windows.Forms.TextBox();
            this.processingCB = new System.Windows.Forms.CheckBox();
            this.printingPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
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
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(169, 350);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Server Address:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Port:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(57, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Path:";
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
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Printing Path:";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(249, 298);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(130, 23);
            this.button4.TabIndex = 15;
            this.button4.Text = "Print Test Page";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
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
            this.Controls.Add(this.button4);
            this.Controls.Add(this.printingPath);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.processingCB);
            this.Controls.Add(this.path);
            this.Controls.Add(this.port);
            this.Controls.Add(this.address);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "SettingsForm";
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.printerGV)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printerDS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox address;
        private System.Windows.Forms.TextBox port;
        private System.Windows.Forms.TextBox path;
        private System.Windows.Forms.CheckBox processingCB;
        private System.Windows.Forms.TextBox printingPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button4;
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
