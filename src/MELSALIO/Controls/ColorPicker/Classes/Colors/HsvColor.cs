using System;
using System.Drawing;

namespace MELSALIO.Controls.ColorPicker.Classes.Colors
{
	/// <summary>
	/// Структура HSV цвета.
	/// </summary>
    public struct HsvColor
    {
		#region .FIELDS.

		/// <summary>
		/// Тон.
		/// </summary>
		public int Hue;
		/// <summary>
		/// Насыщенность.
		/// </summary>
		public int Saturation;
        /// <summary>
        /// Значение.
        /// </summary>
        public int Value;
		#endregion

		#region .OVERRIDES.

		/// <summary>
		/// Оператор равно.
		/// </summary>
		/// <param name="lhs">Левый операнд.</param>
		/// <param name="rhs">Правый операнд.</param>
		/// <returns>Результат операции.</returns>
        public static bool operator ==(HsvColor lhs, HsvColor rhs)
        {
            // Equality compares the raw fields, so hue 360 and hue 0 are not equal even though
            // they convert to the same RGB.
            return lhs.Hue == rhs.Hue && lhs.Saturation == rhs.Saturation && lhs.Value == rhs.Value;
        }
		/// <summary>
		/// Оператор не равно.
		/// </summary>
		/// <param name="lhs">Левый операнд.</param>
		/// <param name="rhs">Правый операнд.</param>
		/// <returns>Результат операции.</returns>
        public static bool operator !=(HsvColor lhs, HsvColor rhs)
        {
            return !(lhs == rhs);
        }
		/// <summary>
		/// Проверка на соответствие.
		/// </summary>
		/// <param name="obj">Обьект сравнения.</param>
		/// <returns>true - обьекты равны, false - не равны.</returns>
        public override bool Equals(object obj)
        {
            return obj is HsvColor && (HsvColor)obj == this;
        }
		/// <summary>
		/// Хэш-код данного обьекта.
		/// </summary>
		/// <returns>Хэш-код.</returns>
        public override int GetHashCode()
        {
            // The fields are packed into one int, with hue in the low bits and saturation and
            // value shifted by 8 and 16.
            return (Hue + (Saturation << 8) + (Value << 16)).GetHashCode();
        }
		#endregion

		#region .CONSTRUCTORS.

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="hue">Тон.</param>
		/// <param name="saturation">Насыщенность.</param>
		/// <param name="value">Значение.</param>
        public HsvColor(int hue, int saturation, int value)
        {
			this.Hue = hue;
			this.Saturation = saturation;
            this.Value = value;
        }
		#endregion

		#region .METHODS.

		/// <summary>
        /// Получить HSV цвет из формата Color.
        /// </summary>
        /// <param name="color">Данные цвета в формате Color.</param>
        /// <returns>Данные HSV цвета.</returns>
		public static HsvColor FromColor(Color color)
		{
			RgbColor rgb = new RgbColor(color.R, color.G, color.B);
			return rgb.ToHsv();
		}
		/// <summary>
		/// Конвертировать данные HSV в формат Color.
		/// </summary>
		/// <returns>Данные цвета в формате Color.</returns>
		public Color ToColor()
		{
			RgbColor rgb = ToRgb();
			return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
		}
        /// <summary>
        /// Конвертировать HSV цвет в RGB.
        /// </summary>
        /// <returns>Данные RGB цвета.</returns>
        public RgbColor ToRgb()
        {
            double hue, saturation, value;
            double rComponent = 0, gComponent = 0, bComponent = 0;
            // Hue is in degrees and is reduced modulo 360. Saturation and value are percentages
            // turned into 0..1.
            hue = Hue%360;
            saturation = Saturation/100.0;
            value = Value/100.0;
            if (saturation == 0)
            {
                rComponent = value;
                gComponent = value;
                bComponent = value;
            }
            else
            {
                double fMax, fMid, fMin, fractionComponent;
                int componentIndex;
                // Each 60-degree sector fixes which channel is at full value. fMax is actually the
                // lowest level, v*(1-s). Example: hue 90, S 100, V 100 gives sector 1.5, index 1,
                // fraction 0.5, so fMid is 0.5 and the result is (127, 255, 0).
                double componentSector = hue/60.0;
                componentIndex = (int)Math.Floor(componentSector);
                fractionComponent = componentSector - componentIndex;
                fMax = value*(1d - saturation);
                fMid = value*(1d - saturation*fractionComponent);
                fMin = value*(1d - saturation*(1d - fractionComponent));
                switch (componentIndex)
                {
                    case 0: rComponent = value; gComponent = fMin; bComponent = fMax; break;
                    case 1: rComponent = fMid; gComponent = value; bComponent = fMax; break;
                    case 2: rComponent = fMax; gComponent = value; bComponent = fMin; break;
                    case 3: rComponent = fMax; gComponent = fMid; bComponent = value; break;
                    case 4: rComponent = fMin; gComponent = fMax; bComponent = value; break;
                    case 5: rComponent = value; gComponent = fMax; bComponent = fMid; break;
                }
            }
            // Channels are truncated, not rounded, so 0.5*255 = 127.5 becomes 127.
            return new RgbColor((int)(rComponent*255.0), (int)(gComponent*255.0), (int)(bComponent*255.0));
        }
		/// <summary>
		/// Получить строковое определение.
		/// </summary>
		/// <returns>Строковое определение.</returns>
        public override string ToString()
        {
            return String.Format("({0}, {1}, {2})", Hue, Saturation, Value);
        }
		#endregion
    }
}
