/*
 * Gives callers a scoped writer or reader on one fixed file path; the stream is disposed as soon
 * as the callback returns, so callbacks must finish all I/O inside.
 */
using System;
using System.IO;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class DataLogger
    {
        private string filePath;

        public DataLogger(string filePath)
        {
            this.filePath = filePath;
        }

        public void WriteLog(Action<StreamWriter> callback)
        {
            // CreateText overwrites any existing file.
            using (StreamWriter sw = File.CreateText(filePath))
            {
                callback(sw);
            }
        }

        public void ReadLog(Action<StreamReader> callback)
        {
            using (StreamReader sr = File.OpenText(filePath))
            {
                callback(sr);
            }
        }
    }
}
