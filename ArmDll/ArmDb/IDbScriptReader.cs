namespace ArmDb
{
    public interface IDbScriptReader
    {
        /// <summary>
        /// Reads the SQL script at the given path and returns its text.
        /// </summary>
        string readFromFile(string sqlFileName);
    }
}
