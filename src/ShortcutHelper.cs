/*
 * Adds or removes a shortcut file named DrareRex.lnk in the current user's Startup folder. When it
 * is added, the shortcut points at the running assembly's file and uses MainWindow.GetAppPath as
 * its working folder.
 */
using System;
using System.IO;
using System.Reflection;

namespace DrareRex
{
    /// <summary>
    /// The shortcut in the user's Startup folder that starts the program with Windows.
    /// </summary>
    public static class ShortcutHelper
    {
        static String ShortcutPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "DrareRex.lnk");
        }

        public static void AddShortcutToStartupGroup()
        {
            IWshRuntimeLibrary.WshShell wshShell = new IWshRuntimeLibrary.WshShell();
            // CreateShortcut returns a plain Object, so the cast is needed before the target and
            // working folder can be set.
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(ShortcutPath());

            sc.TargetPath = Assembly.GetExecutingAssembly().Location;
            sc.WorkingDirectory = MainWindow.GetAppPath();
            sc.Save();
        }

        public static void DeleteShortcutFromStartupGroup()
        {
            // When no shortcut exists, nothing is deleted and no error is raised.
            if (File.Exists(ShortcutPath()))
            {
                File.Delete(ShortcutPath());
            }
        }
    }
}
