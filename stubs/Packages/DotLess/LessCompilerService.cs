// Stand-in for the dotless module's LESS compiler service: hands the LESS to lessc of npm less@1.7.5.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Orchard;

namespace DotLess.Services {
    public interface ILessCompilerService : IDependency {
        /// <summary>Compiles the LESS, resolving its imports against the base path; throws with lessc's message on failure.</summary>
        string CompileString(string less, string basePath);
    }

    public class LessCompilerService : ILessCompilerService {
        public string CompileString(string less, string basePath) {
            var includePath = HostingEnvironment.MapPath(basePath)
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, basePath.TrimStart('~', '/'));
            var start = new ProcessStartInfo("node", "\"" + Lessc() + "\" --no-color --include-path=\"" + includePath + "\" -") {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (var process = Process.Start(start)) {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(less);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException(error.Result.Trim());
                return output.Result;
            }
        }

        /// <summary>lessc of the project's node_modules, found above the application or the working folder.</summary>
        private static string Lessc() {
            var found = new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory }
                .SelectMany(start => Ancestors(new DirectoryInfo(start)))
                .Select(dir => Path.Combine(dir.FullName, "node_modules", "less", "bin", "lessc"))
                .FirstOrDefault(File.Exists);
            if (found == null) throw new InvalidOperationException("lessc not found: run npm ci at the repository root");
            return found;
        }

        private static System.Collections.Generic.IEnumerable<DirectoryInfo> Ancestors(DirectoryInfo dir) {
            for (; dir != null; dir = dir.Parent) yield return dir;
        }
    }
}
