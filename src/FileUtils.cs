/*
 * Reads a whole file into memory as one byte array.
 */
using System.IO;

public static class FileUtils
{
    public static byte[] ReadByteFromFile(string fileName)
    {
        // A missing or unreadable file throws; it is not caught here.
        return File.ReadAllBytes(fileName);
    }
} // FileUtils
