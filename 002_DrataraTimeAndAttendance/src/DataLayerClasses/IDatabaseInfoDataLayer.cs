using System;
using System.Data.OleDb;
using System.IO;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// Interface used  for operations with Database Guid
    /// </summary>
    public interface IDataBaseInfoDataLayer
    {
        /// <summary>
        /// Reads and writes the database identifier stored as a key.
        /// </summary>
        string GetDBGuid();
        bool SetDBGuid(string guid);

        /// <summary>
        /// Function Name: CheckPictureDatabasePathExists
        /// This function checks if a key PD that stores the picture Database Path
        /// already exists in the database
        /// </summary>
        /// <returns>A boolean value,true if the key exists and  
        /// false else (key does not exists yet).</returns>
        bool CheckPictureDatabasePathExists();

        /// <summary>
        /// Creates the PD key; call it when CheckPictureDatabasePathExists returns false, before
        /// the path is set.
        /// </summary>
        void CreatePictureDatabaseKey();

        /// <summary>
        /// Function Name: GetPictureDataBasePath
        /// Function to retrieve the PD key which stores the picture database path
        /// </summary>
        /// <returns>The picture database path as a string.</returns>
        string GetPictureDataBasePath();

        /// <summary>
        /// Function Name: SetPictureDatabasePath
        /// This function stores the Picture Database Path in the PD key
        /// </summary>
        /// <param name="picturedbpath">The Picture DataBase Path string.</param>
        bool SetPictureDatabasePath(string picturedbpath);

        /// <summary>
        /// Function Name: GetSavePicturesOption
        /// This function retrieves the key SP which stores the info if the Program
        /// must save the pictures when it receives them from the Transponders or not
        /// </summary>
        /// <returns>A bool : if the SP key is set to True then the
        /// program must store the pictures received from the transponder (accord. to 
        /// the old MeTA1.0 Program)
        /// else (SP is false) then the program should not Store any pictures 
        /// (that's what says customers )for the 1500 app.
        /// </returns>
        bool GetSavePicturesOption();
        /// <summary>
        /// Stores the SP key read by GetSavePicturesOption.
        /// </summary>
        bool SetSavePicturesOption(bool saveOpt);


        /// <summary>
        /// Generic key store: check that a key exists, create it, then set or read its value.
        /// </summary>
        bool CheckKeyExists(string key);

        void CreateKey(string key);

        /// <summary>
        /// The key is expected to exist already; use CreateKey first.
        /// </summary>
        void SetKeyValuePair(string akey, string avalue);

        string GetKey(string akey);

    }
}
