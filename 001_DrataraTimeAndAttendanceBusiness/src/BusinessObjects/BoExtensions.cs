/*
 * Extension helpers for business objects: a set check that tells whether two collections split a
 * third with no shared elements, and converters that render DateTime, TimeSpan and IDumpableToCode
 * objects as C# source text. The object converter reads each property through TypeDescriptor and
 * picks a rendering from the runtime type of the property's value. A nested IDumpableToCode value
 * is rendered by calling its own DumpToCode, and for TaAttendancePeriodItem that call comes back
 * into this converter, so object graphs are written recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NUnit.Framework.Constraints;


namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public static class BoExtensions
    {
        /// <summary>
        /// Determines whether specified enumerations are complementary collections (union of the first two are equal to third and
        /// elements of those groups are not reoccuring in any other group 
        /// </summary>
        ///<typeparam name= "T">Type of elements</typeparam>
        /// <param name="l1">The first collection of T type</param>
        /// <param name="l2">The second collection of T type</param>
        /// <param name="sum">Union of the first two collections</param>
        /// <returns></returns>
        public static bool HasComplementaryElements<T>(this IEnumerable<T> l1, IEnumerable<T> l2, IEnumerable<T> sum)
        {
            // Any null collection gives false rather than an exception.
            if((l1 == null) || (l2 == null) || (sum == null)) return false;
            // The counts must add up first: l1 = {1, 2}, l2 = {3}, sum = {1, 2, 3} passes because
            // 2 + 1 = 3, while a sum of four elements fails here before any element is compared.
            // Each Count() may enumerate its source.
            if (l1.Count() + l2.Count() != sum.Count()) return false;
            

            // The element type is read from the interfaces of l1's runtime type, not from T, so
            // the last IEnumerable<X> found there decides which branch below runs.
            Type type = null;
            Type[] listTypes = l1.GetType().GetInterfaces();
            foreach (Type listType in listTypes)
                if (listType.IsGenericType &&
                    listType.GetGenericTypeDefinition().Equals(typeof (IEnumerable<>)))
                    type = listType.GetGenericArguments()[0];
            // The type is matched by name only. TaEvent elements are matched by EventID instead of
            // by equality, so two distinct objects with the same EventID count as one element. Any
            // collection of TaEvent (list, array, set) is taken.
            if (type.Name == "TaEvent")
            {
                // l2 and sum are cast as well, so at run time they must also be sequences of
                // TaEvent for this branch to succeed.
                var L1 = (IEnumerable<TaEvent>)(object)l1;
                var L2 = (IEnumerable<TaEvent>)(object)l2;
                var S = (IEnumerable<TaEvent>)(object)sum;
                // Each L1 event must have its EventID in S and not in L2. With L1 = {event 7}, L2
                // = {event 9} and S = {event 9, event 7}, both checks pass. Each lookup scans a
                // whole sequence, so the cost grows with the product of the sizes.
                foreach (var element in L1)
                {
                    if(S.FirstOrDefault(e => e.EventID == element.EventID) == null) return false;
                    if(L2.FirstOrDefault(e => e.EventID == element.EventID) != null) return false;
 
                }

                // This is the same test from the L2 side. A shared EventID would already have
                // failed in the first loop, so this pass mainly confirms that every L2 event
                // appears in S.
                foreach (var element in L2)
                {
                    if (S.FirstOrDefault(e => e.EventID == element.EventID) == null) return false;
                    if (L1.FirstOrDefault(e => e.EventID == element.EventID) != null) return false;

                }
            } else
            {
                // Other element types use Contains, which means default equality. With l1 = {1,
                // 2}, l2 = {2} and sum = {1, 2, 5}, the counts match (3 = 3), but 2 is also in l2,
                // so the result is false.
                foreach (T element in l1)
                {
                    T element1 = element;
                    if (!sum.Contains(element1)) return false;
                    if (l2.Contains(element1)) return false;
                }

                foreach (T element in l2)
                {
                    T element1 = element;
                    if (!sum.Contains(element1)) return false;
                    if (l1.Contains(element1)) return false;
                }
                
            }
            // This is reached only when the counts match and every element of both inputs was
            // found in sum and not in the other input.
            return true;
        }
        
        /// <summary>
        /// Renders a date as a constructor call down to whole seconds. Sub-second ticks are not
        /// written, so the text rebuilds the value exactly only when it has none.
        /// </summary>
        public static string ToCSharpCode(this DateTime taObject)
        {
            string result = "";

            // The two bounds come back as their field names. MaxValue carries a fraction of a
            // second that the constructor form would drop, so text built that way would no longer
            // equal MaxValue.
            if (taObject == DateTime.MinValue)
                return "DateTime.MinValue";
            if (taObject == DateTime.MaxValue)
                return "DateTime.MaxValue";

            result = string.Format("new DateTime({0},{1},{2},{3},{4},{5})",
            taObject.Year,
            taObject.Month,
            taObject.Day,
            taObject.Hour,
            taObject.Minute,
            taObject.Second);

            return result;
        }

        public static string ToCSharpCode(this TimeSpan taObject)
        {
            string result = "";

            // Only the Hours, Minutes and Seconds components are written, so days and fractions
            // are lost: a span of one day and two hours yields new TimeSpan(2,0,0).
            result = string.Format("new TimeSpan({0},{1},{2})",
            taObject.Hours,
            taObject.Minutes,
            taObject.Seconds);

            return result;
        }

        /// <summary>
        /// Builds an object-initializer body that opens with a brace and holds one Name=value entry
        /// for each property the branches below recognise. A value that matches none of them adds
        /// nothing.
        /// </summary>
        public static string ToCSharpCode( this IDumpableToCode taObject)
        {
            string result = "{";

            // TypeDescriptor lists the properties of the runtime type, so an object of a derived
            // type also dumps its own extra properties.
            PropertyDescriptorCollection taObjectProperties = TypeDescriptor.GetProperties(taObject.GetType());
            object[] propertyValues = new object[taObjectProperties.Count];

            for (int i = 0; i < propertyValues.Length; i++)
            {
                propertyValues[i] = taObjectProperties[i].GetValue(taObject);

                // Nested dumpable objects are tested first, so one that is also a list is written
                // through its own DumpToCode. The property's declared type, with its namespace,
                // follows new.
                if (propertyValues[i] is IDumpableToCode)
                    result = string.Format("{0}{1}= new {2} {3},{4}",
                        result,
                            taObjectProperties[i].Name,
                            taObjectProperties[i].PropertyType,
                            ((IDumpableToCode)(propertyValues[i])).DumpToCode(),
                            Environment.NewLine);
                else
                {
                     // A non-null value that implements IList<> becomes a new List<X>() entry
                     // followed by one Add call per item, where X is the list's element type.
                     if((propertyValues[i] != null) && (propertyValues[i]
                        .GetType().GetInterfaces()
                        .Any(x =>
                             x.IsGenericType &&
                             x.GetGenericTypeDefinition() == typeof(IList<>))))
                     {
                         result = string.Format("{0}{1}= new List<{2}>(), {3}",
                         result,
                         taObjectProperties[i].Name,
                         propertyValues[i].GetType().GetInterfaces()
                             .First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IList<>))
                             .GetGenericArguments()[0],
                         Environment.NewLine);
                         string comments = "/* ";
                         // Items are written in index order. The loop stops at the first item
                         // whose type no branch handles, and the items after it are not written.
                         for (int j = 0;
                              (j< ((IList)propertyValues[i]).Count);
                              j++)
                         {
                             var list = ((IList)propertyValues[i]);
                             if (list != null)
                             {
                                 object o = list[j];
                                 if (o is IDumpableToCode)
                                     result = string.Format("{0}{1}.Add(new {2} {3}),{4}",
                                     result,
                                     taObjectProperties[i].Name,
                                     o.GetType(),
                                     ((IDumpableToCode)(o)).DumpToCode(),
                                     Environment.NewLine);
                                 else
                                 {
                                     if (o is string)
                                     {
                                         string strPref = '"'.ToString();
                                         string strPost = '"'.ToString();
                                         // String items are wrapped in double quotes as they are.
                                         // Unlike the other item kinds, no line break follows
                                         // them.
                                         result = string.Format("{0}{1}.Add({2}{3}{4}),",
                                                                result,
                                                                taObjectProperties[i].Name,
                                                                strPref,
                                                                o,
                                                                strPost);
                                     }
                                     else if (Numerics.IsNumericType(o))
                                     {
                                         result = string.Format("{0}{1}.Add({2}),{3}",
                                                                result,
                                                                taObjectProperties[i].Name,
                                                                o,
                                                                Environment.NewLine);
                                     }
                                     else if (o is DateTime)
                                         result = string.Format("{0}{1}.Add(new DateTime({2},{3},{4},{5},{6},{7})),{8}",
                                             result,
                                             taObjectProperties[i].Name,
                                             ((DateTime)o).Year,
                                             ((DateTime)o).Month,
                                             ((DateTime)o).Day,
                                             ((DateTime)o).Hour,
                                             ((DateTime)o).Minute,
                                             ((DateTime)o).Second,
                                             Environment.NewLine);
                                     else if (o is TimeSpan)
                                         result = string.Format("{0}{1}.Add(new TimeSpan({2},{3},{4})),{5}",
                                             result,
                                             taObjectProperties[i].Name,
                                             ((TimeSpan)o).Hours,
                                             ((TimeSpan)o).Minutes,
                                             ((TimeSpan)o).Seconds,
                                             Environment.NewLine);
                                     else
                                         break;
                                 }
                             }
                         }
                         // The comment marker holds nothing between its opening and its closing.
                         // The list entry ends with a comma, that marker and a line break.
                         comments += "*/;";
                         result = string.Format("{0},{1},{2}",result,comments, Environment.NewLine);
                     }
                     else
                         if(propertyValues[i] is string) 
                     {
                         string strPref = '"'.ToString();
                         string strPost = '"'.ToString();

                         // Scalar values are checked in the same order as list items: string, then
                         // number, then DateTime and TimeSpan, each written to whole seconds as in
                         // the converters above.
                         result = string.Format("{0}{1}={2}{3}{4},{5}",
                             result,
                             taObjectProperties[i].Name,
                             strPref,
                             propertyValues[i],
                             strPost,
                             Environment.NewLine);
                     }
                    else if (Numerics.IsNumericType(propertyValues[i]))
                     {
                         result = string.Format("{0}{1}={2},{3}",
                             result,
                             taObjectProperties[i].Name, 
                             propertyValues[i], 
                             Environment.NewLine);}
                     else if (propertyValues[i] is DateTime)
                         result = string.Format("{0}{1}= new DateTime({2},{3},{4},{5},{6},{7}),{8}",
                             result,
                             taObjectProperties[i].Name,
                             ((DateTime)propertyValues[i]).Year,
                             ((DateTime)propertyValues[i]).Month,
                             ((DateTime)propertyValues[i]).Day,
                             ((DateTime)propertyValues[i]).Hour,
                             ((DateTime)propertyValues[i]).Minute,
                             ((DateTime)propertyValues[i]).Second,
                             Environment.NewLine);
                     else if (propertyValues[i] is TimeSpan)
                         result = string.Format("{0}{1}= new TimeSpan({2},{3},{4}),{5}",
                             result,
                             taObjectProperties[i].Name,
                             ((TimeSpan)propertyValues[i]).Hours,
                             ((TimeSpan)propertyValues[i]).Minutes,
                             ((TimeSpan)propertyValues[i]).Seconds,
                             Environment.NewLine);
                }
            }

            // The closing brace ends the initializer. Entries keep their trailing commas, which C#
            // initializers accept.
            return result+'}';
        }
    }
}
