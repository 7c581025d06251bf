/*
 * Saves, changes and restores the current user's desktop wallpaper. Backup copies the wallpaper
 * path and the style and tile values from the registry key Control Panel\Desktop into public
 * fields, and Restore writes them back. Set maps a Style to style and tile strings. Restore and
 * Set both end in SetRegistry, which writes those two values and then applies the image path
 * through SystemParametersInfo.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MELSALIO.Classes
{
    public class Wallpapers
    {
        /// <summary>
        /// Action code for SystemParametersInfo to set the wallpaper; the two flags write the
        /// change to the user profile and broadcast it to other windows.
        /// </summary>
        const int SPI_SETDESKWALLPAPER = 20;
        const int SPIF_UPDATEINIFILE = 0x1;
        const int SPIF_SENDWININICHANGE = 0x2;

        public string BackupPath  = "";
        public string BackupStyle = "";
        public string BackupTile  = "";

        public enum Style
        {
            Shrink,
            Tiled,
            Centered,
            Stretched,
        }

        public Wallpapers()
        {
        }

        public bool Backup()
        {
            try
            {
                Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", false);
                // Missing values fall back to style 1, tile 0 and an empty path.
                BackupStyle = oKey.GetValue("WallpaperStyle", "1").ToString();
                BackupTile  = oKey.GetValue("TileWallpaper" , "0").ToString();
                BackupPath  = oKey.GetValue("Wallpaper"     ,  "").ToString();
                oKey.Close();
                return true;
            }
            catch
            {
            }

            // On any failure all three fields are cleared, which makes Restore return false.
            BackupPath  = "";
            BackupStyle = "";
            BackupTile  = "";

            return false;
        }

        public bool Restore()
        {
            if (string.IsNullOrEmpty(BackupPath))
            {
                return false;
            }
            else
            {
                return SetRegistry(BackupPath, BackupStyle, BackupTile);
            }
        }

        public bool Set(string sFilePath, Style eStyle)
        {
            try
            {
                string sStyle = "";
                string sTile  = "";

                // Shrink and Centered write the same values, and a style that matches no branch
                // writes empty strings.
                if (eStyle == Style.Shrink)
                {
                    sStyle = "1";
                    sTile  = "0";
                }
                else if (eStyle == Style.Stretched)
                {
                    sStyle = "2";
                    sTile  = "0";
                }
                else if (eStyle == Style.Centered)
                {
                    sStyle = "1";
                    sTile  = "0";
                }
                else if (eStyle == Style.Tiled)
                {
                    sStyle = "1";
                    sTile  = "1";
                }

                return SetRegistry(sFilePath, sStyle, sTile);
            }
            catch
            {
            }

            return false;
        }

        private bool SetRegistry(string sPath, string sStyle, string sTile)
        {
            try
            {
                Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true);
                oKey.SetValue("WallpaperStyle", sStyle);
                oKey.SetValue("TileWallpaper", sTile);
                oKey.Close();

                // The registry values are written before this call so the new style is in place
                // when the image is applied. The call's return value is not checked, so true only
                // means nothing threw.
                Imports.User32.SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, sPath, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
