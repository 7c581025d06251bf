/*
 * Edits the selected colour as text. OnSetColor writes ColorTranslator.ToHtml output into the box,
 * and the text handler parses edits through fallbacks and publishes the result with
 * OnSelectedColorChanged. m_bBusy stops each direction from triggering the other. Alpha is not
 * supported.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
	public class PaletteHex : PaletteBase
	{
		private Label labelHex;
		private Label labelTip;
		private TextBox textBoxHex;


		/// <summary>
		/// Set while either direction runs; without it, filling the text box in OnSetColor would
		/// re-enter the text handler and report the colour back as a change.
		/// </summary>
		private bool m_bBusy;

		private void InitializeComponent()
		{
			this.labelHex = new System.Windows.Forms.Label();
			this.textBoxHex = new System.Windows.Forms.TextBox();
			this.labelTip = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelHex
			// 
			this.labelHex.AutoSize = true;
			this.labelHex.Location = new System.Drawing.Point(-3, 10);
			this.labelHex.Name = "labelHex";
			this.labelHex.Size = new System.Drawing.Size(31, 13);
			this.labelHex.TabIndex = 0;
			this.labelHex.Text = "Color";
			// 
			// textBoxHex
			// 
			this.textBoxHex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxHex.Location = new System.Drawing.Point(34, 7);
			this.textBoxHex.Name = "textBoxHex";
			this.textBoxHex.Size = new System.Drawing.Size(234, 20);
			this.textBoxHex.TabIndex = 1;
			this.textBoxHex.Text = "FF0000";
			// 
			// labelTip
			// 
			this.labelTip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, 
            System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelTip.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelTip.Location = new System.Drawing.Point(31, 30);
			this.labelTip.Name = "labelTip";
			this.labelTip.Size = new System.Drawing.Size(237, 120);
			this.labelTip.TabIndex = 2;
			this.labelTip.Text = "Supported formats:\r\n     #RRGGBB or RRGGBB\r\n     #RGB or RGB\r\n     Web color name";
			// 
			// PaletteHex
			// 
			this.Controls.Add(this.labelTip);
			this.Controls.Add(this.textBoxHex);
			this.Controls.Add(this.labelHex);
			this.Name = "PaletteHex";
			this.Size = new System.Drawing.Size(268, 150);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public PaletteHex()
		{
			m_sTitle = "Web Hex";
			m_bSupportAlpha = false;
			InitializeComponent();
			// Attached after InitializeComponent so the default "FF0000" text does not raise a
			// change.
			textBoxHex.TextChanged += new EventHandler(textBoxHex_TextChanged);
		}


		protected override void OnSetColor(Color oColor)
		{
			base.OnSetColor(oColor);
			if (m_bBusy == true) return;
			m_bBusy = true;
			// ToHtml drops alpha and returns a name such as "Red" for known colours, which the
			// text parser accepts back.
			string sColor = System.Drawing.ColorTranslator.ToHtml(m_oSelectedColor);
			textBoxHex.Text = sColor;
			m_bBusy = false;
		}

		private void textBoxHex_TextChanged(object sender, EventArgs e)
		{
			if (m_bBusy == true) return;
			m_bBusy = true;
			try
			{
				string sColor = textBoxHex.Text.Trim();
				Color iColor = Color.Empty;
				try
				{
					// FromHtml takes "#RRGGBB", "#RGB" and colour names, but reads bare digits such
					// as "123456" as a decimal number, so bare hex gets its '#' first.
					if ((sColor.Length > 0) && (sColor.TrimStart("0123456789ABCDEFabcdef".ToCharArray()).Length == 0))
						sColor = "#" + sColor;
					iColor = System.Drawing.ColorTranslator.FromHtml(sColor);
				}
				catch
				{
					iColor = Color.Empty;
				}
				// When the first parse fails or yields Color.Empty, a '#'-prefixed form is tried
				// once more.
				if (iColor.IsEmpty == true)
				{
					if (sColor.StartsWith("#") == false)
						sColor = "#" + sColor;
					try
					{
						iColor = System.Drawing.ColorTranslator.FromHtml(sColor);
					}
					catch
					{
						iColor = Color.Empty;
					}
				}
				// Last fallback: reads hex digits from the right, with the last two as blue, the
				// two before as green and up to two more as red. "12345" gives R 0x1, G 0x23, B
				// 0x45; anything before the last six is ignored, and unparsable parts become 0.
				if (iColor.IsEmpty == true)
				{
					string sR = "";
					string sG = "";
					string sB = "";
					if ((sColor.Length > 0) && (sColor[0] == '#'))
						sColor = sColor.Substring(1);
					if (sColor.Length <= 2)
						sB = sColor;
					else if (sColor.Length <= 4)
					{
						int nl = sColor.Length - 2;
						sG = sColor.Substring(0, nl);
						sB = sColor.Substring(sColor.Length - 2, 2);
					}
					else
					{
						int nl = Math.Min(2, sColor.Length - 4);
						sR = sColor.Substring(sColor.Length - 4 - nl, nl);
						sG = sColor.Substring(sColor.Length - 4, 2);
						sB = sColor.Substring(sColor.Length - 2, 2);
					}
					int R = 0;
					int G = 0;
					int B = 0;
					if (int.TryParse(sR, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out R) == false)
						R = 0;
					if (int.TryParse(sG, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out G) == false)
						G = 0;
					if (int.TryParse(sB, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out B) == false)
						B = 0;
					iColor = Color.FromArgb(R, G, B);
				}
				// Color.FromArgb never yields an empty colour, so any text that reaches the
				// fallback publishes a colour: "zz" becomes black.
				if (iColor.IsEmpty == false)
				{
					m_oSelectedColor = iColor;
					OnSelectedColorChanged();
				}
			}
			catch { }
			// The outer catch guarantees this reset, so a parse error cannot leave the guard
			// stuck.
			m_bBusy = false;
		}
	}
}
