using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using ArmDll.Services;
using ArmDll.Helpers;
using ArmDll.Services.ORM;
using System.IO;
using Microsoft.VisualBasic;
using ArmDll;
using System.Xml.Serialization;

namespace ArmDll.Services
{
    /// <summary>
    /// Starts the word processor.
    /// </summary>
    public class Shell
    {
        /// <summary>
        /// Запуск текстового процессора
        /// </summary>
        /// <param name="filename"></param>
        static public void StartWord(String filename)
        {
            Process p = new Process();
            // The runas verb is used only when the setting is on and the OS major version is 6 or
            // higher. It asks for elevation on start.
            if (Session.CurrentSession.programmSettings.wordUseRunAs)
            {
                // OS security policy - use runas on Vista or later
                if (System.Environment.OSVersion.Version.Major >= 6)
                {
                    p.StartInfo.Verb = "runas";
                }
            }
            //если пользователь ввел полный путь к редактору -- то он по нему и запустится
            //в противном случае ищем в меню
            //если точно ничего не нашли --запуск винворда из $PATH
            //в общем - пробуем все возможные варианты
            string winWord_cmd = locateWordPath();
            // With no matching shortcut the bare name is used, and the system resolves it.
            if (string.IsNullOrEmpty(winWord_cmd))
            {
                winWord_cmd = "winword.exe";
            }
            p.StartInfo.FileName = winWord_cmd;
            StringBuilder sb = new StringBuilder();
            if (ArmDll.Session.CurrentSession.programmSettings.wordUseWKey) sb.Append(" /w ");
            if (string.IsNullOrEmpty(filename))
            {
                //может быть аргументов и вообще никаких
            }
            else
            {
                //заключаем имя файла в кавычки, чтобы винворд мог запуститься с файлом библиотеки ФЗ содержащий в имени пробелы
                //кавычки для ключа w не нужны, ключ тут не работает
                sb.AppendFormat(" \"{0}\" ", filename);
            }
            // For example, with wordUseWKey on and file a b.doc the arguments are " /w  \"a
            // b.doc\" ".
            p.StartInfo.Arguments = sb.ToString();
            p.Start();
        }
        public static string[] getAllOfficeLinks()
        {
            string pathToWordStartMenu = PathFinder.getPathToWordStartMenu();
            // Takes only .lnk files directly in the Word start-menu folder, not in its subfolders.
            return Directory.GetFiles(pathToWordStartMenu, "*.lnk");
        }

        static private string locateWordPath()
        {
            // An empty EditorShortcut turns off the shortcut search.
            if (string.IsNullOrEmpty(Session.CurrentSession.programmSettings.EditorShortcut)) return null;
            // сначала определяем все возможные ссылки для ворда и у полного пути забираем только имя файла без расширения
            string[] links = getAllOfficeLinks();
            // EditorShortcut is used as a case-insensitive regular expression against shortcut
            // names without ".lnk". An invalid pattern throws ArgumentException.
            Regex rx = new Regex(Session.CurrentSession.programmSettings.EditorShortcut, RegexOptions.IgnoreCase);
            foreach (string s in links)
            {
                if (!rx.IsMatch(Path.GetFileNameWithoutExtension(s)))
                {
                    continue;
                }
                if (!File.Exists(s))
                {
                    continue;
                }
                // Returns the first match in directory listing order. The .lnk path itself is what
                // gets started.
                return s;
            }
            return null;
        }
    }
}
