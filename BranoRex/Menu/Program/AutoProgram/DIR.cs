/*
 * Builds two paths, an XML file beside the running assembly and a folder under the user's roaming
 * application data, without touching the disk.
 */
namespace BranoRex.Menu.Program.AutoProgram
{
    public static class DIR
    {
        public static string Dir
        {
            get
            {
                // Get the directory of the executable
                string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string exeDirectory = System.IO.Path.GetDirectoryName(exePath);
                // The file name is fixed, so this path changes only with the assembly's location.
                return System.IO.Path.Combine(exeDirectory, "AutoProgramming.xml");
            }
        }
        public static string CreateDir
        {
            get
            {
                // Only the combined path is returned; nothing here creates the folder.
                string folder = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    "AT Editor .NET");
                return folder;
            }
        }
    }
}
