/*
 * Cuts a given number of characters from the end of the first text file, appends the second file's
 * text, and puts the result in place of the first file, keeping the old one as a backup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace RenoveString
{
    class Program
    {
        static void Main(string[] args)
        {

            if (args.Length != 3)
            {
                string version = "Ver：" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.ToString();
                Console.WriteLine("Combine.exe" + version);
                Console.WriteLine("Usage: Combin.exe FILE_1 FILE_2 OFFSET");
                return;
            }
            string pathA = args[0];
            string pathB = args[1];
            string OFFSET = args[2];
            string newFilePath = pathA + "1";
            // Parsing happens outside the try, so a non-numeric offset throws unhandled.
            int sub = int.Parse(OFFSET);
            // Missing input files end the run silently, without "Finish".
            if (!File.Exists(pathA)) { return; }
            if (!File.Exists(pathB)) { return; }
            if (File.Exists(newFilePath))
            {
                File.Delete(newFilePath);
            }
            try
            {
                string A = File.ReadAllText(pathA);
                string B = File.ReadAllText(pathB);
                // For example, "abcdef" with offset 2 gives "abcd"; offset 0 keeps it whole;
                // negative or too-large offsets throw and are caught below.
                A = A.Remove(A.Length - sub);
                // Append mode starts from an empty file because any old one was deleted above;
                // ASCII turns non-ASCII characters into '?'.
                StreamWriter w = new StreamWriter(newFilePath, true, Encoding.ASCII);
                w.Write(A + B);
                w.Close();
                // The first file's previous content is kept as its ".backup" file.
                File.Replace(newFilePath, pathA, pathA + ".backup", false);
            }
            catch (Exception error)   // 符合異常時
            {
                Console.WriteLine("Exception: " + error.Message);
            }
            finally  // 必要執行的最終語句
            {
                Console.WriteLine("Finish");
            }
        }
    }
}
