// Stand-in for Word as the host of the add-in (winword.exe, which stubs/bin/winword.exe runs): starts
// the stand-in Word, opens the file it is given, creates the add-in (ArmPanel.ThisAddIn) and starts
// it, as Word does; closing Word's window shuts the add-in down.   winword.exe [/w] ["file"]
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace WordHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            ApplicationClass word = new ApplicationClass();
            object missing = Type.Missing;
            string file = args.FirstOrDefault(a => a != "/w");
            if (file == null)
            {
                word.Documents.Add(ref missing, ref missing, ref missing, ref missing);
            }
            else
            {
                object name = file;
                word.Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            }
            ArmPanel.ThisAddIn addIn = new ArmPanel.ThisAddIn(word);
            ((ApplicationEvents4_Event)word).Quit += () =>
            {
                addIn.Shutdown();
                System.Windows.Forms.Application.ExitThread();
            };
            word.Visible = true;
            addIn.Startup();
            // reports what Word opened and the toolbars the add-in made, as winword.exe reports its arguments
            string report = "WordHost " + (file ?? "new document") + ": " + string.Join(", ", word.CommandBars.Cast<Microsoft.Office.Core.CommandBar>().Select(b => b.Name));
            new System.IO.StreamWriter(Console.OpenStandardError()) { AutoFlush = true }.WriteLine(report); // UTF-8 in any locale
            string log = Environment.GetEnvironmentVariable("ARM_STUBS_LOG");
            if (log != null) System.IO.File.AppendAllText(log, report + "\n");
            System.Windows.Forms.Application.Run();
        }
    }
}
