/*
 * Checks that a field list holds exactly one entry whose FieldName equals the given name, so a
 * missing or repeated name fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RACSControllersSDK
{
    class EKeyExistsValidator : IEKeyValidator
    {
        private List<EKeyField> mFields;
        private string mFieldName;

        public EKeyExistsValidator(List<EKeyField> fields, string fieldName)
        {
            mFields = fields;
            mFieldName = fieldName;
        }
        #region IEKeyValidator Members

        public bool Validate()
        {
            // Equals here is an ordinal, case-sensitive comparison, so names that differ only in
            // case do not match.
            var q = mFields.Where(field => field.FieldName.Equals(mFieldName)
                );

            if (q.Any() && q.Count() == 1)
                return true;
            else
                return false;
        }
        #endregion
    }
}
