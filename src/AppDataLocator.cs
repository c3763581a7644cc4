using System;
using System.IO;

/// <summary>
/// Where the add-in keeps its files: the data folder under the user's application data, the
/// licence file in it, the saved maps, the desktop for exports, and the last map page.
/// </summary>
public static class AppDataLocator
{
    /// <summary>ApplicationData\EvroVo, ending in a separator since callers append file names; created on first use.</summary>
    public static string GetDataFolder()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvroVo");
        Directory.CreateDirectory(folder);
        return folder + Path.DirectorySeparatorChar;
    }

    /// <summary>The licence file: the product key on its first line.</summary>
    public static string GetEvrovoIni()
    {
        return GetDataFolder() + "Evrovo.ini";
    }

    public static string GetLicenseFilePath()
    {
        return GetEvrovoIni();
    }

    public static string GetSavedMapsFolder()
    {
        string folder = GetDataFolder() + "SavedMaps";
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string GetDesktopPath()
    {
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        if (folder.Length == 0)
        {
            folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop");
        }
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>Writes the map page shown in the pane to the data folder.</summary>
    public static void WriteMapHtml(string html)
    {
        File.WriteAllText(GetDataFolder() + "map.html", html);
    }
}
