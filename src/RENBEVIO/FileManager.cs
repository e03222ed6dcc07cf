/*
 * Writes text to files under a folder, creating the folder first. It swallows errors from opening
 * or writing the file. Both Write overloads reset prevWriteTime, so the next WriteInterval writes
 * at once. After that, WriteInterval writes only after the interval has passed since its last
 * successful write. The other helpers read or rewrite files named by LogFilePath, a file name and
 * Ext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RENBEVIO
{
    internal class FileManager
    {
        public const int FILE_WRITE_FIRST = 0;
        public const int FILE_WRITE_DATA = 1;

        public string LogFilePath { get; set; }

        public string LogFileName { get; set; }

        public Encoding Encode { get; set; }

        public string Ext { get; set; }

        /// <summary>
        /// Time of the last WriteInterval write. MinValue means the next WriteInterval call writes
        /// immediately.
        /// </summary>
        private DateTime prevWriteTime = DateTime.MinValue;

        public FileManager(string filePath, string fileName, Encoding encode, string ext)
        {
            LogFilePath = filePath;
            LogFileName = fileName;
            Encode = encode;
            Ext = ext;
        }

        /// <summary>
        /// Defaults: the current folder, file "logFile", ASCII encoding and ".csv".
        /// </summary>
        public FileManager()
        {
            LogFilePath = "./";
            LogFileName = "logFile";
            Encode = Encoding.ASCII;
            Ext = ".csv";
        }

        public void Write(string value, bool appendFrag)
        {
            string path = LogFilePath + "/" + LogFileName + Ext;
            prevWriteTime = DateTime.MinValue;
            // Directory creation sits outside the try, so only errors from opening or writing the
            // file are swallowed.
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            try
            {
                using (StreamWriter writer = new StreamWriter(path, appendFrag, Encode))
                {
                    writer.Write(value);
                }
            }
            catch (Exception)
            {
            }
        }

        public string getFilePath()
        {
            return LogFilePath + "/" + LogFileName + Ext;
        }

        /// <summary>
        /// Also replaces LogFilePath and LogFileName, so later calls to getFilePath,
        /// InsertFileText, isFileExsist and GetFleRows use the new folder.
        /// </summary>
        public void Write(string folderPath, string fileName, string value, bool appendFrag)
        {
            LogFilePath = folderPath;
            LogFileName = fileName;
            prevWriteTime = DateTime.MinValue;
            string path = LogFilePath + "/" + LogFileName + Ext;
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            try
            {
                using (StreamWriter writer = new StreamWriter(path, appendFrag, Encode))
                {
                    writer.Write(value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses folderPath and fileName only for this call and leaves LogFilePath and LogFileName
        /// unchanged.
        /// </summary>
        public void WriteInterval(string folderPath, string fileName, string value, int interval, int samplingcycle, bool appendFlag)
        {
            string path = folderPath + "/" + fileName + Ext;
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            try
            {
                bool due = prevWriteTime == DateTime.MinValue;
                if (!due)
                {
                    // For intervals up to 1000 ms, a quarter of the sampling cycle is allowed as
                    // early margin. For example, an interval of 1000 with a cycle of 100 writes
                    // once 975 ms have passed, while an interval of 2000 needs the full 2000 ms.
                    int margin = interval <= 1000 ? samplingcycle / 4 : 0;
                    due = (DateTime.Now - prevWriteTime).TotalMilliseconds >= interval - margin;
                }
                if (due)
                {
                    using (StreamWriter writer = new StreamWriter(path, appendFlag, Encode))
                    {
                        writer.Write(value);
                        // Set only after a successful write, so a failed write is retried on the
                        // next call.
                        prevWriteTime = DateTime.Now;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void InsertFileText(string filename, int no, string text)
        {
            string path = LogFilePath + "/" + filename + Ext;
            // Inserts text as line number no (zero-based) and rewrites the file with every line.
            List<string> lines = File.ReadLines(path).ToList();
            // An index equal to the line count appends the text as the last line, and a larger
            // index makes List.Insert throw.
            lines.Insert(no, text);
            File.WriteAllLines(path, lines);
        }

        public bool isFileExsist(string filename)
        {
            string path = LogFilePath + "/" + filename + Ext;
            return File.Exists(path);
        }

        /// <summary>
        /// Returns the number of lines in the file, or -1 when the file does not exist.
        /// </summary>
        public int GetFleRows(string filename)
        {
            string path = LogFilePath + "/" + filename + Ext;
            if (File.Exists(path))
            {
                return File.ReadAllLines(path).Length;
            }
            return -1;
        }
    }
}
