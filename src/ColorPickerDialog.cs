using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Окно для выбора цвета
/// </summary>
public sealed partial class ColorPickerDialog : Form, IBorderPanel
{
	//защита от зацикливания
	private bool lock_update;

	/// <summary>
	/// Окно для выбора цвета
	/// </summary>
	public ColorPickerDialog()
	{
		//загрузка компонент
		InitializeComponent();
		// The palettes are built before the R, G, B and A handlers below are attached, so setting
		// up the first palette does not run Color_ValueChanged.
		constructColorWindow();

		//установка рендеринга элементов окна
		menu.Renderer = new FlatToolStripRenderer();

		//подключение событий
		Red.ValueChanged += new EventHandler(Color_ValueChanged);
		Green.ValueChanged += new EventHandler(Color_ValueChanged);
		Blue.ValueChanged += new EventHandler(Color_ValueChanged);
		Alpha.ValueChanged += new EventHandler(Color_ValueChanged);
		Button_Ok.Click += new EventHandler(Button_Ok_Click);
		Button_Cancel.Click += new EventHandler(Button_Cancel_Click);
	}

	/// <summary>
	/// Выбранный цвет
	/// </summary>
	public Color GetSelectedColor()
	{
		return CSharpColor.SelectedColor;
	}

	/// <summary>
	/// Установка выбранного цвета
	/// </summary>
	public void SetSelectedColor(Color value)
	{
		// The flag makes the field writes in updateControls return early in Color_ValueChanged,
		// and makes any change event from the palette return early in updateControlsEvent.
		lock_update = true;
		CSharpColor.SelectedColor = value;
		updateControls();
		updateSubMenuControl();
		lock_update = false;
	}

	/// <summary>
	/// Когда окно отображается на экране
	/// </summary>
	protected override void OnShown(EventArgs system)
	{
		//получение локализованных ресурсов
		ApplyLocalizedText();

		//наследование события
		base.OnShown(system);
	}

	/// <summary>
	/// Получение локализованных ресурсов
	/// </summary>
	public void ApplyLocalizedText()
	{
		//установка локализованных текстов
		Text = Localization.TextResources.Text2("ColorWindow_Caption", "Цвет текста");
		colorpicker_type.Text = Localization.TextResources.Text2("ColorWindow_Menu", "Вид палитры");
		colorpicker_type.ToolTipText = Localization.TextResources.Text2("ColorWindow_MenuToolTip", "Выбор вида палитры");
		Button_Ok.Text = Localization.TextResources.Text2("Button_Ok", "Ok");
		Button_Cancel.Text = Localization.TextResources.Text2("Button_Cancel", "Cancel");
		Label_Red.Text = Localization.TextResources.Text2("Label_Red", "R:");
		Label_Green.Text = Localization.TextResources.Text2("Label_Green", "G:");
		Label_Blue.Text = Localization.TextResources.Text2("Label_Blue", "B:");
		Label_Alpha.Text = Localization.TextResources.Text2("Label_Alpha", "A:");

		//получение списка доступных палитр
		ColorEditorBase picker;
		foreach (ToolStripItem item in colorpicker_type.DropDownItems) {
			// Only items that carry a palette in Tag are renamed. The resources are applied first,
			// so the name read next follows them.
			if (item.Tag != null && item.Tag is ColorEditorBase) {
				picker = item.Tag as ColorEditorBase;
				picker.ApplyResources();
				item.Text = picker.GetColorName();
			}
		}
	}

