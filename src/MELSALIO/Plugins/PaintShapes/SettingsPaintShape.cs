/*
 * Describes one shape: its kind, corner coordinates, and pen and brush styles and colours.
 * ToString and FromString convert it to and from an 11-field pipe-separated line, and Draw paints
 * it into a given rectangle through Paint.Main. FromString parses each field with that field's
 * current value passed alongside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using MELSALIO.Classes;
using MELSALIO.Classes.Rendering;
using MELSALIO.Controls.Tracking.Rect;


namespace MELSALIO.Plugins.PaintShapes
{
	public	class			SettingsPaintShape : IRectPainter
	{
		// constants
		public	const		int				c_nTypeRectangle		= 0;
		public	const		int				c_nTypeEllipse			= 1;
		public	const		int				c_nTypeRoundRectangle	= 2;
		
		// vars
		public				string			Name					= "";
		public				int				Type					= c_nTypeRectangle;
		/// <summary>
		/// X1..Y2 default to the corners 0,0 and 1,1. Draw does not read them; it uses only the
		/// rectangle it is given.
		/// </summary>
		public				double			X1						= 0;
		public				double			Y1						= 0;
		public				double			X2						= 1;
		public				double			Y2						= 1;
		public				int				PenType					= (int)Paint.PenStyles.Rect1;
		public				Color			PenColor				= Color.Black;
		public				int				BrushType				= (int)Paint.BrushStyles.Solid;
		public				Color			BrushColor1				= Color.White;
		public				Color			BrushColor2				= Color.Transparent;

		// ---------------------------------------------------------------------

		public	override string	ToString()
		{
			// Field order must match the indices FromString reads, 0 through 10.
			return	Name + "|" +
					Strings.FromInt(Type) + "|" +
					Strings.FromDouble(X1) + "|" +
					Strings.FromDouble(Y1) + "|" +
					Strings.FromDouble(X2) + "|" +
					Strings.FromDouble(Y2) + "|" +
					Strings.FromInt(PenType) + "|" +
					Strings.FromColor(PenColor, true) + "|" +
					Strings.FromInt(BrushType) + "|" +
					Strings.FromColor(BrushColor1, true) + "|" +
					Strings.FromColor(BrushColor2, true);
		}

		public	bool			FromString(string sValue)
		{
			// Any exception, e.g. from a null sValue at Split, is swallowed and reported as false.
			try
			{
				// split
				string[]		arrValues		= sValue.Split('|');
				// A line with any other field count is rejected before anything is assigned, so
				// the object keeps its old values.
				if(arrValues.Length != 11)
					return false;

				// assign
				Name				= arrValues[0];
				Type				= Strings.ToInt(arrValues[1], Type);
				X1					= Strings.ToDouble(arrValues[2], X1);
				Y1					= Strings.ToDouble(arrValues[3], Y1);
				X2					= Strings.ToDouble(arrValues[4], X2);
				Y2					= Strings.ToDouble(arrValues[5], Y2);
				PenType				= Strings.ToInt(arrValues[6], PenType);
				PenColor			= Strings.ToColor(arrValues[7], PenColor);
				BrushType			= Strings.ToInt(arrValues[8], BrushType);
				BrushColor1			= Strings.ToColor(arrValues[9], BrushColor1);
				BrushColor2			= Strings.ToColor(arrValues[10], BrushColor2);

				// done
				return true;
			}
			catch
			{
			}

			// fail
			return false;
		}

		public	void			Draw(Graphics oGraphics, RectangleF oRectangle)
		{
			// check
			try
			{
				// create rect
				Rectangle		oRect			= new Rectangle((int) oRectangle.Left, (int) oRectangle.Top, (int) oRectangle.Width, (int) oRectangle.Height);

				// depending on type
				switch(Type)
				{
					case c_nTypeRectangle:
						Paint.Main.DrawRectangle(oGraphics, oRect, (Paint.PenStyles) PenType, PenColor, (Paint.BrushStyles) BrushType, BrushColor1, BrushColor2, 0);
						break;
					case c_nTypeEllipse:
						Paint.Main.DrawEllipse(oGraphics, oRect, (Paint.PenStyles) PenType, PenColor, (Paint.BrushStyles) BrushType, BrushColor1, BrushColor2);
						break;
					case c_nTypeRoundRectangle:
						// Round rectangles map only PenType 1 and 2, to Round1 and Round2; any
						// other value draws with no pen. The last argument is 5 here, against 0
						// for plain rectangles. A Type outside the three constants draws nothing.
						Paint.PenStyles		nPen			= Paint.PenStyles.None;
						switch(PenType)
						{
							case 1:
								nPen	= Paint.PenStyles.Round1;
								break;
							case 2:
								nPen	= Paint.PenStyles.Round2;
								break;
						}
						Paint.Main.DrawRectangle(oGraphics, oRect, nPen, PenColor, (Paint.BrushStyles) BrushType, BrushColor1, BrushColor2, 5);
						break;
				}
			}
			catch
			{
			}
		}
	}
}
