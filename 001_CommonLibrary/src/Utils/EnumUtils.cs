using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLibrary.Utils
{
    public class EnumUtils
    {
        /// <summary>
        /// Enum 을 string List 형태로 변경
        /// </summary>
        /// <typeparam name="T">변경할 Enum強型</typeparam>
        /// <returns>List<string> 형태의 Enum 타입</returns>
        public static List<string> GetEnumToStringList<T>() where T : struct
        {
            // Names come out in the order the enum's values sort, not in the order the members are
            // declared.
            return Enum.GetNames(typeof(T)).ToList();
        }

        /// <summary>
        /// 문자열로 된 enum 을 파싱.
        /// </summary>
        /// <typeparam name="T">enum class</typeparam>
        /// <param name="value">enum class value</param>
        /// <returns>enum class</returns>
        public static T ParseEnum<T>(string value)
        {
            // Matching ignores case. An unknown name throws instead of returning a default.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static IEnumerable<T> EnumToItemDataSource<T>()
        {
            // Values that share a number appear once for each member name.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
