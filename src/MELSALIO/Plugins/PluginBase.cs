/*
 * Shared base for plugins. It holds a name, an image, an enabled flag and an update interval, and
 * it persists Enabled and UpdateInterval under m_sOptionsGroup. Subclasses set these fields in
 * their constructor and override FromOptions and ToOptions, calling the base versions, along with
 * Draw, Update and ConfigControl. NeedUpdate decides from the interval whether a periodic update
 * is due.
 */
using System;
using System.Drawing;
using MELSALIO.Classes.Options;
using MELSALIO.Classes;
using MELSALIO.Controls;

namespace MELSALIO.Plugins
{
	public class PluginBase
	{
		protected PluginManager m_oManager;
		protected Image m_oImage;
		protected bool m_bEnabled;
		/// <summary>
		/// Time of the previous update, in DateTime ticks of 100 ns, which NeedUpdate compares
		/// against DateTime.Now.
		/// </summary>
		protected long m_nPreviousUpdateTime;

		protected string m_sName = "";
		protected string m_sOptionsGroup = "";
		/// <summary>
		/// In milliseconds. A value of zero or less turns periodic updates off.
		/// </summary>
		protected int m_nUpdateInterval = 1000;

		public PluginManager Manager
		{
			get { return m_oManager; }
		}

		public Image Image
		{
			get { return m_oImage; }
		}

		public string Name
		{
			get { return m_sName; }
		}

		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		public int UpdateInterval
		{
			get { return m_nUpdateInterval; }
			set { m_nUpdateInterval = value; }
		}

		public virtual ConfigBase ConfigControl
		{
			// Null means the plugin has no configuration control.
			get { return null; }
		}

		public PluginBase(PluginManager oManager)
		{
			m_oManager = oManager;
		}

		public virtual void FromOptions(FileBase oOptions)
		{
			// m_sOptionsGroup selects the group read here, so subclasses must set it before this
			// call.
			m_bEnabled = Strings.ToBool(oOptions.GetValue(m_sOptionsGroup, "Enabled", ""), m_bEnabled);
			m_nUpdateInterval = Strings.ToInt(oOptions.GetValue(m_sOptionsGroup, "UpdateInterval", ""), m_nUpdateInterval);
		}

		public virtual void ToOptions(FileBase oOptions)
		{
			oOptions.SetValue(m_sOptionsGroup, "Enabled", Strings.FromBool(m_bEnabled));
			oOptions.SetValue(m_sOptionsGroup, "UpdateInterval", Strings.FromInt(m_nUpdateInterval));
		}

		public virtual void Update()
		{
		}

		public virtual void Draw(Graphics oGraphics, int nWidth, int nHeight)
		{
		}

		public virtual bool NeedUpdate()
		{
			if (!m_bEnabled || m_nUpdateInterval <= 0)
				return false;

			// Example with an interval of 1000: 15,000,000 elapsed ticks is 1500 ms, so this
			// returns true.
			return new TimeSpan(DateTime.Now.Ticks - m_nPreviousUpdateTime).TotalMilliseconds > m_nUpdateInterval;
		}
	}
}
