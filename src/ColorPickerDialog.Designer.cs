using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

partial class ColorPickerDialog
{
	private IContainer components = null;
	private System.Windows.Forms.Button Button_Ok;
	private System.Windows.Forms.Button Button_Cancel;
	private System.Windows.Forms.Label Label_Red;
	private System.Windows.Forms.NumericUpDown Red;
	private System.Windows.Forms.NumericUpDown Green;
	private System.Windows.Forms.Label Label_Green;
	private System.Windows.Forms.NumericUpDown Blue;
	private System.Windows.Forms.Label Label_Blue;
	private System.Windows.Forms.NumericUpDown Alpha;
	private System.Windows.Forms.Label Label_Alpha;
	private System.Windows.Forms.Label Label_Divider;
	private CheckerboardColorBox CSharpColor;
	private System.Windows.Forms.ToolStrip menu;
	private System.Windows.Forms.ToolStripDropDownButton colorpicker_type;
	private System.Windows.Forms.Panel panel_container;

	/// <summary>
	/// Удаление окна
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		//удаление компонент
		if (disposing && (components != null)) {
			components.Dispose();
		}

		//наследование стандартной процедуры
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Инициализация компонент
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerDialog));
		this.Button_Cancel = new System.Windows.Forms.Button();
		this.Button_Ok = new System.Windows.Forms.Button();
		this.Label_Red = new System.Windows.Forms.Label();
		this.Red = new System.Windows.Forms.NumericUpDown();
		this.Green = new System.Windows.Forms.NumericUpDown();
		this.Label_Green = new System.Windows.Forms.Label();
		this.Blue = new System.Windows.Forms.NumericUpDown();
		this.Label_Blue = new System.Windows.Forms.Label();
		this.Alpha = new System.Windows.Forms.NumericUpDown();
		this.Label_Alpha = new System.Windows.Forms.Label();
		this.Label_Divider = new System.Windows.Forms.Label();
		this.CSharpColor = new CheckerboardColorBox();
		this.menu = new System.Windows.Forms.ToolStrip();
		this.colorpicker_type = new System.Windows.Forms.ToolStripDropDownButton();
		this.panel_container = new System.Windows.Forms.Panel();
		((System.ComponentModel.ISupportInitialize)(this.Red)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.Green)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.Blue)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.Alpha)).BeginInit();
		this.menu.SuspendLayout();
		this.SuspendLayout();
		// 
		// Button_Cancel
		// 
		this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Button_Cancel.Location = new System.Drawing.Point(231,182);
		this.Button_Cancel.Name = "Button_Cancel";
		this.Button_Cancel.Size = new System.Drawing.Size(75,23);
		this.Button_Cancel.TabIndex = 0;
		this.Button_Cancel.Text = "Cancel";
		this.Button_Cancel.UseVisualStyleBackColor = true;
		// 
		// Button_Ok
		// 
		this.Button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Button_Ok.Location = new System.Drawing.Point(150,182);
		this.Button_Ok.Name = "Button_Ok";
		this.Button_Ok.Size = new System.Drawing.Size(75,23);
		this.Button_Ok.TabIndex = 1;
		this.Button_Ok.Text = "Ok";
		this.Button_Ok.UseVisualStyleBackColor = true;
		// 
		// Label_Red
		// 
		this.Label_Red.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Label_Red.AutoSize = true;
		this.Label_Red.Location = new System.Drawing.Point(235,71);
		this.Label_Red.Name = "Label_Red";
		this.Label_Red.Size = new System.Drawing.Size(15,13);
		this.Label_Red.TabIndex = 2;
		this.Label_Red.Text = "R:";
		// 
		// Red
		// 
		this.Red.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
								| System.Windows.Forms.AnchorStyles.Right)));
		this.Red.Location = new System.Drawing.Point(256,69);
		this.Red.Maximum = new decimal(new int[] {
		255,
		0,
		0,
		0});
		this.Red.Name = "Red";
		this.Red.Size = new System.Drawing.Size(50,20);
		this.Red.TabIndex = 4;
		this.Red.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.Red.Value = new decimal(new int[] {
		255,
		0,
		0,
		0});
		// 
		// Green
		// 
		this.Green.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
								| System.Windows.Forms.AnchorStyles.Right)));
		this.Green.Location = new System.Drawing.Point(256,93);
		this.Green.Maximum = new decimal(new int[] {
		255,
		0,
		0,
		0});
		this.Green.Name = "Green";
		this.Green.Size = new System.Drawing.Size(50,20);
		this.Green.TabIndex = 6;
		this.Green.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.Green.Value = new decimal(new int[] {
		255,
		0,
		0,
		0});
		// 
		// Label_Green
		// 
		this.Label_Green.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Label_Green.AutoSize = true;
		this.Label_Green.Location = new System.Drawing.Point(235,95);
		this.Label_Green.Name = "Label_Green";
		this.Label_Green.Size = new System.Drawing.Size(15,13);
		this.Label_Green.TabIndex = 5;
		this.Label_Green.Text = "G:";
		// 
		// Blue
		// 
		this.Blue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
								| System.Windows.Forms.AnchorStyles.Right)));
		this.Blue.Location = new System.Drawing.Point(256,117);
		this.Blue.Maximum = new decimal(new int[] {
		255,
		0,
		0,
		0});
		this.Blue.Name = "Blue";
		this.Blue.Size = new System.Drawing.Size(50,20);
		this.Blue.TabIndex = 8;
		this.Blue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.Blue.Value = new decimal(new int[] {
		255,
		0,
		0,
		0});
		// 
		// Label_Blue
		// 
		this.Label_Blue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Label_Blue.AutoSize = true;
		this.Label_Blue.Location = new System.Drawing.Point(235,119);
		this.Label_Blue.Name = "Label_Blue";
		this.Label_Blue.Size = new System.Drawing.Size(14,13);
		this.Label_Blue.TabIndex = 7;
		this.Label_Blue.Text = "B:";
		// 
		// Alpha
		// 
		this.Alpha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
								| System.Windows.Forms.AnchorStyles.Right)));
		this.Alpha.Location = new System.Drawing.Point(256,141);
		this.Alpha.Maximum = new decimal(new int[] {
		255,
		0,
		0,
		0});
		this.Alpha.Name = "Alpha";
		this.Alpha.Size = new System.Drawing.Size(50,20);
		this.Alpha.TabIndex = 10;
		this.Alpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.Alpha.Value = new decimal(new int[] {
		255,
		0,
		0,
		0});
		// 
		// Label_Alpha
		// 
		this.Label_Alpha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Label_Alpha.AutoSize = true;
		this.Label_Alpha.Location = new System.Drawing.Point(235,143);
		this.Label_Alpha.Name = "Label_Alpha";
		this.Label_Alpha.Size = new System.Drawing.Size(14,13);
		this.Label_Alpha.TabIndex = 9;
		this.Label_Alpha.Text = "A:";
		// 
		// Label_Divider
		// 
		this.Label_Divider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
		this.Label_Divider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.Label_Divider.Location = new System.Drawing.Point(8,171);
		this.Label_Divider.Name = "Label_Divider";
		this.Label_Divider.Size = new System.Drawing.Size(298,2);
		this.Label_Divider.TabIndex = 11;
		// 
		// CSharpColor
		// 
		this.CSharpColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.CSharpColor.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
		this.CSharpColor.Location = new System.Drawing.Point(238,8);
		this.CSharpColor.Name = "CSharpColor";
		this.CSharpColor.SelectedColor = System.Drawing.Color.Black;
		this.CSharpColor.Size = new System.Drawing.Size(68,50);
		this.CSharpColor.TabIndex = 13;
		// 
		// menu
		// 
		this.menu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.menu.AutoSize = false;
		this.menu.Dock = System.Windows.Forms.DockStyle.None;
		this.menu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.colorpicker_type});
		this.menu.Location = new System.Drawing.Point(10,10);
		this.menu.Name = "menu";
		this.menu.Padding = new System.Windows.Forms.Padding(3,1,1,1);
		this.menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.menu.Size = new System.Drawing.Size(219,27);
		this.menu.TabIndex = 14;
		// 
		// colorpicker_type
		// 
		this.colorpicker_type.Image = ((System.Drawing.Image)(resources.GetObject("colorpicker_type.Image")));
		this.colorpicker_type.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.colorpicker_type.Name = "colorpicker_type";
		this.colorpicker_type.Size = new System.Drawing.Size(75,22);
		this.colorpicker_type.Text = "Вид палитры";
		// 
		// panel_container
		// 
		this.panel_container.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.panel_container.Location = new System.Drawing.Point(13,46);
		this.panel_container.Name = "panel_container";
		this.panel_container.Size = new System.Drawing.Size(212,115);
		this.panel_container.TabIndex = 15;
		// 
		// ColorPickerDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(314,213);
		this.Controls.Add(this.panel_container);
		this.Controls.Add(this.CSharpColor);
		this.Controls.Add(this.menu);
		this.Controls.Add(this.Red);
		this.Controls.Add(this.Label_Red);
		this.Controls.Add(this.Label_Green);
		this.Controls.Add(this.Label_Divider);
		this.Controls.Add(this.Alpha);
		this.Controls.Add(this.Green);
		this.Controls.Add(this.Button_Ok);
		this.Controls.Add(this.Label_Alpha);
		this.Controls.Add(this.Button_Cancel);
		this.Controls.Add(this.Label_Blue);
		this.Controls.Add(this.Blue);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = "ColorPicker";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Цвет текста";
		((System.ComponentModel.ISupportInitialize)(this.Red)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.Green)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.Blue)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.Alpha)).EndInit();
		this.menu.ResumeLayout(false);
		this.menu.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
