/*
 * Turns an XML attendance report into one text file through a pluggable export strategy. Export
 * streams the input and, for each employeeAttendanceReport element, reads the employee's
 * attributes. It then gathers the item elements inside that element only and hands the employee
 * and items to the strategy, appending the text it returns. The buffer is written to the output
 * path once, after the last employee. The constructors chain, so only the strategy is required,
 * but Export needs both the input reader and the output path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using RCPDataExporter.DTO;
using RCPDataExporter.Helpers;

namespace RCPDataExporter.Export
{
    public class ExportContext
    {
        public TextReader InputStreamXml
        {
            get { return inputStreamXml; }
        }

        public string OutputFilePath
        {
            get { return outputFilePath; }
        }

        public ExportContext(IExportStrategy exportStrategy)
        {
            itsExportStrategy = exportStrategy;
        }

        public ExportContext(IExportStrategy exportStrategy, TextReader inputStreamXml) : this(exportStrategy)
        {
            this.inputStreamXml = inputStreamXml;
        }

        /// <summary>
        /// Each constructor delegates to the shorter one, so fields not passed stay null.
        /// </summary>
        public ExportContext(IExportStrategy exportStrategy, TextReader inputStreamXml, string outputFilePath) : this(exportStrategy, inputStreamXml)
        {
            this.outputFilePath = outputFilePath;
        }

        public void Export()
        {
            var employeeResult = new StringBuilder();
            var settings = new XmlReaderSettings { IgnoreWhitespace = true };
            using (XmlReader reader = XmlReader.Create(inputStreamXml, settings))
            {
                // Skips the XML declaration and other leading non-content nodes before the search
                // starts.
                reader.MoveToContent();
                // ReadToFollowing searches forward from the current position anywhere in the
                // document and returns false at the end, which ends the loop.
                while (reader.ReadToFollowing("employeeAttendanceReport"))
                {
                    // Attributes must be read while the reader is still on the start tag, before
                    // the subtree reader moves it.
                    var employee = CreateEmployee(reader);
                    // The subtree reader limits the item search to this employee, so items of the
                    // next employee are not taken into this one's text.
                    employeeResult.Append(CreateTextFormatedItemsForEmployee(employee, reader.ReadSubtree()));
                }
                // The file is written even when no employee element was found, in which case the
                // text is empty.
                TextFileHelper.WriteToFile(outputFilePath, employeeResult.ToString());
            }
        }

        #region Getting objects from xml

        private Employee CreateEmployee(XmlReader reader)
        {
            var employee = new Employee
                                {
                                    EmployeeTaid = reader.GetAttribute("employeeTAID"),
                                    LastName = reader.GetAttribute("employeeLastName"),
                                    FirstName = reader.GetAttribute("employeeFirstName")
                                };
            return employee;
        }

        // Peches the info from the xml file create all the needed properties and insert vith the ItsExportStrategy
        private string CreateTextFormatedItemsForEmployee(Employee employee, XmlReader reader)
        {
            // Items that CreateItem rejects as null are left out, so the strategy may receive an
            // empty list.
            IList<Item> items = new List<Item>();
            while (reader.ReadToFollowing("item"))
            {
                // Each item gets its own subtree reader, so the field loop below cannot run past
                // the item's end tag.
                Item item = CreateItem(reader.ReadSubtree());
                if (item != null)
                    items.Add(item);
            }
            return itsExportStrategy.Export(employee, items);
        }

        // Peches the info from the xml file create all the needed properties and returns a item
        private Item CreateItem(XmlReader reader)
        {
            // Stays null when the subtree holds no item element.
            Item item = null;
            reader.ReadToDescendant("item");
            // When the search fails the reader has run to the end of the subtree, where NodeType
            // is None.
            if (reader.NodeType != XmlNodeType.None)
            {
                item = new Item();
                // Every element in the item is visited. Unknown names are ignored, and a repeated
                // name overwrites the earlier value.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "dateTime":
                                // Each case steps once onto the text child unless the element is
                                // self-closing, so an empty element gives an empty string rather
                                // than its content.
                                if (!reader.IsEmptyElement) reader.Read();
                                string dateTime = reader.Value;
                                item.DateTime = ParseHelper.TryGetDateTime(dateTime);
                                break;
                            case "dayDefinitionCode":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.DayDefinitionCode = reader.Value;
                                break;
                            case "attendanceTypeCode":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.AttendanceTypeCode = reader.Value;
                                break;
                            case "totalTime":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.TotalTime = reader.Value;
                                break;
                            case "timeAccountedFor":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.TimeAccountedFor = reader.Value;
                                break;
                            case "sunAndHolidays":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.SunAndHolidays = reader.Value;
                                break;
                            case "nightHours":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.NightHours = reader.Value;
                                break;
                            case "edited":
                                if (!reader.IsEmptyElement) reader.Read();
                                string edited = reader.Value;
                                item.Edited = ParseHelper.TryGetBoolean(edited);
                                break;
                            case "flags":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.Flags = reader.Value;
                                break;
                            case "halfOvertimes":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.Half_Overtimes = reader.Value;
                                break;
                            case "fullOvertimes":
                                if (!reader.IsEmptyElement) reader.Read();
                                item.Full_Overtimes = reader.Value;
                                break;
                        }
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// The strategy turns one employee plus its items into the text appended to the output.
        /// </summary>
        private readonly IExportStrategy itsExportStrategy;
        /// <summary>
        /// Null when the one-argument constructor was used. Export then has no input to read.
        /// </summary>
        private readonly TextReader inputStreamXml;
        private readonly string outputFilePath;
        #endregion
    }
}
