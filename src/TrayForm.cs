using System;
using System.Windows.Forms;

/// <summary>
/// Скрытое окно, управляющее значком в трее
/// </summary>
public class TrayForm : Form
{
	//системное сообщение и команда сворачивания окна
	private const int WM_SYSCOMMAND = 0x0112;
	private const int SC_MINIMIZE = 0xF020;

	//нотификатор
	private NotifyIcon notify_icon = new NotifyIcon();
	private ContextMenuStrip notify_icon_menu = new ContextMenuStrip();
	// Таймер для принудительного обновления иконки в трее
	private Timer	refresh_icon = new Timer();

	/// <summary>
	/// Скрытое окно, управляющее значком в трее
	/// </summary>
	public TrayForm()
		: base()
	{
		//устанавливаем расположение самой формы
		Location = new System.Drawing.Point(-32000,-32000);
		// Manual placement is needed so that the off-screen Location takes effect.
		StartPosition = FormStartPosition.Manual;
		WindowState = FormWindowState.Normal;
		ShowInTaskbar = false;
		if (!DesignMode) { Visible = false; }

		//настраиваем нотификацию
		notify_icon_menu.Items.Add("Выход",null,OnExitMenuClick);
		notify_icon.ContextMenuStrip = notify_icon_menu;
		// The tray icon is visible from construction, while the form itself stays hidden.
		notify_icon.Visible = true;
		notify_icon.MouseDown += new MouseEventHandler(notify_event_click_icon);

		//настраиваем таймер
		refresh_icon.Interval = 60000;
		// Every 60000 ms, which is once a minute, the icon is replaced with a clone of itself. Any
		// error is ignored.
		refresh_icon.Tick += new EventHandler(process_refresh_icon);
		refresh_icon.Enabled = true;
	}

	/// <summary>
	/// Возвращает значок, который выводится в трей
	/// </summary>
	public NotifyIcon GetTrayIcon()
	{
		return notify_icon;
	}

	/// <summary>
	/// Когда окно загружается в первый раз
	/// </summary>
	protected override void OnLoad(EventArgs system)
	{
		//загружаем только в первый раз
		if (!DesignMode){
			// Loading shows the form, so it is moved off-screen and hidden again.
			Location = new System.Drawing.Point(-32000,-32000);
			Visible = false;
		}

		//вызываем стандартную процедуру
		base.OnLoad(system);
	}

	/// <summary>
	/// Когда дочерние компоненты окна посылают системные сообщения
	/// </summary>
	protected override void WndProc(ref Message system)
	{
		// The minimize command never reaches base.WndProc, so the window does not minimize.
		// Subclasses handle it in OnMinimized.
		if (system.Msg == WM_SYSCOMMAND && system.WParam == (IntPtr)SC_MINIMIZE) {
			OnMinimized();
			return;
		}

		//передаем сообщение вышестоящему контроллу
		base.WndProc(ref system);
	}

	/// <summary>
	/// Освобождение значка в трее
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing){
			// When disposing is false, the tray icon, its menu and the timer are left alone.
			notify_icon.Dispose();
			notify_icon_menu.Dispose();
			refresh_icon.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Выбран пункт меню выхода
	/// </summary>
	protected void OnExitMenuClick(object sender,EventArgs args)
	{
		closeFromTray();
	}

	/// <summary>
	/// Периодическое обновление иконки в трее
	/// </summary>
	private void process_refresh_icon(object sender,EventArgs args)
	{
		//пытаемся обновить икону
		try
		{
			//старая иконка
			System.Drawing.Icon icon_prev = notify_icon.Icon;

			//обновляем только если не нулевая
			if (icon_prev != null){

				//клонируем иконку
				System.Drawing.Icon icon_next = (System.Drawing.Icon)icon_prev.Clone();

				//освобождаем ресурсы старой иконки
				icon_prev.Dispose();
				GC.SuppressFinalize(icon_prev);

				//устанавливаем новую иконку
				notify_icon.Icon = icon_next;
			}
		}catch{}
	}

	/// <summary>
	/// Обработка щелчка по иконке из трея
	/// </summary>
	private void notify_event_click_icon(object sender,MouseEventArgs args)
	{
		//только левая кнопка и при закрытом меню
		if (args.Button != MouseButtons.Left || args.Clicks < 1 || notify_icon_menu.Visible) { return; }

		//вызываем сообщение
		ShowWindow();
	}

	/// <summary>
	/// Окно сворачивается
	/// </summary>
	protected virtual void OnMinimized()
	{
	}

	/// <summary>
	/// Окно вызывается из трея
	/// </summary>
	protected virtual void ShowWindow()
	{
		//ставим флаг видимости
		try
		{
			// The window is sized to MinimumSize and centered on the primary screen. Example: a
			// 1920×1080 screen and a 400×300 minimum give x = 760 and y = 390.
			if (!Visible){
				Visible = true;
			}

			//восстанавливаем окно
			if(WindowState == FormWindowState.Minimized){
				WindowState = FormWindowState.Normal;
			}

			//определяем параметры первичного монитора
			System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;

			//устанавливаем расположение окна
			SetBoundsCore(
				(screen.Left + screen.Right - this.MinimumSize.Width) / 2,
				(screen.Top + screen.Bottom - this.MinimumSize.Height) / 2,
				this.MinimumSize.Width,
				this.MinimumSize.Height,
				BoundsSpecified.All
			);
		}catch{}

		//выводим окно на передний план
		BringToFront();
		// These calls run even if the placement above throws.
		Activate();
	}

	/// <summary>
	/// Окно закрывается через трей
	/// </summary>
	protected virtual void closeFromTray()
	{
		Close();
	}
}
