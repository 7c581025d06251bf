/*
 * Base form for an application that lives in the notification area. It starts hidden and
 * off-screen, shows a tray icon with an Exit item, and on a left click appears centred on the
 * primary screen at its minimum size. A minimize command is caught and passed to OnPopdown, which
 * subclasses override. A timer swaps the tray icon for a copy of itself once a minute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.Forms
{
  public class FormTrayBase : Form
  {
    #region member variables

    private NotifyIcon m_oTrayIcon = new NotifyIcon();
    private ContextMenuStrip m_oTrayMenu = new ContextMenuStrip();

    Timer m_oTimerIconRefresh = new Timer();

    #endregion

    public NotifyIcon NotifyIcon
    {
      get { return m_oTrayIcon; }
    }

    #region constructor and destructor

    public FormTrayBase()
    {
      // Coordinates far off-screen keep the window out of view even if it becomes visible before
      // OnPopup places it.
      Location = new Point(-32000, -32000);
      StartPosition = FormStartPosition.Manual;
      WindowState = FormWindowState.Normal;
      ShowInTaskbar = false;
      if (!DesignMode)
      {
        Visible = false;
      }

      // create the tray icon
      m_oTrayMenu.Items.Add("Exit", null, OnExit);
      m_oTrayIcon.ContextMenuStrip = m_oTrayMenu;
      m_oTrayIcon.Visible = true;
      m_oTrayIcon.MouseDown += new MouseEventHandler(trayIcon_MouseDown);

      // timer to refresh icon
      m_oTimerIconRefresh.Interval = 60000;
      m_oTimerIconRefresh.Tick += new EventHandler(timerIconRefresh_Tick);
      m_oTimerIconRefresh.Enabled = true;
    }

    protected override void OnLoad(EventArgs e)
    {
      if (!DesignMode)
      {
        // Repeated on load because showing the form can reset its position and visibility.
        Location = new Point(-32000, -32000);
        Visible = false;
      }
      base.OnLoad(e);
    }

    #endregion

    #region bubbled methods

    protected override void WndProc(ref Message m)
    {
      // WM_SYSCOMMAND with SC_MINIMIZE: the message is not passed on, so the window never
      // minimizes and OnPopdown decides what happens instead.
      if (m.Msg == 0x0112 && m.WParam == (IntPtr)0xF020)
      {
        this.OnPopdown();
        return;
      }

      base.WndProc(ref m);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      // Hides the tray icon on close so it does not stay in the tray after the form goes; a
      // cancelled close keeps it.
      if (!e.Cancel) m_oTrayIcon.Visible = false;
    }

    protected override void Dispose(bool isDisposing)
    {
      if (isDisposing)
      {
        m_oTrayIcon.Dispose();
        m_oTimerIconRefresh.Dispose();
      }
      base.Dispose(isDisposing);
    }

    #endregion

    #region command methods

    protected void OnExit(Object sender, EventArgs e)
    {
      Close();
    }

    #endregion

    #region event handler

    void timerIconRefresh_Tick(object sender, EventArgs e)
    {
      try
      {
        // A null icon is left alone; any failure is ignored so that the timer keeps running.
        Icon oOldIcon = m_oTrayIcon.Icon;
        if (oOldIcon != null)
        {
          Icon oNewIcon = (Icon)oOldIcon.Clone();
          oOldIcon.Dispose();
          GC.SuppressFinalize(oOldIcon);

          m_oTrayIcon.Icon = oNewIcon;
        }
      }
      catch { }
    }

    private void trayIcon_MouseDown(object sender, MouseEventArgs e)
    {
      // Only a left click opens the form, and not while the context menu is shown.
      if (e.Button != MouseButtons.Left || e.Clicks < 1 || m_oTrayMenu.Visible) return;
      OnPopup();
    }

    #endregion

    #region positioning

    protected virtual void OnPopup()
    {
      try
      {
        if (!Visible) Visible = true;

        if (WindowState == FormWindowState.Minimized)
          WindowState = FormWindowState.Normal;

        Rectangle oBounds = Screen.PrimaryScreen.Bounds;
        // Centres a window of MinimumSize on the primary screen: with bounds 0..1920 and width
        // 400, left = (0 + 1920 - 400) / 2 = 760. Errors are ignored, and BringToFront still runs.
        SetBoundsCore((oBounds.Left + oBounds.Right - MinimumSize.Width) / 2,
          (oBounds.Top + oBounds.Bottom - MinimumSize.Height) / 2,
          MinimumSize.Width,
          MinimumSize.Height,
          BoundsSpecified.All);

      }
      catch { }

      BringToFront();
    }

    /// <summary>
    /// Empty by default, so a minimize command does nothing unless a subclass overrides this.
    /// </summary>
    protected virtual void OnPopdown()
    {
    }

    #endregion
  }
}
