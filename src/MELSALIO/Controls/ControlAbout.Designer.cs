namespace MELSALIO.Controls
{
	partial class ControlAbout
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelImage = new System.Windows.Forms.Label();
			this.linkUrl = new System.Windows.Forms.LinkLabel();
			this.groupAbout = new System.Windows.Forms.GroupBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.groupAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.AutoSize = true;
			this.labelCopyright.Location = new System.Drawing.Point(89, 89);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(100, 26);
			this.labelCopyright.TabIndex = 13;
			this.labelCopyright.Text = "Copyright (c) 2010\r\nAll Rights Reserved";
			// 
			// labelProduct
			// 
			this.labelProduct.AutoSize = true;
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelProduct.Location = new System.Drawing.Point(89, 54);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(155, 15);
			this.labelProduct.TabIndex = 12;
			this.labelProduct.Text = "MELSALIO-DesktopConstructor";
			// 
			// labelImage
			// 
			this.labelImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelImage.Location = new System.Drawing.Point(29, 39);
			this.labelImage.Name = "labelImage";
			this.labelImage.Size = new System.Drawing.Size(54, 48);
			this.labelImage.TabIndex = 14;
			// 
			// linkUrl
			// 
			this.linkUrl.AutoSize = true;
			this.linkUrl.LinkArea = new System.Windows.Forms.LinkArea(0, 18);
			this.linkUrl.Location = new System.Drawing.Point(89, 119);
			this.linkUrl.Name = "linkUrl";
			this.linkUrl.Size = new System.Drawing.Size(92, 13);
			this.linkUrl.TabIndex = 16;
			this.linkUrl.TabStop = true;
			this.linkUrl.Text = "http://dsk.example";
			// 
			// groupAbout
			// 
			this.groupAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupAbout.Controls.Add(this.labelVersion);
			this.groupAbout.Controls.Add(this.labelImage);
			this.groupAbout.Controls.Add(this.linkUrl);
			this.groupAbout.Controls.Add(this.labelProduct);
			this.groupAbout.Controls.Add(this.labelCopyright);
			this.groupAbout.Location = new System.Drawing.Point(1, 1);
			this.groupAbout.Name = "groupAbout";
			this.groupAbout.Size = new System.Drawing.Size(303, 236);
			this.groupAbout.TabIndex = 17;
			this.groupAbout.TabStop = false;
			this.groupAbout.Text = "About";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(89, 76);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(78, 13);
			this.labelVersion.TabIndex = 17;
			this.labelVersion.Text = "Version 1.0.0.0";
			// 
			// ControlAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupAbout);
			this.Name = "ControlAbout";
			this.Size = new System.Drawing.Size(305, 238);
			this.groupAbout.ResumeLayout(false);
			this.groupAbout.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelImage;
		private System.Windows.Forms.LinkLabel linkUrl;
		private System.Windows.Forms.GroupBox groupAbout;
		private System.Windows.Forms.Label labelVersion;
	}
}
