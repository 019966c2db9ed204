using System.Collections.Generic;
using RCPDataExporter.DTO;

namespace RCPDataExporter.Export
{
    /// <summary>
    /// The interface defines method the implementing classes will provide export functionality
    /// to implementing Template method
    /// </summary>
    public interface IExportStrategy
    {
        /// <summary>
        /// The method creates the output export string determined by
        /// export strategy.
        /// </summary>
        /// <param name="employee">Employee to process</param>
        /// <param name="items">The employees work history Items to process</param>
        /// <returns>The string, representing an employee with all the work history in the provided provided </returns>
        string Export(Employee employee, IList<Item> items);
    }
}
