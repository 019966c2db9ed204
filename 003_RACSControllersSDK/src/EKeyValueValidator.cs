/*
 * Checks that a named field exists in a list of key fields and that its value equals an expected
 * value, running the existence validator as a first step before comparing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RACSControllersSDK
{
    class EKeyValueValidator : IEKeyValidator
    {
        private List<EKeyField> mFields;
        private string mFieldName;
        private string mValueExpected;

        public EKeyValueValidator(List<EKeyField> fields, string fieldName, string valueExpected)
        {
            mFields = fields;
            mFieldName = fieldName;
            mValueExpected = valueExpected;
        }

        public bool Validate()
        {
            IEKeyValidator v = new EKeyExistsValidator(mFields, mFieldName);
            if (!v.Validate())
                return false;

            IEnumerable<EKeyField> ff = mFields.Where
                (field => field.FieldName.Equals(mFieldName));
            // Only the first field with the matching name is compared, so later fields with the
            // same name never affect the result.
            if (ff.FirstOrDefault().FieldValue.Equals(mValueExpected))
                return true;
            
            return false;
        }
    }
}
