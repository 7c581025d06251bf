/*
 * Keeps the desktop wallpaper rendered from plugins and hosts their settings behind a tray icon.
 * The constructor backs up the wallpaper, loads the options file beside the executable, builds the
 * plugins, tray menu and settings list, and starts a one-second timer. UpdateWallpaper draws every
 * plugin into one bitmap, saves it as a temp BMP and sets it as the wallpaper; timer ticks, Apply,
 * OK and plugin setting changes all lead to it. Showing the window stops the timer, hiding it
 * restarts it, and AfterClosed saves the options and restores the old wallpaper.
 */
using System;
using System.Windows.Forms;
using MELSALIO.Classes.Options;
using MELSALIO.Plugins;
using System.Drawing;
using MELSALIO.Controls;
using MELSALIO.Classes;

namespace MELSALIO.Forms
{
    public class FormMain : FormTrayBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private MELSALIO.Controls.ListBoxCustom treeSettings;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Button buttonApply;

        /// <summary>
        /// The options are loaded once in the constructor and written back in AfterClosed; the
        /// plugin manager reads and writes its state through them.
        /// </summary>
        private FileXml          m_oOptions      = new FileXml();
        private PluginManager    m_oPlugins      = new PluginManager();
        private Wallpapers       m_oWallpaper    = new Wallpapers();
        private System.Windows.Forms.Timer m_oTimerUpdate = new System.Windows.Forms.Timer();

        public FormMain()
        {
            InitializeComponent();
            // The backup must happen before the first render at the end of the constructor, or it
            // would capture the generated image instead of the user's wallpaper.
            m_oWallpaper.Backup();

            // Load Plugin Options:
            m_oOptions.FromFile(Application.ExecutablePath + ".Options");

            // Create the Plugin Manager:
            m_oPlugins.FromOptions(m_oOptions);
            // Any plugin setting change renders a new wallpaper at once, even while the window is
            // open and the timer is off.
            m_oPlugins.SettingsChanged += new System.EventHandler(plugins_SettingsChanged);

            // Create some instances:
            NotifyIcon.Text = "MELSALIO-DesktopConstructor";

            this.Icon = Properties.Resources.SE_DesktopConstructor;

            NotifyIcon.Icon = new System.Drawing.Icon(Properties.Resources.SE_DesktopConstructor, 16, 16);
            NotifyIcon.ContextMenuStrip.Renderer = new ToolStripSystemRenderer();
            // Configure and a separator go at the top of the tray menu, above the items it already
            // has.
            NotifyIcon.ContextMenuStrip.Items.Insert(0, new System.Windows.Forms.ToolStripMenuItem("Configure...", null, new System.EventHandler(this.OnConfigure)));
            NotifyIcon.ContextMenuStrip.Items.Insert(1, new System.Windows.Forms.ToolStripSeparator());

            // Update the list of settings controls:
            InitializeTreeSettings();

            // Initialize the update timer:
            m_oTimerUpdate.Tick += new System.EventHandler(timerUpdate_Tick);
            // Each tick asks the plugins whether they need a redraw, so the wallpaper is rebuilt
            // only when one of them says so.
            m_oTimerUpdate.Interval = 1000;
            m_oTimerUpdate.Enabled = true;

            // Draw the updated wallpaper:
            timerUpdate_Tick(this, null);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Minimising the window acts like OK: it hides the window and renders.
            if (this.WindowState == FormWindowState.Minimized)
            {
                buttonOK_Click(this, e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        protected override void OnPopdown()
        {
            base.OnPopdown();

            // The window is hidden and the wallpaper is rendered once with the current settings
            // before the timer resumes polling.
            this.Visible = false;
            UpdateWallpaper();

            // Enable updates of the desktop:
            m_oTimerUpdate.Enabled = true;
        }

        /// <summary>
        /// Timed updates stop while the window is shown; Apply, OK and plugin setting changes still
        /// redraw.
        /// </summary>
        protected override void OnPopup()
        {
            // Disable updates of the desktop:
            m_oTimerUpdate.Enabled = false;

            base.OnPopup();
        }

        private void OnConfigure(object sender, System.EventArgs e)
        {
            // The tray item shows the window through the same path as the base class, so the timer
            // is stopped here too.
            OnPopup();
        }

        private void plugins_SettingsChanged(object sender, System.EventArgs e)
        {
            UpdateWallpaper();
        }

        private void treeSettings_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                MELSALIO.Controls.ListBoxCustom.Item oItem = treeSettings.SelectedItem;
                if (oItem == null) { return; }

                // Entries with no control, such as the Help heading, pass the selection on to the
                // first later entry that has one, so choosing Help shows About.
                if (oItem.Tag == null)
                {
                    // Check if there is a sub setting below this item:
                    for (int nScan = (treeSettings.SelectedIndex + 1); nScan < treeSettings.Items.Count; nScan++)
                    {
                        if (((MELSALIO.Controls.ListBoxCustom.Item)treeSettings.Items[nScan]).Tag != null)
                        {
                            oItem = (MELSALIO.Controls.ListBoxCustom.Item)treeSettings.Items[nScan];
                            break;
                        }
                    }
                }

                // If no later entry has a control, the panel keeps what it already shows.
                if (oItem.Tag == null)
                {
                    return;
                }

                // Move the settings control on top of the panelSettings controls:
                Control oControl = (Control)oItem.Tag;
                oControl.Location = new Point(0, 0);
                oControl.Size = panelSettings.ClientSize;
                oControl.Dock = DockStyle.Fill;

                if (panelSettings.Controls.Count > 0)
                {
                    // Nothing changes when the chosen control is already shown.
                    if (panelSettings.Controls[0] == oControl)  { return; }

                    // The new control is added before the old one at index 0 is removed, which
                    // leaves it as the panel's only child.
                    panelSettings.Controls.Add(oControl);
                    panelSettings.Controls.RemoveAt(0);
                }
                else
                {
                    panelSettings.Controls.Add(oControl);
                }
            }
            catch
            {
            }
        }

        private void timerUpdate_Tick(object sender, System.EventArgs e)
        {
            if (m_oPlugins.NeedUpdate() == false)
            {
                return;
            }

            UpdateWallpaper();
        }

        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            UpdateWallpaper();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            OnPopdown();
        }

