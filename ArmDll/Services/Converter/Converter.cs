/*
 * Moves byte arrays to and from disk. It can read a whole file into memory, or write bytes either
 * to a fresh temporary document path from PathFinder or to a path the caller gives. Each write
 * returns the path it wrote to.
 */
using System;
using System.IO;
using ArmDll.Helpers;

namespace ArmDll.Services.Converter
{
    public static class Converter
    {
        public static byte[] LoadBytesFromFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static string CreateFileFromBytes(byte[] inputArray, string extension)
        {
            string path = PathFinder.createPathToTmpDocument(extension);
            File.WriteAllBytes(path, inputArray);
            return path;
        }

        public static string CreateFileFromBytes(byte[] inputArray)
        {
            string path = PathFinder.createPathToTmpDocument();
            File.WriteAllBytes(path, inputArray);
            return path;
        }

        /// <summary>
        /// File.WriteAllBytes replaces any existing file at path.
        /// </summary>
        public static string CreateFileFromBytesWithPath(byte[] inputArray, string path)
        {
            File.WriteAllBytes(path, inputArray);
            return path;
        }
    }
}
