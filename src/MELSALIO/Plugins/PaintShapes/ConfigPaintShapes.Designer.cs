namespace MELSALIO.Plugins.PaintShapes
{
	partial class ConfigPaintShapes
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupSettings = new System.Windows.Forms.GroupBox();
			this.listShapes = new MELSALIO.Controls.ListBoxCustom();
			this.tools = new MELSALIO.Controls.Strips.ToolStripCustom();
			this.toolAdd = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolAddRectangle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolAddRoundRectangle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolAddEllipse = new System.Windows.Forms.ToolStripMenuItem();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolDelete = new System.Windows.Forms.ToolStripButton();
			this.toolMoveDown = new System.Windows.Forms.ToolStripButton();
			this.toolMoveUp = new System.Windows.Forms.ToolStripButton();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.groupSettings.SuspendLayout();
			this.tools.SuspendLayout();
			this.SuspendLayout();
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Select folder with images";
			// 
			// groupSettings
			// 
			this.groupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupSettings.Controls.Add(this.listShapes);
			this.groupSettings.Controls.Add(this.tools);
			this.groupSettings.Location = new System.Drawing.Point(1, 1);
			this.groupSettings.Name = "groupSettings";
			this.groupSettings.Size = new System.Drawing.Size(375, 265);
			this.groupSettings.TabIndex = 1;
			this.groupSettings.TabStop = false;
			// 
			// listShapes
			// 
			this.listShapes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listShapes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listShapes.FormattingEnabled = true;
			this.listShapes.IndentSize = 16;
			this.listShapes.IntegralHeight = false;
			this.listShapes.ItemHeight = 16;
			this.listShapes.Location = new System.Drawing.Point(13, 52);
			this.listShapes.Name = "listShapes";
			this.listShapes.SelectedItem = null;
			this.listShapes.ShowTreeLines = false;
			this.listShapes.Size = new System.Drawing.Size(349, 198);
			this.listShapes.TabIndex = 11;
			// 
			// tools
			// 
			this.tools.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tools.AutoSize = false;
			this.tools.Dock = System.Windows.Forms.DockStyle.None;
			this.tools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolSeparator1,
			this.toolDelete,
			this.toolMoveDown,
			this.toolMoveUp});
			this.tools.Location = new System.Drawing.Point(13, 26);
			this.tools.Name = "tools";
			this.tools.Size = new System.Drawing.Size(349, 25);
			this.tools.TabIndex = 12;
			this.tools.Text = "tools";
			// 
			// toolAdd
			// 
			this.toolAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAddRectangle,
			this.toolAddRoundRectangle,
			this.toolAddEllipse});
			this.toolAdd.Image = global::MELSALIO.Properties.Resources.Add16;
			this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new System.Drawing.Size(55, 22);
			this.toolAdd.Text = "Add";
			// 
			// toolAddRectangle
			// 
			this.toolAddRectangle.Image = global::MELSALIO.Properties.Resources.AddRectangle16;
			this.toolAddRectangle.Name = "toolAddRectangle";
			this.toolAddRectangle.Size = new System.Drawing.Size(156, 22);
			this.toolAddRectangle.Text = "Rectangle";
			// 
			// toolAddRoundRectangle
			// 
			this.toolAddRoundRectangle.Image = global::MELSALIO.Properties.Resources.AddRoundRect16;
			this.toolAddRoundRectangle.Name = "toolAddRoundRectangle";
			this.toolAddRoundRectangle.Size = new System.Drawing.Size(156, 22);
			this.toolAddRoundRectangle.Text = "Round Rectangle";
			// 
			// toolAddEllipse
			// 
			this.toolAddEllipse.Image = global::MELSALIO.Properties.Resources.AddEllipse16;
			this.toolAddEllipse.Name = "toolAddEllipse";
			this.toolAddEllipse.Size = new System.Drawing.Size(156, 22);
			this.toolAddEllipse.Text = "Ellipse";
			// 
			// toolEdit
			// 
			this.toolEdit.Image = global::MELSALIO.Properties.Resources.Edit16;
			this.toolEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Size = new System.Drawing.Size(45, 22);
			this.toolEdit.Text = "Edit";
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolDelete
			// 
			this.toolDelete.Image = global::MELSALIO.Properties.Resources.Delete16;
			this.toolDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDelete.Name = "toolDelete";
			this.toolDelete.Size = new System.Drawing.Size(23, 22);
			// 
			// toolMoveDown
			// 
			this.toolMoveDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolMoveDown.Image = global::MELSALIO.Properties.Resources.MoveDown16;
			this.toolMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMoveDown.Name = "toolMoveDown";
			this.toolMoveDown.Size = new System.Drawing.Size(23, 22);
			// 
			// toolMoveUp
			// 
			this.toolMoveUp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolMoveUp.Image = global::MELSALIO.Properties.Resources.MoveUp16;
			this.toolMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMoveUp.Name = "toolMoveUp";
			this.toolMoveUp.Size = new System.Drawing.Size(23, 22);
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(14, 0);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(139, 17);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Show overlayed shapes";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			// 
			// ConfigPaintShapes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupSettings);
			this.Name = "ConfigPaintShapes";
			this.Size = new System.Drawing.Size(376, 266);
			this.groupSettings.ResumeLayout(false);
			this.tools.ResumeLayout(false);
			this.tools.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.GroupBox groupSettings;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private MELSALIO.Controls.ListBoxCustom listShapes;
		private MELSALIO.Controls.Strips.ToolStripCustom tools;
		private System.Windows.Forms.ToolStripDropDownButton toolAdd;
		private System.Windows.Forms.ToolStripMenuItem toolAddRectangle;
		private System.Windows.Forms.ToolStripMenuItem toolAddEllipse;
		private System.Windows.Forms.ToolStripButton toolEdit;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		private System.Windows.Forms.ToolStripButton toolDelete;
		private System.Windows.Forms.ToolStripButton toolMoveUp;
		private System.Windows.Forms.ToolStripButton toolMoveDown;
		private System.Windows.Forms.ToolStripMenuItem toolAddRoundRectangle;
	}
}
