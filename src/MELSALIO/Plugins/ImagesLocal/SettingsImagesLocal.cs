/*
 * Holds an area from Left, Top, Right and Bottom (defaulting to 0 to 1), image folders and a
 * shrink mode.
 */
using System.Collections.Generic;

namespace MELSALIO.Plugins.ImagesLocal {
	public class SettingsImagesLocal {
        public double Left;
        public double Top;
        public double Right = 1.0;
        public double Bottom = 1.0;
        public List<string> ImageFolders = new List<string>();

		public const int c_nShrinkMin = 0;
		public const int c_nShrinkMax = 1;
		public int Shrink = c_nShrinkMax;
	}
}
