/*
 * Builds a zip archive named employees.red from a list of employees: a semicolon-separated
 * employees.txt with one line per transponder, plus one JPEG per transponder for employees that
 * have a photo. Each file is first written to the OutputFilePath folder, added to the zip and
 * deleted once the archive is saved. Groups must be set before GenerateEmployeeData runs, because
 * every line looks up its group name there.
 */
using System.Collections.Generic;
using System.Linq;

using Ionic.Zip;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System.Drawing;
using System.IO;

namespace Dratara.TimeAndAttendance.ApplicationFunctionalities.Tools.GenerateEmployeesData
{
    public class EmployeesDataGenerator : IEmployeesDataGenerator
    {
        #region IEmployeesDataGenerator Members

        private string _outputFilePath;
        public string OutputFilePath { set { _outputFilePath = value; } get { return _outputFilePath; } }

        private List<TaGroup> _groups;
        public List<TaGroup> Groups { set { _groups = value; } get { return _groups; } }

        public void GenerateEmployeeData(List<TaEmployee> listEmpl)
        {
            //create zip file with employees.txt and datafiles directories - proposal for data structure
            ZipFile zf = new ZipFile();
            //generate employees.txt                        

            string employeeFileFullPath = string.Format("{0}\\{1}", OutputFilePath, "employees.txt");
            // Collects every file written to disk, so each one can be deleted after the archive
            // has been saved.
            List<string> tmpfilestodelete = new List<string>();
            
            // Opened in overwrite mode, so an existing employees.txt is replaced and only this
            // run's lines go into the archive.
            System.IO.StreamWriter sw = new StreamWriter(employeeFileFullPath, false);

            string employeeFileFolderPath = Path.GetDirectoryName(employeeFileFullPath);

            // The archive goes beside employees.txt: with OutputFilePath C:\out this gives
            // C:\out\employees.txt and C:\out\employees.red.
            string employeeArchiveFullPath = string.Format("{0}\\{1}", employeeFileFolderPath, "employees.red");

            foreach (TaEmployee empl in listEmpl)
            {                
                // Employees with no transponders get no line and no photo in the output.
                if (empl.Transponders != null)
                    foreach (RACSControllersSDK.RACSUser rcpuser in empl.Transponders)                        
                    {
                        string cardcode = rcpuser.CardCode == null ? string.Empty : rcpuser.CardCode;
                        string empidformatted = empl.EmployeeTaid == null ? string.Empty : empl.EmployeeTaid;
                        string emplname = empl.FirstName == null ? string.Empty : empl.FirstName;
                        string emplsurname = empl.LastName == null ? string.Empty : empl.LastName;
                        string emplgroupname = GetGroupName(empl.Groupid);
                        string emplCalendarName = empl.Calendar == null ? string.Empty : empl.Calendar.CalendarName;

                        // Null fields become empty columns, so every line has six fields, e.g.
                        // 0042;17;First;Last;Office;Standard.
                        sw.WriteLine("{0};{1};{2};{3};{4};{5}",                       
                                cardcode,
                                empidformatted,
                                emplname,
                                emplsurname,
                                emplgroupname,
                                emplCalendarName);


                        //add photo as separate file
                        if (empl.Photo != null)
                        {
                            Image img = Image.FromStream(new MemoryStream(empl.Photo));
                            try
                            {
                                // The photo is named after the card code, so it matches the first
                                // column of employees.txt. An employee with two transponders gets
                                // one copy of the photo per card.
                                string photoFileNameForZipping = Path.Combine(employeeFileFolderPath, rcpuser.CardCode + ".jpg");
                                img.Save(photoFileNameForZipping, System.Drawing.Imaging.ImageFormat.Jpeg);
                                // UpdateFile adds the entry or replaces one with the same name, so
                                // a repeated card code keeps only the last photo.
                                zf.UpdateFile(photoFileNameForZipping, "");
                                tmpfilestodelete.Add(photoFileNameForZipping);
                            }
                            finally
                            {
                                if (img != null)
                                    img.Dispose();
                            }
                        }
                    }
            }

            // The writer is closed before the file is added, so all lines are on disk when the zip
            // reads the file.
            sw.Close();            

            zf.AddFile(employeeFileFullPath, "");
            tmpfilestodelete.Add(employeeFileFullPath);
                        

            zf.Save(employeeArchiveFullPath);

            //delete tmp files
            foreach (var tmpfile in tmpfilestodelete)
            {
                // Deletion has to come after Save, because DotNetZip reads the contents of added
                // files only when it saves.
                File.Delete(tmpfile);
            }
            tmpfilestodelete.Clear();
        }

        /// <summary>
        /// Returns the name of the group with the given id, or an empty string if Groups has no
        /// such group. Groups must not be null.
        /// </summary>
        string GetGroupName(int grpid)
        {
            //localized group name
            TaGroup grp = Groups.FirstOrDefault(g => g.Id == grpid);
            if (grp != null)
                return grp.Name;
            else 
                return string.Empty;
        }

        #endregion
    }
}