        /// <summary>
        /// Called by Program after the message loop ends. Plugin state is copied into the options
        /// first so the file gets the latest values.
        /// </summary>
        public void AfterClosed()
        {
            try
            {
                // Save the options:
                m_oPlugins.ToOptions(m_oOptions);
                // A failed write makes ToFile return false, so the restore below still runs.
                m_oOptions.ToFile(Application.ExecutablePath + ".Options");

                // Restore the current wallpaper:
                m_oWallpaper.Restore();
            }
            catch
            {
            }
        }

        private void InitializeTreeSettings()
        {
            // The handler is attached before the items are added, so setting SelectedIndex to 0 at
            // the end shows the Settings control.
            treeSettings.SelectedIndexChanged += new System.EventHandler(this.treeSettings_SelectionChanged);

            treeSettings.BeginUpdate();

            // Setup some extra controls, that aren't plugins:
            treeSettings.ItemHeight = 20;
            // These override the designer values set in InitializeComponent.
            treeSettings.ShowTreeLines = true;

            // Clear all items:
            treeSettings.Items.Clear();

            // Add General settings:
            treeSettings.Items.Add(new MELSALIO.Controls.ListBoxCustom.Item("Settings", null, new MELSALIO.Controls.ControlSettings(m_oOptions, m_oPlugins), true, 0));

            // Add all available plugins:
            foreach (PluginBase oPlugin in m_oPlugins.Plugins)
            {
                // Each plugin entry's Tag is the plugin's own config control, which is shown when
                // the entry is chosen.
                treeSettings.Items.Add(new MELSALIO.Controls.ListBoxCustom.Item(oPlugin.Name, oPlugin.Image, oPlugin.ConfigControl, true, 1));
            }

            // Add Help settings:
            treeSettings.Items.Add(new MELSALIO.Controls.ListBoxCustom.Item("Help", null, null, true, 0));
            treeSettings.Items.Add(new MELSALIO.Controls.ListBoxCustom.Item("About", Properties.Resources.Help16, new MELSALIO.Controls.ControlAbout(), true, 1));

            treeSettings.SelectedIndex = 0;

            treeSettings.EndUpdate();
        }

