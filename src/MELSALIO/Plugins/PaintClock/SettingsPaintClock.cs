/*
 * Holds the clock plugin's settings: bounds (Right and Bottom default to 1.0), colours, an invert
 * flag and the chosen clock type name. The name picks one of two built-in painters or a .tiff or
 * .clock file found in the "Clock" folder beside the executable. Painter builds the painter lazily
 * and caches it until Type is set again. Unknown names and load failures fall back to the analog
 * default.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MELSALIO.Plugins.PaintClock.Painters;

namespace MELSALIO.Plugins.PaintClock
{
	public class SettingsPaintClock

	{

		/// <summary>
		/// Compared before the type list, so a clock file with the same name cannot replace a
		/// built-in painter.
		/// </summary>
		public const string c_sTypeDigitalDefault = "[Default Digital]";
		public const string c_sTypeAnalogDefault = "[Default Analog]";

		public double Left;
		public double Top;
		public bool InvertColors;
		public double Right = 1.0;
		public double Bottom = 1.0;
		public List<Color> Colors = new List<Color>();

		private string m_sType = c_sTypeAnalogDefault;

		public ClockTypeList ClockTypes = new ClockTypeList();


		public string Type
		{
			get { return m_sType; }
			set
			{
				m_sType = value;
				// Dropping the cached painter makes the next Painter read rebuild it for the new
				// type.
				m_oPainter = null;
			}
		}


		public IClockPainter Painter
		{
			get
			{
				if (m_oPainter == null)
				{
					if (m_sType == c_sTypeAnalogDefault)
						m_oPainter = new AnalogDefault();
					else if (m_sType == c_sTypeDigitalDefault)
						m_oPainter = new DigitalDefault();
					else
					{
						ClockType oType = ClockTypes.GetByName(m_sType);
						if (oType != null)
							m_oPainter = CreateExternalPainter(oType.Path, oType.Type);
					}
					// Covers a name missing from ClockTypes.
					if (m_oPainter == null)
						m_oPainter = new AnalogDefault();
				} return m_oPainter;
			}
		}
		private IClockPainter m_oPainter;


		public SettingsPaintClock()
		{
			Colors.Add(Color.Black);
			ClockTypes.Add(new ClockType(c_sTypeDigitalDefault, false));
			ClockTypes.Add(new ClockType(c_sTypeAnalogDefault, false));
			// Built-ins are added first, then .tiff files, then .clock files. GetByName takes the
			// first match, so with "a.tiff" and "a.clock" present, "a" loads the image.
			ClockTypes.AddFromFolder(Path.Combine(Application.StartupPath, "Clock"));

		}

		/// <summary>
		/// Chooses by extension, ignoring case; unknown extensions, failed loads and exceptions all
		/// give AnalogDefault, so the result is never null.
		/// </summary>
		private IClockPainter CreateExternalPainter(string sFilePath, string sType)
		{
			try
			{
				if (string.Compare(sType, ".tiff", true) == 0)
				{
					Image img = Image.FromFile(sFilePath);
					if (img != null) return new ImagePainter(img, true, true, true, false, true);
				}
				else if (string.Compare(sType, ".clock", true) == 0)
				{
					XmlPainter xml = new XmlPainter();
					if (xml.Create(sFilePath)) return xml;
				}
			}
			catch { }
			return new AnalogDefault();
		}







		public class ClockType
		{
			public string Name = "";
			public string Path = "";
			public string Type = "";

			/// <summary>
			/// "Retro.clock" gives Name "Retro" and Type ".clock"; Path is kept only when bInternal
			/// is false, and IsInternal depends on Path being empty.
			/// </summary>
			public ClockType(string sPath, bool bInternal)
			{
				Name = System.IO.Path.GetFileNameWithoutExtension(sPath);
				Type = System.IO.Path.GetExtension(sPath).ToString();
				if (bInternal == false)
					Path = sPath;
				else
					Path = "";
			}

			public bool IsInternal
			{
				get { return string.IsNullOrEmpty(Path); }
			}
		}


		public class ClockTypeList : List<ClockType>
		{
			/// <summary>
			/// A missing folder or an IO error ends the scan quietly, keeping any files already
			/// added.
			/// </summary>
			public void AddFromFolder(string sFolder)
			{
				try
				{
					if (Directory.Exists(sFolder) == false)
						return;
					string[] arTypes = {"*.tiff", "*.clock"};
					foreach(string sType in arTypes)
					{
						string[] files = Directory.GetFiles(sFolder, sType);
						if ((files != null) && (files.Length >= 1))
							foreach (string file in files)
								Add(new ClockType(file, false));
					}
				}
				catch {}
			}

			public ClockType GetByName(string sName)
			{
				foreach (ClockType oType in this)
					if (string.Compare(sName, oType.Name, true) == 0)
						return oType;
				return null;
			}
		}
	}
}
