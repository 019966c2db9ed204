using System;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Summary description for GlobalizedPropertyAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        /// <summary>
        /// The name of the category to use as a resource name. 
        /// </summary>
        private string resourceName = "";

        /// <summary>
        /// The description to use as a resource name. 
        /// </summary>
        private string resourceDescription = "";

        /// <summary>
        /// The category to use as a resource name. 
        /// </summary>
        private string resourceTable = "";

        /// <summary>
        /// Returns name that serves as a resource key
        /// </summary>
        /// <param name="name"></param>
        public GlobalizedPropertyAttribute(string name)
        {
            // Only the name is set here; Description and Table stay empty until they are set as
            // named arguments.
            this.resourceName = name;
        }

        /// <summary>
        /// Set/get the name of the category to use as a resource. 
        /// </summary>
        public string Name
        {
            get
            {
                return this.resourceName;
            }
            set
            {
                this.resourceName = value;
            }
        }

        /// <summary>
        /// Set/get the description to use as a resource. 
        /// </summary>
        public string Description
        {
            get
            {
                return this.resourceDescription;
            }
            set
            {
                this.resourceDescription = value;
            }
        }

        /// <summary>
        /// Set/get the category to use as a resource. 
        /// </summary>
        public string Table
        {
            get
            {
                return this.resourceTable;
            }
            set
            {
                this.resourceTable = value;
            }
        }

    }
}
