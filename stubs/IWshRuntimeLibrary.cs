// Stand-in for Windows Script Host's COM library (IWshRuntimeLibrary), which dotnet build can't
// reference. It holds only the members that DrareRex calls. Its shortcut is a plain text file: the
// target on the first line, the working folder on the second. Visual Studio's MSBuild takes the
// real library instead (see src/DrareRex.csproj).
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        String TargetPath { get; set; }
        String WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at path, reading its target if the file is there.
        /// </summary>
        public Object CreateShortcut(String path)
        {
            return new WshShortcut(path);
        }
    }

    class WshShortcut : IWshShortcut
    {
        readonly String path;

        public String TargetPath { get; set; } = "";
        public String WorkingDirectory { get; set; } = "";

        public WshShortcut(String path)
        {
            this.path = path;

            if (File.Exists(path))
            {
                String[] lines = File.ReadAllLines(path);
                TargetPath = lines.Length > 0 ? lines[0] : "";
                WorkingDirectory = lines.Length > 1 ? lines[1] : "";
            }
        }

        public void Save()
        {
            File.WriteAllLines(path, new String[] { TargetPath, WorkingDirectory });
        }
    }
}
