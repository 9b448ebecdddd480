/*
 * Sets the process current directory to an existing folder and restores the previous one on
 * Dispose, for use in a using block; a folder that does not exist throws ArgumentException.
 */
using System;
using System.IO;

namespace SamplePlugin.Lib
{
    public class DirectoryContext : IDisposable
    {
        private readonly string _OriginalDirectory;

        public DirectoryContext(DirectoryInfo path)
        {
            if (!path.Exists) throw new ArgumentException("path");
            _OriginalDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = path.FullName;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _OriginalDirectory;
        }
    }
}
