using System;
using System.IO;
using System.Drawing.Imaging;

using Stream = System.IO.Stream;
using FileStream = System.IO.FileStream;
using FileMode = System.IO.FileMode;
using MemoryStream = System.IO.MemoryStream;
using BinaryWriter = System.IO.BinaryWriter;
using System.Windows.Forms;
using System.Windows;

using ImageFormat = System.Drawing.Imaging.ImageFormat;
using StreamReader = System.IO.StreamReader;
using StreamWriter = System.IO.StreamWriter;

namespace RACSControllersSDK
{
    /// <summary>
    /// СЛУЖИТ ДЛЯ ХРАНЕНИЯ СЛУЖЕБНОЙ ИНФОРМАЦИИ ДЛЯ ПАРАМЕТРИЗАЦИИ ЭЛЕМЕНТОВ УПРАВЛЕНИЯ СЦЕНАРИИМИ
    /// </summary>
    public class PictureDescriptor
    {
        public enum PictureMode
        {
            Binary,
            Base64
        }
        public PictureMode Mode;

        /// <summary>
        /// Holds just the file path; every read of the picture properties reopens this file, with
        /// no caching.
        /// </summary>
        string _archivefilename; // имя файла, в котором хранится картинка - для минимизации объема файла-описания пао

        public PictureDescriptor(string archfname, string base64pict)
        {
            _archivefilename = archfname;
            Mode = PictureMode.Base64;

            // An empty string skips writing but keeps the file name, unlike the binary
            // constructor.
            if (base64pict!=string.Empty)
               SavePictureToFile(base64pict); 
        }
        public PictureDescriptor(string archfname, byte[] picture)
        {
            _archivefilename = archfname;
            Mode = PictureMode.Binary;
            if (picture != null && picture.Length > 0)
            {
                SavePictureToFile(picture);
            }
            else
            {
              // An empty name marks "no picture" for callers of PictureFile.
              _archivefilename =  string.Empty;
            }
        }
        /// <summary>
        /// сохраняет картинку в виде текстового файла base64-формата
        /// </summary>
        /// <param name="base64pict"></param>
        private void SavePictureToFile(string base64pict)
        {
            // Overwrites any existing file at this path.
            using (StreamWriter wr = new StreamWriter(_archivefilename))
            {
                wr.Write(base64pict);
                // The trailing newline is dropped on load, which reads only the first line.
                wr.WriteLine();
            }
        }
        private void SavePictureToFile(byte[] pict)
        {
            // BinaryWriter.Write(byte[]) adds no length prefix, so ReadAllBytes returns exactly
            // these bytes.
            using (FileStream outf = new FileStream(_archivefilename, FileMode.Create))
            {
                using (BinaryWriter wr = new BinaryWriter(outf))
                {
                    wr.Write(pict);
                }
            }
        }
       
        public byte[] Picture { get { return LoadPictureFromBinaryFile(); } }
        /// <summary>
        ///  содержит картинку контрола, закодированную в BASE64
        /// </summary>

        public string PictureBase64 { get { return LoadPictureFromStringFile(); } }
        /// <summary>
        /// имя файла с картинкой
        /// </summary>
        public string PictureFile { get { return _archivefilename; } }
        /// <summary>
        /// ПОЛУЧАЕТ ТЕКУЩУЮ КАРТИНКУ ИЗ ФАЙЛА (АРХИВ)
        /// </summary>
        /// <returns></returns>
        private string LoadPictureFromStringFile()
        {
            // Binary mode yields null; Mode is public, so the current value decides which file
            // format is read.
            if (Mode == PictureMode.Base64)
            {
                using (StreamReader sr = new StreamReader(_archivefilename))
                {
                    return  sr.ReadLine();

                }
            }
            else
                return null;
        }
        public byte[] LoadPictureFromBinaryFile()
        {
            if (Mode == PictureMode.Binary)
            {
                 // With no stored picture the name is empty and there is no picture to read.
                 if (string.IsNullOrEmpty(_archivefilename))
                     return null;
                 return System.IO.File.ReadAllBytes(_archivefilename);
            }
            else
            {
                // Each PictureBase64 read reopens the file; "NO_PICTURE" counts as no picture.
                if (PictureBase64!=null && PictureBase64!="NO_PICTURE")
                {
                 return Convert.FromBase64String(PictureBase64);
                }
                else
                    return null;
            }
        }
      
    }

}
