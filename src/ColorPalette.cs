/*
 * Holds an ordered list of colors that can be filled as a linear gradient, parsed from a
 * '|'-separated string, or written back out as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

public sealed class ColorPalette {
	private List<Color> colors = new List<Color>();

	public ColorPalette( Int32 count ) {
		GenerateGradient( count, Color.White, Color.Black );
	}

	public ColorPalette( Int32 count, Color color1, Color color2 ) {
		GenerateGradient( count, color1, color2 );
	}

	public Color GetColor( Int32 index ) {
		return colors[index];
	}

	public void SetColor( Int32 index, Color color ) {
		colors[index] = color;
	}

	public void GenerateGradient( Int32 count, Color color1, Color color2 ) {
		colors.Clear();
		// steps keeps the divisor at least 1 for counts of 0 or 1; with 3 from white to black,
		// index 1 gives 255 + (-255)/2 = 128 per channel.
		Int32 steps = Math.Max( 1, count - 1 );
		for (Int32 index = 0; index < count; index++) {
			colors.Add( Color.FromArgb( color1.A + ((color2.A - color1.A) * index) / steps,
								 color1.R + ((color2.R - color1.R) * index) / steps,
								 color1.G + ((color2.G - color1.G) * index) / steps,
								 color1.B + ((color2.B - color1.B) * index) / steps ) );
		}
	}

	public Boolean TryParsePalette( string str ) {
		try {
			string[] parts = str.Split( new char[] { '|' } );
			if (parts == null || parts.Length < 1) {
				return false;
			}

			List<Color> parsed = new List<Color>();
			foreach (string part in parts) {
				Color color = ColorTextConverter.ToColor( part, Color.Empty );
				// Parts that fail to convert return the Color.Empty fallback and are skipped; the
				// stored list is replaced only if at least one color parsed, and any exception
				// leaves it unchanged.
				if (!color.IsEmpty) {
					parsed.Add( color );
				}
			}
			if (parsed.Count < 1) {
				return false;
			}

			colors.Clear();
			colors.AddRange( parsed );
		} catch { return false; }
		return true;
	}

	public override string ToString() {
		if (colors == null) {
			return string.Empty;
		}

		string result = string.Empty;
		foreach (Color color in colors) {
			result = result + ((result.Length > 0) ? StringResolver.Lookup( -97435907 ) : string.Empty) + ColorTextConverter.FromColor( color, true );
		}
		return result;
	}
}
