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
                    if (line.Trim().StartsWith("--")) continue;
                    builder.AppendLine(line);
                    builder.Replace("GO", "");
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
