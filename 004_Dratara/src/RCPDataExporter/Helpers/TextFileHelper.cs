using System.IO;

namespace RCPDataExporter.Helpers
{
    public static class TextFileHelper
    {
        /// <summary>
        /// Writes the whole export text to the file, replacing a file of the same name.
        /// </summary>
        public static void WriteToFile(string path, string text)
        {
            File.WriteAllText(path, text);
        }
    }
}
