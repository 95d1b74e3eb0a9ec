/*
 * Builds paths for the application's temporary files under the system temp folder, inside a
 * subfolder named after the assembly version, and creates directories on demand. Document and HTML
 * names combine the process id with one shared static counter. CleanupDocuments later deletes
 * document files whose names carry a different process id, so each run keeps only its own. Other
 * helpers name package XML files by timestamp, place the log file, resolve config files beside the
 * executable, and look for the Office Start menu folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ArmDll.Forms;

namespace ArmDll.Helpers
{
    public static class PathFinder
    {
        public static readonly String TempRootSubfolder = "Arm_Municipal" + Path.DirectorySeparatorChar + Assembly.GetExecutingAssembly().GetName().Version;

        public static readonly String DocumentsDirectory = "Documents";

        public static readonly String PackagesDirectory = "Packages";

        public static readonly String DownloadsDirectory = "Downloads";

        public static readonly string HtmlPreviewsDirectory = "HtmlPreviews";

        /// <summary>
        /// Shared by createDocumentName and createHtmlName. It restarts at 0 in every process, so
        /// names differ between processes only through the pid prefix.
        /// </summary>
        private static int fileSequentalNumber = 0;

        public static string createDocumentName(string extension)
        {
            // Null or empty falls back to ".doc"; any other value is appended verbatim and must
            // carry its own dot.
            if (string.IsNullOrEmpty(extension))
            {
                extension = ".doc";
            }
            var documentFileName = new StringBuilder();
            // Pid 4120 with counter 7 and ".pdf" gives "4120-7.pdf", the pattern CleanupDocuments
            // parses back.
            documentFileName.AppendFormat("{0}-{1}{2}", Process.GetCurrentProcess().Id, fileSequentalNumber++, extension);
            return documentFileName.ToString();
        }

        public static string createDocumentName()
        {
            // Needs Session.CurrentSession and its programmSettings to be set, since the chain is
            // dereferenced directly.
            return createDocumentName(ArmDll.Session.CurrentSession.programmSettings.fileExt);
        }

        public static String getPathToTempDirectory()
        {
            String tempDirectoryPath = Path.GetTempPath();
            tempDirectoryPath = Path.Combine(tempDirectoryPath, TempRootSubfolder);
            return tempDirectoryPath;
        }

        public static String createPathInTempDirectory(String fileName)
        {
            string tempDirectoryPath = getPathToTempDirectory();
            string path = Path.Combine(tempDirectoryPath, fileName);
            // The directory is taken from the combined path, so a name like "Documents\x.doc" gets
            // Documents created too. CreateDirectory builds every missing level.
            string dir = Path.GetDirectoryName(path);
            if(!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return path;
        }

        public static String createPathInSubfolder(String subfolder, String name)
        {
            return createPathInTempDirectory(Path.Combine(subfolder, name));
        }

        public static String getPathToDocumentsDirectory()
        {
            return Path.Combine(getPathToTempDirectory(), DocumentsDirectory);
        }

        public static String createPathToTmpDocument(String extension)
        {
            return createPathInSubfolder(DocumentsDirectory, createDocumentName(extension));
        }

        public static String createPathToTmpDocument()
        {
            return createPathInSubfolder(DocumentsDirectory, createDocumentName());
        }
        public static String createPathToXmlDocument(String name)
        {
            return createPathInSubfolder(PackagesDirectory, name);
        }
        public static String createPathToXmlDocument()
        {
            return createPathToXmlDocument(Path.GetRandomFileName());
        }
        public static String getFullPathForDownload(String fileToDownload)
        {
            return createPathInSubfolder(DownloadsDirectory, fileToDownload);
        }
        /// <summary>
        /// Создает полный путь к файлу расположенному в папке с даным запущеным .exe файлом
        /// </summary>
        /// <param name="fileName">название файла или относительный путь до него из папки .exe файла</param>
        /// <returns>аболютный путь к файлу</returns>
        public static String getPathToReadonlyConfig(String fileName)
        {
            // CodeBase is a URI string, so it is turned into a local file path before its
            // directory is taken.
            var s = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            return Path.Combine(Path.GetDirectoryName(s), fileName);
        }
        internal static string GeneratePackageName(string _filename)
        {
            StringBuilder builder = new StringBuilder();
            // The timestamp has second resolution, so two packages for the same file name within
            // one second get the same name.
            builder.AppendFormat("{0}_{1}_arm.package.xml", DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"), _filename);
            return builder.ToString();
        }

        internal static string GeneratePdfPackageName(string _filename)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}_{1}_arm.package.pdf.xml", DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"), _filename);
            return builder.ToString();
        }
        public static void CleanupDocuments()
        {
            String documentsDirectoryPath = getPathToDocumentsDirectory();

            if (!Directory.Exists(documentsDirectoryPath))
            {
                return;
            }
            int runningPid = Process.GetCurrentProcess().Id;
            // Matches names such as "4120-7.doc". The pattern is unanchored, so it can also match
            // inside a longer name.
            var regex = new Regex(@"(?<pid>[0-9]+)-(?<seq>[0-9]+)\.(?<ext>.+)");

            String[] files = Directory.GetFiles(documentsDirectoryPath);
            foreach(String documentFilePath in files)
            {
                try
                {
                    String documentFileName = Path.GetFileName(documentFilePath);
                    Match match = regex.Match(documentFileName);

                    if(!match.Success)
                    {
                        continue;
                    }

                    // int.Parse throws on a digit run too large for int; the catch below logs it
                    // and the loop moves to the next file.
                    string pid = match.Groups["pid"].Captures[0].Value;
                    int intValue = int.Parse(pid);

                    // Files with this process's id are kept. Every other matching file is deleted,
                    // including those of another instance that is still running.
                    if(intValue != runningPid)
                    {
                        File.Delete(documentFilePath);
                    }
                }
                catch (Exception exception)
                {
                    var message = new StringBuilder();
                    message.AppendFormat("{0}: Ошибка при удалении временного файла \"{1}\"", DateTime.Now.ToString("s", CultureInfo.InvariantCulture),
                        documentFilePath);
                    message.AppendLine();
                    message.Append(exception.ToString());
                    // Failures are traced and not rethrown, so one undeletable file does not stop
                    // cleanup of the rest.
                    Trace.WriteLine(message.ToString());
                }
            }
        }
        public static string GetLogFileName()
        {
            // Falls back through the entry, calling and executing assemblies so a name and version
            // are always found.
            Assembly runningAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = runningAssembly.GetName();
            int runningPid = Process.GetCurrentProcess().Id;
            var builder = new StringBuilder();
            // ToShortDateString follows the current culture, and its separators become part of the
            // log file name.
            builder.AppendFormat("{0}-{1}-{2}-{3}.log", assemblyName.Name, assemblyName.Version, DateTime.Now.ToShortDateString(), runningPid);
            return createPathInSubfolder("logs", builder.ToString());
        }

        public static string getPathToWordStartMenu()
        {
            // получим папку system
            var systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // отрежем папку Windows, чтобы получить корень системного диска
            var mainHomePath = systemDir.Replace(@"\Windows\system32", "");
            // путь к меню "Пуск" всех пользователей
            const string MyDocumentsAllUsersPath = @"\\ProgramData\\Microsoft\\Windows\\Start Menu";

            var homePath = Path.Combine(mainHomePath + MyDocumentsAllUsersPath, "Programs");
            var officePath = Path.Combine(homePath, "Microsoft Office");
            // нашли пути выходим
            if (Directory.Exists(officePath))
                return officePath;

            // если xp
            officePath = mainHomePath + @"\Documents and Settings\All Users\Главное меню\Программы\Microsoft Office";
            if (Directory.Exists(officePath))
                return officePath;

            // Null when neither the modern nor the older Start menu location exists, so callers
            // must handle a missing folder.
            return null;
        }
        public static String createHtmlName()
        {
            var getName = new StringBuilder();
            // Draws from the same counter as document names, so sequence numbers interleave, e.g.
            // "4120-3.doc" and then "4120-4.html".
            getName.AppendFormat("{0}-{1}{2}", Process.GetCurrentProcess().Id, fileSequentalNumber++, ".html");
            return getName.ToString();
        }
        public static String createPathToHtmlPreviews()
        {
            return createPathInSubfolder(HtmlPreviewsDirectory, createHtmlName());
        }
    }
}