	/// <summary>
	/// Кнопка "Ок"
	/// </summary>
	private void Button_Ok_Click(object sender,EventArgs system)
	{
		// For a modal dialog, setting DialogResult already closes it. Close also covers a form
		// opened with Show.
		DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// Кнопка "Отмена"
	/// </summary>
	private void Button_Cancel_Click(object sender,EventArgs system)
	{
		//закрываем окно
		DialogResult = DialogResult.Cancel;
		Close();
	}

	/// <summary>
	/// Изменение цвета
	/// </summary>
	private void Color_ValueChanged(object sender,EventArgs system)
	{
		//блокируем вход в процедуру
		if (lock_update) { return; }
		// The flag is raised before the palette is updated, so a change event from the palette
		// returns in updateControlsEvent instead of rewriting the fields. The numeric fields are
		// limited to 0–255, which keeps FromArgb in range.
		lock_update = true;

		//собираем ARGB цвет из значений полей
		CSharpColor.SelectedColor = Color.FromArgb((int)Alpha.Value, (int)Red.Value, (int)Green.Value, (int)Blue.Value);

		//обновляем контролы интерфейса
		updateSubMenuControl();

		//разблокируем процедуру
		lock_update = false;
	}

	/// <summary>
	/// Обновление контролов из выделеннных цветов
	/// </summary>
	private void updateControls()
	{
		//переносим ARGB компоненты в поля
		Red.Value = CSharpColor.SelectedColor.R;
		Green.Value = CSharpColor.SelectedColor.G;
		Blue.Value = CSharpColor.SelectedColor.B;
		Alpha.Value = CSharpColor.SelectedColor.A;
	}

	/// <summary>
	/// Обновление контрола подменю
	/// </summary>
	private void updateSubMenuControl()
	{
		try
		{
			//если элементов меню нету
			if (panel_container.Controls.Count < 1){
				// No palette is shown yet, so only the preview holds the color.
				return;
			}

			//получаем контрол подменю
			ColorEditorBase picker = (ColorEditorBase)panel_container.Controls[0];

			//обновляем
			picker.SetSelectedColor(CSharpColor.SelectedColor);
		}catch{
			// If the first panel control is not a ColorEditorBase, the cast throws and the palette
			// is left as it was.
			return;
		}
	}

#pragma warning disable
	/// <summary>
	/// Выбран один из видов палитр
	/// </summary>
	private void menu_DropDownItemClicked(object sender,ToolStripItemClickedEventArgs system)
	{
		//если это не подменю
		if (system.ClickedItem == null || system.ClickedItem.Tag == null) { return; }

		//пытаемся вызвать событие
		try
		{
			//помечаем выбранный элемент
			foreach (ToolStripMenuItem item in colorpicker_type.DropDownItems){
				// This cast assumes every drop-down item is a ToolStripMenuItem, which is what
				// DropDownItems.Add(string) creates. Any other item type would throw, and the
				// catch would cancel the switch.
				item.Checked = (item == system.ClickedItem);
			}

			//получаем контролы
			ColorEditorBase picker = (ColorEditorBase)system.ClickedItem.Tag;

			//устанавливаем параметры
			picker.Bounds = panel_container.ClientRectangle;
			picker.Dock = DockStyle.Fill;

			//выводим окно на экран
			panel_container.Controls.Add(picker);

			//очищаем визуальные контролы
			while (panel_container.Controls.Count > 1) {
				// The new palette is added before the old ones are removed from index 0. This
				// leaves it as Controls[0], which is the control updateSubMenuControl reads.
				panel_container.Controls.RemoveAt(0);
			}

			//обновляем окно выбора цвета
			picker.SetSelectedColor(CSharpColor.SelectedColor);

		}catch{
			return;
		}
	}
#pragma warning restore

	/// <summary>
	/// Конструктор окна
	/// </summary>
	private void constructColorWindow()
	{
		//очищаем подменю
		colorpicker_type.DropDownItems.Clear();

		//вносим стандартные виды палитр
		constructColorWindow(new DefaultColorPreset());
		// Menu order follows these calls, and the first one added is the palette shown at startup.
		constructColorWindow(new GrayscalePreset());
		constructColorWindow(new HexColorEditor());
		constructColorWindow(new CoolColorPreset());
		constructColorWindow(new PastelColorPreset());
		constructColorWindow(new StandardColorPicker());

		//обработчик событий
		colorpicker_type.DropDownItemClicked += new ToolStripItemClickedEventHandler(menu_DropDownItemClicked);

		//выбираем первый элемент
		menu_DropDownItemClicked(this,new ToolStripItemClickedEventArgs(colorpicker_type.DropDownItems[0]));
	}

	/// <summary>
	/// Конструктор окна
	/// </summary>
	private void constructColorWindow(ColorEditorBase picker_control)
	{
		//добавляем пункт меню
		ToolStripItem item = colorpicker_type.DropDownItems.Add(picker_control.GetColorName());

		//подключаем событие к контролу
		picker_control.AddChanged(new EventHandler(updateControlsEvent));

		//указываем контрол выбранной цветовой детерминанты
		item.Tag = picker_control;
	}

	/// <summary>
	/// Обновление контролов из выделеннных цветов
	/// </summary>
	private void updateControlsEvent(object sender,EventArgs system)
	{
		//недопускаем зацикливания
		if (sender == null || !(sender is ColorEditorBase)) { return; }
		// This also returns while Color_ValueChanged or SetSelectedColor is pushing a color into a
		// palette. Without it, the palette's change event would rewrite the fields in the middle
		// of that update.
		if (lock_update) { return; }

		//защищаем от зацикливания
		lock_update = true;

		//получаем цветовую детерминанту
		ColorEditorBase picker = (ColorEditorBase)sender;

		//разбираем входной цвет
		if (picker.IsActive())
		{
			//выбираем самостоятельно цвет
			CSharpColor.SelectedColor = picker.GetSelectedColor();
		}else{
			//получаем цвет из цветовой формулы
			CSharpColor.SelectedColor = Color.FromArgb(
				(int)Alpha.Value,
				picker.GetSelectedColor().R,
				picker.GetSelectedColor().G,
				picker.GetSelectedColor().B
			);
		}
	
		//обновляем интерфейс
		updateControls();

		//снимаем защиту
		lock_update = false;
	}
}
