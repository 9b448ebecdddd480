// Replacement of the dotless library (not the library itself): it holds only what the sample plugin
// calls and hands the compiling to npm's less (lessc, run through node from the PATH).
using System;
using System.Diagnostics;

namespace dotless.Core.Parser
{
    public class Parser
    {
        /// <summary>Keeps the LESS text; it is compiled by <see cref="Tree.Ruleset.ToCSS"/>.</summary>
        public Tree.Ruleset Parse(string input, string fileName)
        {
            return new Tree.Ruleset(input, fileName);
        }
    }

    namespace Infrastructure
    {
        public class Env
        {
            public bool Compress { get; set; }
        }
    }

    namespace Tree
    {
        /// <summary>A parsed style sheet.</summary>
        public class Ruleset
        {
            readonly string _Input;
            readonly string _FileName;

            public Ruleset(string input, string fileName)
            {
                _Input = input;
                _FileName = fileName;
            }

            /// <summary>
            /// Compiles the sheet with lessc in the current directory, against which its imports are found.
            /// </summary>
            /// <exception cref="InvalidOperationException">lessc's message, when the sheet does not compile.</exception>
            public string ToCSS(Infrastructure.Env env)
            {
                var startInfo = new ProcessStartInfo("lessc", "--no-color " + (env.Compress ? "--compress " : "") + "-")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Environment.CurrentDirectory
                };
                using (var lessc = Process.Start(startInfo))
                {
                    var error = lessc.StandardError.ReadToEndAsync();
                    lessc.StandardInput.Write(_Input);
                    lessc.StandardInput.Close();
                    var css = lessc.StandardOutput.ReadToEnd();
                    lessc.WaitForExit();
                    if (lessc.ExitCode != 0)
                    {
                        throw new InvalidOperationException(_FileName + ": " + error.Result.Trim());
                    }

                    return css;
                }
            }
        }
    }
}
