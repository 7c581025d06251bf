using System;
using System.Windows.Forms;
using MELSALIO.Classes;
using System.Diagnostics;

namespace MELSALIO.Controls
{
	public partial class ControlAbout : UserControl
	{
		public ControlAbout()
		{
			InitializeComponent();
		}
		protected override void OnLoad(EventArgs e)
		{
 			base.OnLoad(e);
			// The border only marks the empty image area in the designer; at run time it is
			// removed before the icon is drawn into the label.
			if (!DesignMode)
			{
				labelImage.BorderStyle = BorderStyle.None;				
			}
	        labelImage.Image = Properties.Resources.SE_DesktopConstructor.ToBitmap();			
			labelProduct.Text = GetAppName();
			labelVersion.Text = "Version " + GetVersion();
			labelCopyright.Text = GetCopyright() + "\r\nAll rights reserved";
			linkUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(linkUrl_LinkClicked);			
			OnLocalize();
        }
		private void linkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://dsk.example");
			}
			catch { }
		}
		public void OnLocalize()
        {
        }
		private string GetVersion()
		{
			try { return Application.ProductVersion; } catch { }
			return "1.0.0";
		}
		private string GetAppName()
		{
			try { return Application.ProductName; } catch { }
			return "MELSALIO-DesktopConstructor";
		}
		private string GetCopyright()
		{
			try
			{
				object[] oAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), true);
				System.Reflection.AssemblyCopyrightAttribute oCopyright = oAttributes[0] as System.Reflection.AssemblyCopyrightAttribute;
				return oCopyright.Copyright;
			}
			catch {}
			return "Copyright © 2010 Example Vendor";
		}
	}
}
