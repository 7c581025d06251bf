/*
 * Shows a randomly chosen image from the configured folders inside a part of the drawing area
 * given as fractions of its size. FromOptions reads the area, shrink mode and folder list, then
 * rescans the folders. Update, run on the plugin's interval, drops the current image, and the next
 * Draw loads a different random file before scaling and clipping it, or tiling it. The path list,
 * current index and loaded image are shared by these steps, and a file that fails to load is
 * removed from the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;
using MELSALIO.Controls;
using MELSALIO.Controls.ColorPicker;
using MELSALIO.Controls.Tracking.Rect;
using MELSALIO.Controls.Tracking.Forms;

namespace MELSALIO.Plugins.ImagesLocal
{
	public class PluginImagesLocal : PluginBase
	{
		private ConfigImagesLocal m_oConfig;
		private SettingsImagesLocal m_oSettings = new SettingsImagesLocal();
		private List<string> m_arImagePaths = new List<string>();
		private int m_nCurrentImage = -1;
		private System.Drawing.Image m_oCurrentImage = null;
		private Random m_oRandom = new Random();

		public PluginImagesLocal(PluginManager oManager) : base(oManager)
		{
			m_sName = "Images (Local)";
			m_oImage = MELSALIO.Properties.Resources.Images16;  
			m_bEnabled = true;
			m_sOptionsGroup = "ImagesLocal";
			m_nUpdateInterval = 10000;
			m_oConfig = new ConfigImagesLocal(this, m_oSettings);
		}

		#region Settings
		public override MELSALIO.Controls.ConfigBase ConfigControl { get { return m_oConfig; } }
		#endregion

		public override void FromOptions(FileBase oOptions)
		{
			base.FromOptions(oOptions);

			// The current setting is passed as the fallback, so a key missing from the options
			// keeps its present value.
			m_oSettings.Left = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Left", ""), m_oSettings.Left);
			m_oSettings.Top = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Top", ""), m_oSettings.Top);
			m_oSettings.Right = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Right", ""), m_oSettings.Right);
			m_oSettings.Bottom = Strings.ToDouble(oOptions.GetValue(m_sOptionsGroup, "Bottom", ""), m_oSettings.Bottom);
			m_oSettings.Shrink = Strings.ToInt(oOptions.GetValue(m_sOptionsGroup, "Shrink", ""), m_oSettings.Shrink);
			List<string> arPaths = oOptions.GetValues(m_sOptionsGroup, "Path");
			// An absent or empty Path list leaves the existing folders in place.
			if (arPaths != null && arPaths.Count > 0) m_oSettings.ImageFolders = arPaths;
			
			// The folder scan and image release run first; the config control is then refreshed,
			// and it was built around the same settings object.
			SettingsUpdated();
			m_oConfig.FromOptions();
		}

		public override void ToOptions(FileBase oOptions)
		{
			base.ToOptions(oOptions);

			oOptions.SetValue(m_sOptionsGroup, "Left", Strings.FromDouble(m_oSettings.Left));
			oOptions.SetValue(m_sOptionsGroup, "Top", Strings.FromDouble(m_oSettings.Top));
			oOptions.SetValue(m_sOptionsGroup, "Right", Strings.FromDouble(m_oSettings.Right));
			oOptions.SetValue(m_sOptionsGroup, "Bottom", Strings.FromDouble(m_oSettings.Bottom));
			oOptions.SetValue(m_sOptionsGroup, "Shrink", Strings.FromInt(m_oSettings.Shrink));
			oOptions.SetValues(m_sOptionsGroup, "Path", m_oSettings.ImageFolders);
		}
		
		public override void Update()
		{
			if (!m_bEnabled) return;
			try
			{
				m_nPreviousUpdateTime = DateTime.Now.Ticks;

				// Release the current image unless it is the only one available
				if (m_oCurrentImage != null)
				{
					// With exactly one image path that is already loaded, the image is kept, since
					// reloading it would only read the same file again.
					if (m_arImagePaths.Count != 1 || m_arImagePaths[0] != (m_oCurrentImage.Tag as ImageInfo).Path)
					{
						m_oCurrentImage.Dispose();
						GC.SuppressFinalize(m_oCurrentImage);
						GC.Collect();
						m_oCurrentImage = null;
					}
				}
			}
			catch { }
		}

		public override void Draw(Graphics oGraphics, int nWidth, int nHeight)
		{
			if (!m_bEnabled) return;
			try
			{
				UpdateImage();
				// Nothing is drawn without a loaded image, or when the area has no positive width
				// or height, e.g. Left and Right both 0.5.
				if (m_oCurrentImage == null || m_oCurrentImage.Tag == null || m_oSettings.Right <= m_oSettings.Left || m_oSettings.Bottom <= m_oSettings.Top) return;
					
				// Fractions become pixels: at width 800, Left 0.25 and Right 0.75 give 200 to 600,
				// a width of 400.
				double dLeft = nWidth * m_oSettings.Left, dTop = nHeight * m_oSettings.Top, dRight = nWidth * m_oSettings.Right, dBottom = nHeight * m_oSettings.Bottom;
				double dWidth = dRight - dLeft, dHeight = dBottom - dTop;
				RectangleF oRectangle = new RectangleF((float)dLeft, (float)dTop, (float)dWidth, (float)dHeight);

				double dScale = 1.0;
				// The Min mode fits the whole image inside the area; otherwise the image covers
				// it. A 200x100 image in a 400x300 area scales by 2 (400x200) with Min, or by 3
				// (600x300) otherwise.
				if (m_oSettings.Shrink == SettingsImagesLocal.c_nShrinkMin) dScale = Math.Min(dWidth / m_oCurrentImage.Width, dHeight / m_oCurrentImage.Height);
				else dScale = Math.Max(dWidth / m_oCurrentImage.Width, dHeight / m_oCurrentImage.Height);

				ImageInfo oInfo = (ImageInfo)m_oCurrentImage.Tag;
				// Files whose name contains "Tile" in any letter case, and images that would be
				// enlarged more than eightfold, are repeated as a texture instead of stretched.
				bool bTile = oInfo.Name.IndexOf("Tile", StringComparison.InvariantCultureIgnoreCase) >= 0 || dScale > 8;
				if (bTile)
				{
					TextureBrush oBrush = new TextureBrush(m_oCurrentImage);
					oGraphics.FillRectangle(oBrush, oRectangle);
					oBrush.Dispose();
				}
				else
				{
					double dNewWidth = m_oCurrentImage.Width * dScale;
					double dNewHeight = m_oCurrentImage.Height * dScale;
					// The scaled image is centered on the area, and the clip cuts off whatever
					// overflows it in cover mode.
					double dNewLeft = (dLeft + dRight - dNewWidth) / 2;
					double dNewTop = (dTop + dBottom - dNewHeight) / 2;
					oGraphics.SetClip(oRectangle);
					oGraphics.DrawImage(m_oCurrentImage, (float)dNewLeft, (float)dNewTop, (float)dNewWidth, (float)dNewHeight);
					oGraphics.ResetClip();
				}
			}
			catch { }
		}
		
		#region Local Methods
		public void SettingsUpdated()
		{
			FindImages();
			Update();
		}
		
		private void FindImages()
		{
			try
			{
				// With no folders configured, the previous path list is kept, since clearing only
				// happens after this check.
				if (m_oSettings.ImageFolders.Count < 1) return;
				string[] arImageFilters = new string[] { "*.bmp", "*.png", "*.gif", "*.jpg", "*.jpeg", "*.tif", "*.tiff", "*.exif" };
				m_arImagePaths.Clear();
				string sPath;
				foreach (string sFolder in m_oSettings.ImageFolders)
				{
					sPath = sFolder;
					if (!Path.IsPathRooted(sPath))
					{
						// Relative folders are resolved against the application's startup folder,
						// with a backslash inserted between them when missing.
						if (!sFolder.StartsWith("\\")) sPath = "\\" + sPath;
						sPath = Path.GetFullPath(Application.StartupPath + sPath);
					}
					if (Directory.Exists(sPath))
					{
						foreach (string sFilter in arImageFilters)
						{
							string[] arFiles = Directory.GetFiles(sPath, sFilter);
							// "*.tif" also matches ".tiff" files on Windows; each file is listed once.
							if (arFiles != null) foreach (string sFile in arFiles) if (!m_arImagePaths.Contains(sFile)) m_arImagePaths.Add(sFile);
						}
					}
				}
			}
			catch { }
		}

		private void UpdateImage()
		{
			try
			{
				if (m_oCurrentImage != null) return;
				if (m_arImagePaths.Count < 1) return;
				// Avoids showing the same index twice in a row by stepping to the next one: with
				// five paths and previous index 3, a draw of 3 becomes 4; with a single path it
				// stays 0.
				int nImage = m_oRandom.Next(m_arImagePaths.Count);
				if (nImage == m_nCurrentImage) nImage = (nImage + 1) % m_arImagePaths.Count;
				m_nCurrentImage = nImage;
				m_oCurrentImage = Image.FromFile(m_arImagePaths[m_nCurrentImage]);
				m_oCurrentImage.Tag = new ImageInfo(m_arImagePaths[m_nCurrentImage]);
			}
			catch
			{
				// m_nCurrentImage already holds the failing file's index, so that path is dropped
				// and a later Draw tries another.
				m_arImagePaths.RemoveAt(m_nCurrentImage);
				m_oCurrentImage = null;
			}
		}
		#endregion

		#region class ImageInfo
		class ImageInfo
		{
			public string Name = "";
			public string Path = "";
			public ImageInfo(string sPath) { Name = System.IO.Path.GetFileNameWithoutExtension(sPath); Path = sPath; }
		}
		#endregion
	}
}
