using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Специализированный ListBox с поддержкой палитры
/// </summary>
public sealed class ColorListBox : ListBox
{
	//выравнивание
	StringFormat format_text = new StringFormat();

	/// <summary>
	/// Специализированный ListBox с поддержкой палитры
	/// </summary>
	public ColorListBox()
		: base()
	{
		//настраиваем внешний вид
		DrawMode = DrawMode.OwnerDrawFixed;
		// With OwnerDrawFixed every row is 16 pixels high. The swatch height, width and text
		// offset in renderItem are derived from this value.
		ItemHeight = 16;
		SelectionMode = SelectionMode.One;

		//устанавливаем стили
		SetStyle(ControlStyles.AllPaintingInWmPaint,true);
		SetStyle(ControlStyles.ResizeRedraw,true);
		SetStyle(ControlStyles.OptimizedDoubleBuffer,true);

		//настраиваем выравнивание текста
		format_text.Alignment = StringAlignment.Near;
		format_text.LineAlignment = StringAlignment.Center;
		// NoWrap keeps each name on a single line inside the fixed row height.
		format_text.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
	}

	/// <summary>
	/// Выбранный элемент
	/// </summary>
	public ColorEntry GetSelectedEntry()
	{
		// Returns null when nothing is selected. Throws if the selected item is not a ColorEntry.
		return (ColorEntry)SelectedItem;
	}

	/// <summary>
	/// Установка выбранного элемента
	/// </summary>
	public void SetSelectedEntry(ColorEntry value)
	{
		SelectedItem = value;
	}

	/// <summary>
	/// Реализация события DrawItem
	/// </summary>
	protected override void OnDrawItem(DrawItemEventArgs system)
	{
		//пытаемся вызывать прорисовку
		try
		{
			//защиита от трудных случаев
			int index = system.Index;
			// Index is -1 when there is no item to draw, for example in an empty list.
			if (index < 0) { return; }

			//получаем элемент списка
			ColorEntry item = (ColorEntry)Items[index];

			//выделен ли элемент списка
			bool selected = (system.State & DrawItemState.Selected) == DrawItemState.Selected;

			//отрисовываем фон элемента
			if (selected) {
				system.Graphics.FillRectangle(SystemBrushes.MenuHighlight,system.Bounds);
			}else{
				system.Graphics.FillRectangle(SystemBrushes.Window,system.Bounds);
			}

			//рисуем строку
			renderItem(system.Graphics,system.Bounds,item,selected);
		}catch{
			// If drawing fails, for example because the item is not a ColorEntry, the default item
			// drawing is used instead.
			base.OnDrawItem(system);
		}
	}

	/// <summary>
	/// Прорисовка элемента списка
	/// </summary>
	private void renderItem(Graphics surface,Rectangle location,ColorEntry element,bool selected)
	{
		//настройка отрисоки текста
		int pos_x = location.Left;

		//границы прорисовки текста
		pos_x++;

		//границы цвета до границ прорисовки
		int color_padding = 2;
		int color_height = location.Height - (color_padding * 2);
		// Example: a row 16 high gives a swatch 12 high and 18 wide. The text then starts at Left
		// + 1 + 18 + 2 = Left + 21.
		int color_width = (color_height * 3) / 2;

		//получаем границы прямоугольника отрисовки цвета
		Rectangle color_rect = new Rectangle(pos_x,location.Top + color_padding,color_width,color_height);

		//отрисовываем заливку цвета
		using (SolidBrush swatch_brush = new SolidBrush(element.SwatchColor)) surface.FillRectangle(swatch_brush,color_rect);

		//отрисовываем границу отрисовки цвета
		surface.DrawRectangle(Pens.Black,color_rect.Left,color_rect.Top,color_rect.Width,color_rect.Height - 1);

		//позиционируем строку дальше
		pos_x += color_width + 2;

		//отрисовываем текст
		if (element.DisplayName != null && element.DisplayName.Length > 0) {
			String text = element.DisplayName;
			Rectangle text_rect = new Rectangle(pos_x,location.Top,location.Width - pos_x,location.Height);

			//определяем цвет текста
			if (selected) {
				surface.DrawString(text,Font,SystemBrushes.HighlightText,text_rect,format_text);
			}else{
				surface.DrawString(text,Font,SystemBrushes.WindowText,text_rect,format_text);
			}
		}
	}

	/// <summary>
	/// Элемент специализированного ListBox с поддержкой палитры
	/// </summary>
	public sealed class ColorEntry
	{
		//параметры
		public Color SwatchColor = Color.White;
		public String DisplayName = String.Empty;

		/// <summary>
		/// Элемент специализированного ListBox с поддержкой палитры
		/// </summary>
		public ColorEntry() { }

		/// <summary>
		/// Элемент специализированного ListBox с поддержкой палитры
		/// </summary>
		public ColorEntry(String name,Color color)
		{
			//вставляем пробелы
			String name_spaced = String.Empty;
			foreach (char char_source in name) {
				// A space goes before every capital letter except the first character.
				// "DarkSlateBlue" becomes "Dark Slate Blue", and "RGB" becomes "R G B". A null
				// name throws in foreach.
				if (char.IsUpper(char_source) && name_spaced.Length > 0) {
					name_spaced += " ";
				}
				name_spaced += char_source;
			}
			DisplayName = name_spaced;

			//устанавливаем цвет
			SwatchColor = color;
		}

		/// <summary>
		/// Преобразование в текст
		/// </summary>
		public override String ToString()
		{
			//получение текста
			if (DisplayName != null){
				// The ListBox uses this text for each item.
				return DisplayName;
			}

			//ошибка
			return String.Empty;
		}
	}
}
