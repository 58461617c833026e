/*
 * Reads a value by a dotted property path such as "A.B.C", looking up one public property per
 * segment on the current object's runtime type. It returns null as soon as an object along the way
 * is null or a segment names no property.
 */
using System.Reflection;

namespace CommonLibrary.Utils
{
    public class ReflectionUtils
    {
        public static object GetPropValue(object obj, string name)
        {
            foreach (string part in name.Split('.'))
            {
                if (obj == null)
                {
                    return null;
                }

                PropertyInfo info = obj.GetType().GetProperty(part);
                if (info == null)
                {
                    return null;
                }

                obj = info.GetValue(obj, null);
            }

            return obj;
        }

        public static T GetPropValue<T>(object obj, string name)
        {
            object retval = GetPropValue(obj, name);
            if (retval == null)
            {
                return default(T);
            }

            // A null result becomes default(T); a non-null value of another type makes this cast
            // throw InvalidCastException.
            return (T)retval;
        }


    }
}
