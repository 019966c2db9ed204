namespace Dratara.Rcl
{
    /// <summary>
    /// File name helpers beside System.IO.Path.
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// Replaces each character the file system does not allow in a file name, so a date range
        /// such as "01/02/2024 - 31/03/2024" can name a file ("01.02.2024 - 31.03.2024" with '.').
        /// </summary>
        public static string ReplaceInvalidFileNameChars(string fileName, char replacement)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(c, replacement);
            return fileName;
        }
    }
}
