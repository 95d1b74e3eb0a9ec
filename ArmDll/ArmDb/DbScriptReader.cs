/*
 * Loads an SQL script file as one string through IDbScriptReader, dropping comment lines and GO
 * batch separators and turning line breaks into spaces so the script reads as a single line.
 */
using System;
using System.Text;
using System.IO;

namespace ArmDb
{
    public class DbScriptReader : IDbScriptReader
    {
        public DbScriptReader()
        {
        }
        protected string readFromFile(string sqlFileName)
        {
            System.Text.StringBuilder builder = new StringBuilder();
            using (StreamReader readFile = new StreamReader(sqlFileName))
            {
                while (!readFile.EndOfStream)
                {
                    string line = readFile.ReadLine();
                    // комментарии и разделители пакетов GO не входят в текст
                    if (line.Trim().StartsWith("--") || line.Trim() == "GO") continue;
                    builder.AppendLine(line);
                    // These replacements run over the whole builder after each appended line, so
                    // the CR and LF just added become spaces and doubled spaces are shrunk again
                    // on every pass.
                    builder.Replace("\r", " ");
                    builder.Replace("\n", " ");
                    builder.Replace("  ", " ");
                }
            }
            return builder.ToString();
        }
        string IDbScriptReader.readFromFile(string sqlFileName)
        {
            return readFromFile(sqlFileName);
        }
    }
}
