namespace RCPDataExporter.DTO
{
    /// <summary>
    /// the employee
    /// </summary>
    public class Employee
    {
        /// <summary>
        /// the employee id
        /// </summary>
        private string employeeId;
        /// <summary>
        /// the last name
        /// </summary>
        private string lastName;
        /// <summary>
        /// the first name
        /// </summary>
        private string firstName;

        /// <summary>
        /// get or set the employee TA id
        /// </summary>
        public string EmployeeTaid
        {
            // Backed by the field named employeeId, although the property is exposed as
            // EmployeeTaid.
            get { return employeeId; }
            set { employeeId = value; }
        }

        /// <summary>
        /// get or set the employee last name
        /// </summary>
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// get or set employee first name
        /// </summary>
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
    }
}