        private void UpdateWallpaper()
        {
            // Any exception leaves the current wallpaper as it is.
            try
            {
                // Get either the primary screen size, or all screen
                Size oScreenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;

                // With MaximizeMonitor on, which is the default, width and height are each the
                // largest over all monitors: screens of 1920x1080 and 1280x1440 give 1920x1440.
                // Otherwise the primary screen size is used.
                if (MELSALIO.Classes.Strings.ToBool(m_oOptions.GetValue("General", "MaximizeMonitor", "true"), true) == true)
                {
                    // Find the maximum size of all monitors:
                    for (int nScreen = 0; nScreen < System.Windows.Forms.Screen.AllScreens.Length; nScreen++)
                    {
                        oScreenSize.Width  = Math.Max(oScreenSize.Width,  System.Windows.Forms.Screen.AllScreens[nScreen].Bounds.Width);
                        oScreenSize.Height = Math.Max(oScreenSize.Height, System.Windows.Forms.Screen.AllScreens[nScreen].Bounds.Height);
                    }
                }

                // Render the image:
                Bitmap oImage = new Bitmap(oScreenSize.Width, oScreenSize.Height);
                if (oImage == null) { return; }

                // Create a graphics object, to do the drawing:
                System.Drawing.Graphics oGraphics = System.Drawing.Graphics.FromImage(oImage);
                oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                oGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                oGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                oGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality; 

                // Black shows wherever no plugin draws.
                oGraphics.Clear(System.Drawing.Color.Black);
                m_oPlugins.Draw(oGraphics, oScreenSize.Width, oScreenSize.Height);
                oGraphics.Flush();
                oGraphics.Dispose();

                // Save the replacement image to disk, in the user's temporary folder:
                string sFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "seDesktopConstructor.bmp");
                // The same file in the temp folder is overwritten on each render and then set
                // centred, which Wallpapers writes as style 1, tile 0.
                oImage.Save(sFilePath, System.Drawing.Imaging.ImageFormat.Bmp);

                // Free the image:
                System.GC.SuppressFinalize(oImage);
                // The file is already written, so the bitmap is freed before the wallpaper is set.
                oImage.Dispose();
                System.GC.Collect();

                // Update the users wallpaper:
                m_oWallpaper.Set(sFilePath, MELSALIO.Classes.Wallpapers.Style.Centered);
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.treeSettings = new MELSALIO.Controls.ListBoxCustom();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(409, 285);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // treeSettings
            // 
            this.treeSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.treeSettings.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.treeSettings.IndentSize = 16;
            this.treeSettings.IntegralHeight = false;
            this.treeSettings.ItemHeight = 16;
            this.treeSettings.Location = new System.Drawing.Point(8, 8);
            this.treeSettings.Name = "treeSettings";
            this.treeSettings.SelectedItem = null;
            this.treeSettings.ShowTreeLines = false;
            this.treeSettings.Size = new System.Drawing.Size(145, 269);
            this.treeSettings.TabIndex = 0;
            // 
            // panelSettings
            // 
            this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettings.Location = new System.Drawing.Point(161, 8);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(323, 269);
            this.panelSettings.TabIndex = 1;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(328, 285);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 316);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.treeSettings);
            this.Controls.Add(this.buttonOK);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FormMain";
            this.Text = "MELSALIO-DesktopConstructor";
            this.ResumeLayout(false);
        }
    }
}
