using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Shimmy.Lib.Utils
{
    /// <summary>
    /// Provides operations to sync files from a source directory to a destination target.
    /// </summary>
    internal class FileSync
    {
        readonly DirectoryInfo _SourceDirectory;
        readonly DirectoryInfo _Destination;

        public event EventHandler<BeforeCopyEventArgs> BeforeCopy;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSync"/> class.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="destination">The destination.</param>
        public FileSync(string sourceDirectory, string destination)
            : this(new DirectoryInfo(sourceDirectory), new DirectoryInfo(destination))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSync"/> class.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="destination">The destination.</param>
        public FileSync(DirectoryInfo sourceDirectory, DirectoryInfo destination)
        {
            _SourceDirectory = sourceDirectory;
            _Destination = destination;
        }

        /// <summary>
        /// Sync the source directory to the destination.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="throwOnError">if set to <c>true</c> throw on error.</param>
        /// <param name="async">if set to <c>true</c> process sync <c>async</c>.</param>
        /// <param name="deleteDestinationFilesNotInSource">if set to <c>true</c> destination files will be deleted if no corresponding file in the source exists.</param>
        public void SyncSourceToDestination(string pattern, bool throwOnError = false, bool async = false, bool deleteDestinationFilesNotInSource = true)
        {
            // If the path doesn't exist, wait for it to come into existence.
            if ( !FileSystemUtils.Exists( _SourceDirectory, 500 ) )
                return;

            CopyFromSource(pattern, throwOnError, async);

            if (deleteDestinationFilesNotInSource)
                DeleteDestinationFilesNotInSource(pattern, throwOnError, async);
        }

        /// <summary>
        /// Does the copying operation.
        /// </summary>
        /// <param name="pattern">The pattern to use when enumeration files.</param>
        /// <param name="throwOnError">if set to <c>true</c> throws an exception on error.</param>
        /// <param name="async">if set to <c>true</c> process sync operation <c>async</c>.</param>
        protected void CopyFromSource(string pattern, bool throwOnError = false, bool async = false)
        {
            //Start by getting all the files
            var files = _SourceDirectory.EnumerateFiles(pattern, SearchOption.TopDirectoryOnly);

            // Save local
            var destinationPath = _Destination.FullName;

            // Creating the destination first avoids failures when the copies start in parallel.
            Directory.CreateDirectory(destinationPath);

            ProcessFiles(files, async, sourceFile => SyncFile(destinationPath, sourceFile, throwOnError));
        }

        protected void DeleteDestinationFilesNotInSource(string pattern, bool throwOnError = false, bool async = false)
        {
            // Start with all of the source Files enumerated into a hash set of their paths
            var sourceFiles = _SourceDirectory.EnumerateFiles(pattern, SearchOption.TopDirectoryOnly);
            var sourceFilesHashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var sourceFile in sourceFiles)
            {
                // Full paths are compared ignoring case, as Windows file names are, so a copy whose
                // name differs only in case still has its source.
                sourceFilesHashSet.Add(sourceFile.FullName);
            }

            // Now enumerate all the destination files
            // For each destination file
            // See if its path is in the list of source files.
            var filesToDelete = new List<FileInfo>();
            var destinationFiles = _Destination.EnumerateFiles(pattern, SearchOption.TopDirectoryOnly);
            foreach (var destinationFile in destinationFiles)
            {
                // Reconstruct the equivalent source path
                var destinationFileSourceFullName = Path.Combine(_SourceDirectory.FullName, destinationFile.Name);

                // If not found in the hash, then is should be deleted from the destination
                if (!sourceFilesHashSet.Contains(destinationFileSourceFullName))
                {
                    Log("Source does not contain: " + destinationFileSourceFullName);

                    filesToDelete.Add(destinationFile);
                }
            }

            ProcessFiles(filesToDelete, async, fileInfo => DeleteFile(fileInfo, throwOnError));
        }

        protected void OnBeforeCopy(BeforeCopyEventArgs e)
        {
            // Copying to a local first avoids a race if the last subscriber detaches between the
            // check and the call.
            var handler = BeforeCopy;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Processes the files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <param name="async">if set to <c>true</c> [async].</param>
        /// <param name="action">The action.</param>
        private static void ProcessFiles(IEnumerable<FileInfo> files, bool async, Action<FileInfo> action)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            // Up to four workers per processor are allowed, because the file work is I/O-bound;
            // for example, 8 cores give 32.
            var parallelOptions = new ParallelOptions { CancellationToken = cancellationTokenSource.Token, MaxDegreeOfParallelism = Environment.ProcessorCount*4 };
            // Work runs on a task so that async callers can return at once; the token source is
            // never cancelled from here, so the stop check never fires.
            var task = Task.Factory.StartNew(action: delegate
                                                         {
                                                             try
                                                             {
                                                                 Parallel.ForEach(
                                                                     files,
                                                                     parallelOptions,
                                                                     (sourceFile, loopState) =>
                                                                     {
                                                                         if (parallelOptions.CancellationToken.IsCancellationRequested)
                                                                         {
                                                                             loopState.Stop();
                                                                         }
                                                                         action(sourceFile);
                                                                     });
                                                             }
                                                             catch (OperationCanceledException)
                                                             {
                                                                 // Ignore
                                                             }
                                                         });

            if (!async)
            {
                // In synchronous mode, an exception thrown by the action reaches the caller
                // wrapped in an AggregateException.
                task.Wait();
            }
        }

        private void SyncFile(string destinationPath, FileInfo sourceFile, bool throwOnError)
        {
            var destinationFile = new FileInfo(Path.Combine(destinationPath, Path.GetFileName(sourceFile.FullName)));
            var needToCopy = false;
            var copyReason = FileCopyReason.None;

            // A missing destination counts as new only after waiting up to about 500 ms for it to
            // appear.
            if (!FileSystemUtils.Exists(destinationFile, 500))
            {
                needToCopy = true;
                copyReason = FileCopyReason.New;
            }
            else
            {
                // Only a newer source copies; a destination that is newer or equal is left alone.
                if (sourceFile.LastWriteTimeUtc > destinationFile.LastWriteTimeUtc)
                {
                    needToCopy = true;
                    copyReason = FileCopyReason.Updated;
                }
            }

            if (needToCopy)
            {
                Log("Copying " + sourceFile.FullName + " to " + destinationFile.FullName);
                Exception exception = null;
                try
                {
                    var e = new BeforeCopyEventArgs(sourceFile, destinationFile, copyReason);
                    // Subscribers may replace DestinationFile, so the copy uses the event args
                    // rather than the local variable.
                    OnBeforeCopy(e);

                    // Overwrite is on, so a file already staged in a subfolder is replaced by the
                    // newer one.
                    File.Copy(e.SourceFile.FullName, e.DestinationFile.FullName, true);
                }
                catch (IOException error)
                {
                    exception = error;
                }
                catch (UnauthorizedAccessException error)
                {
                    exception = error;
                }

                if (exception != null)
                {
                    Log("Error " + exception);
                    // With throwOnError off, copy failures are only logged and the file is retried
                    // on the next sync.
                    if (throwOnError)
                        throw exception;
                }
            }
            else
            {
                Log("Skipping " + sourceFile.FullName + " to " + destinationFile.FullName);
            }
        }

        private static void DeleteFile(FileInfo fileInfo, bool throwOnError)
        {
            Exception exception = null;

            try
            {
                Log("Deleting file: " + fileInfo.FullName);
                fileInfo.Delete();
            }
            catch (IOException error)
            {
                exception = error;
            }
            catch (UnauthorizedAccessException error)
            {
                exception = error;
            }

            if (exception != null)
            {
                Log("Error " + exception);
                if (throwOnError)
                    throw exception;
            }
        }

        /// <summary>
        /// Calls compile away unless TRACE is defined, so message strings are not even built in
        /// such builds.
        /// </summary>
        [Conditional("TRACE")]
        private static void Log(string message)
        {
            Trace.WriteLine(message);
        }
    }

	/// <summary>
	/// Provides information on when sync occurs.
	/// </summary>
	internal class BeforeCopyEventArgs : EventArgs
	{
		public BeforeCopyEventArgs(FileInfo sourceFile, FileInfo destinationFile, FileCopyReason fileCopyReason)
		{
			SourceFile = sourceFile;
			DestinationFile = destinationFile;
            FileCopyReason = fileCopyReason;
		}

        /// <summary>
        /// The source file.
        /// </summary>
		public FileInfo SourceFile { get; private set; }

		/// <summary>
		/// Gets or sets the destination file that will be copied to.
		/// </summary>
		/// <value>The destination file.</value>
		public FileInfo DestinationFile { get; set; }

        /// <summary>
        /// The reason for the file copy.
        /// </summary>
        public FileCopyReason FileCopyReason { get; private set; }
    }

	internal enum FileCopyReason
	{
		/// <summary>
		/// The file has not been copied yet.
		/// </summary>
		None,

		/// <summary>
		/// New file.
		/// </summary>
		New,

		/// <summary>
		/// Updated file.
		/// </summary>
		Updated
	}
}
