using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MELSALIO.Plugins.PaintShapes.Designer
{
	partial class Appearance
	{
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelBrushType = new System.Windows.Forms.Label();
			this.comboBoxBrushType = new System.Windows.Forms.ComboBox();
			this.labelBrushColor1 = new System.Windows.Forms.Label();
			this.comboBoxPenType = new System.Windows.Forms.ComboBox();
			this.labelPenType = new System.Windows.Forms.Label();
			this.labelPenColor = new System.Windows.Forms.Label();
			this.groupStyle = new MELSALIO.Controls.GroupBoxCustom();
			this.colorPenColor = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorBrushColor2 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.colorBrushColor1 = new MELSALIO.Controls.ColorPicker.ControlPicker();
			this.groupStyle.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelBrushType
			// 
			this.labelBrushType.AutoSize = true;
			this.labelBrushType.Location = new System.Drawing.Point(15, 40);
			this.labelBrushType.Name = "labelBrushType";
			this.labelBrushType.Size = new System.Drawing.Size(43, 13);
			this.labelBrushType.TabIndex = 0;
			this.labelBrushType.Text = "Fill style";
			this.labelBrushType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxBrushType
			// 
			this.comboBoxBrushType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxBrushType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBrushType.FormattingEnabled = true;
			this.comboBoxBrushType.Location = new System.Drawing.Point(106, 37);
			this.comboBoxBrushType.Name = "comboBoxBrushType";
			this.comboBoxBrushType.Size = new System.Drawing.Size(126, 21);
			this.comboBoxBrushType.TabIndex = 1;
			// 
			// labelBrushColor1
			// 
			this.labelBrushColor1.AutoSize = true;
			this.labelBrushColor1.Location = new System.Drawing.Point(15, 68);
			this.labelBrushColor1.Name = "labelBrushColor1";
			this.labelBrushColor1.Size = new System.Drawing.Size(45, 13);
			this.labelBrushColor1.TabIndex = 2;
			this.labelBrushColor1.Text = "Fill color";
			this.labelBrushColor1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxPenType
			// 
			this.comboBoxPenType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPenType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPenType.FormattingEnabled = true;
			this.comboBoxPenType.Location = new System.Drawing.Point(106, 91);
			this.comboBoxPenType.Name = "comboBoxPenType";
			this.comboBoxPenType.Size = new System.Drawing.Size(126, 21);
			this.comboBoxPenType.TabIndex = 6;
			// 
			// labelPenType
			// 
			this.labelPenType.AutoSize = true;
			this.labelPenType.Location = new System.Drawing.Point(15, 94);
			this.labelPenType.Name = "labelPenType";
			this.labelPenType.Size = new System.Drawing.Size(62, 13);
			this.labelPenType.TabIndex = 5;
			this.labelPenType.Text = "Border style";
			// 
			// labelPenColor
			// 
			this.labelPenColor.AutoSize = true;
			this.labelPenColor.Location = new System.Drawing.Point(15, 121);
			this.labelPenColor.Name = "labelPenColor";
			this.labelPenColor.Size = new System.Drawing.Size(64, 13);
			this.labelPenColor.TabIndex = 7;
			this.labelPenColor.Text = "Border color";
			this.labelPenColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupStyle
			// 
			this.groupStyle.ColorBorder = System.Drawing.SystemColors.ActiveBorder;
			this.groupStyle.ColorText = System.Drawing.SystemColors.HotTrack;
			this.groupStyle.Controls.Add(this.colorPenColor);
			this.groupStyle.Controls.Add(this.labelPenColor);
			this.groupStyle.Controls.Add(this.comboBoxPenType);
			this.groupStyle.Controls.Add(this.labelPenType);
			this.groupStyle.Controls.Add(this.colorBrushColor2);
			this.groupStyle.Controls.Add(this.labelBrushType);
			this.groupStyle.Controls.Add(this.comboBoxBrushType);
			this.groupStyle.Controls.Add(this.labelBrushColor1);
			this.groupStyle.Controls.Add(this.colorBrushColor1);
			this.groupStyle.Location = new System.Drawing.Point(0, 0);
			this.groupStyle.Margin = new System.Windows.Forms.Padding(1);
			this.groupStyle.Name = "groupStyle";
			this.groupStyle.Size = new System.Drawing.Size(247, 157);
			this.groupStyle.TabIndex = 1;
			this.groupStyle.TabStop = false;
			this.groupStyle.Title = "Appearance";
			// 
			// colorPenColor
			// 
			this.colorPenColor.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.colorPenColor.Location = new System.Drawing.Point(106, 118);
			this.colorPenColor.Name = "colorPenColor";
			this.colorPenColor.SelectedColor = System.Drawing.Color.Black;
			this.colorPenColor.Size = new System.Drawing.Size(60, 22);
			this.colorPenColor.TabIndex = 8;
			this.colorPenColor.Text = "colorPicker1";
			// 
			// colorBrushColor2
			// 
			this.colorBrushColor2.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.colorBrushColor2.Location = new System.Drawing.Point(172, 64);
			this.colorBrushColor2.Name = "colorBrushColor2";
			this.colorBrushColor2.SelectedColor = System.Drawing.Color.Black;
			this.colorBrushColor2.Size = new System.Drawing.Size(60, 21);
			this.colorBrushColor2.TabIndex = 4;
			this.colorBrushColor2.Text = "colorPicker1";
			// 
			// colorBrushColor1
			// 
			this.colorBrushColor1.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.colorBrushColor1.Location = new System.Drawing.Point(106, 64);
			this.colorBrushColor1.Name = "colorBrushColor1";
			this.colorBrushColor1.SelectedColor = System.Drawing.Color.Black;
			this.colorBrushColor1.Size = new System.Drawing.Size(60, 21);
			this.colorBrushColor1.TabIndex = 3;
			this.colorBrushColor1.Text = "colorPicker1";
			// 
			// Appearance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupStyle);
			this.Name = "Appearance";
			this.Size = new System.Drawing.Size(257, 169);
			this.groupStyle.ResumeLayout(false);
			this.groupStyle.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelBrushType;
		private System.Windows.Forms.ComboBox comboBoxBrushType;
		private System.Windows.Forms.Label labelBrushColor1;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorBrushColor1;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorBrushColor2;
		private System.Windows.Forms.ComboBox comboBoxPenType;
		private System.Windows.Forms.Label labelPenType;
		private MELSALIO.Controls.ColorPicker.ControlPicker colorPenColor;
		private System.Windows.Forms.Label labelPenColor;
		private MELSALIO.Controls.GroupBoxCustom groupStyle;
	}
}
