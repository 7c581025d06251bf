/*
 * Owns a fixed set of plugins, each built with a reference to this manager, and passes update,
 * draw and option load and save calls to them in list order. Draw order matters: all plugins paint
 * on the same Graphics, so later ones paint over earlier ones, starting with the background
 * colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MELSALIO.Classes.Options;

namespace MELSALIO.Plugins
{
	public class PluginManager
	{
		private List<PluginBase> m_arPlugins = new List<PluginBase>();
		public event EventHandler SettingsChanged;

		/// <summary>
		/// Public, so anything holding the manager can raise SettingsChanged; handlers receive null
		/// EventArgs.
		/// </summary>
		public void OnSettingsChanged()
		{
			if (SettingsChanged != null)
				SettingsChanged(this, null);
		}

		public List<PluginBase> Plugins
		{
			get { return m_arPlugins; }
		}


		public PluginManager()
		{
			m_arPlugins.Add(new BackColor.PluginBackColor(this)); 
			m_arPlugins.Add(new ImagesLocal.PluginImagesLocal(this)); 
			m_arPlugins.Add(new EffectFader.PluginEffectFader(this)); 
			m_arPlugins.Add(new PaintShapes.PluginPaintShapes(this)); 
			m_arPlugins.Add(new PaintClock.PluginPaintClock(this)); 
			m_arPlugins.Add(new PaintCalendar.PluginPaintCalendar(this));
		}

		/// <summary>
		/// True as soon as any plugin reports it needs an update.
		/// </summary>
		public bool NeedUpdate()
		{
			foreach (PluginBase oPlugin in m_arPlugins)
				if (oPlugin.NeedUpdate())
					return true;
			return false;
		}

		public void Draw(Graphics oGraphics, int nWidth, int nHeight)
		{
			foreach (PluginBase oPlugin in m_arPlugins)
			{
				// Each plugin updates just before it draws, and only when it reports it needs to.
				if(oPlugin.NeedUpdate())
					oPlugin.Update();
				oPlugin.Draw(oGraphics, nWidth, nHeight);
			}
		}


		public void FromOptions(FileBase oOptions)
		{
			foreach (PluginBase oPlugin in m_arPlugins)
				oPlugin.FromOptions(oOptions);
		}

		public void ToOptions(FileBase oOptions)
		{
			foreach (PluginBase oPlugin in m_arPlugins)
				oPlugin.ToOptions(oOptions);
		}

	}
}
