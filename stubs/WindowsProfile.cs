// Stand-in for the registry keys that a Windows profile always has, for running the program
// under Mono, whose registry is a file store that starts empty. It makes each key that is
// absent: HKCU\Control Panel\Desktop with its wallpaper values, and the user's Run key.
using Microsoft.Win32;

static class WindowsProfile
{
    static void Main()
    {
        RegistryKey oDesktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");
        if (oDesktop == null)
        {
            oDesktop = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop");
            oDesktop.SetValue("Wallpaper", @"C:\Windows\Web\Wallpaper\Windows\img0.jpg");
            oDesktop.SetValue("WallpaperStyle", "1");
            oDesktop.SetValue("TileWallpaper", "0");
        }
        oDesktop.Close();
        Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
    }
}
