/*
 * Counts the lines of a text file by reading it to the end one line at a time.
 */
using System.IO;

namespace GalviDex.Base
{
    public static class IOExtensions
    {
        public static int LinesInTextFile(string filePath)
        {
            int lineCount = 0;
            using (StreamReader reader = new StreamReader(filePath))
            {
                // A last line without a newline still counts, and an empty file gives 0.
                while (reader.ReadLine() != null)
                {
                    lineCount++;
                }
                return lineCount;
            }
        }
    }
}
