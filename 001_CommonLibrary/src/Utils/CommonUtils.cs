using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using NLog;

namespace CommonLibrary.Utils
{
    public class CommonUtils
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 문자열로 된 enum 을 파싱.
        /// </summary>
        /// <typeparam name="T">enum class</typeparam>
        /// <param name="value">enum class value</param>
        /// <returns>enum class</returns>
        public static T ParseEnum<T>(string value)
        {
            // Matching ignores case, so "ko" and "KO" both parse. Null input throws
            // ArgumentNullException and an unknown name throws ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// 현재 프로그램이 실행되는 경로 반환
        /// </summary>
        /// <returns>현재 프로그램이 실행되는 경로</returns>
        public static string GetCurrentDirectory()
        {
            // This is the folder of the assembly holding this class, which can differ from the
            // process working directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// 현재 프로그램이 실행되는 경로에 파일명 결합하여 경로 반환
        /// </summary>
        /// <param name="fileName">파일 명</param>
        /// <returns>파일 경로</returns>
        public static string GetCurrentFilePath(string fileName)
        {
            return Path.Combine(GetCurrentDirectory(), fileName);
        }

        /// <summary>
        /// List<string> 값 double 로 변경시 폭발 / false or true
        /// </summary>
        /// <param name="dataList">리스트 형태의 string 값</param>
        /// <returns>리스트에 있는 데이터 특정 타입으로 변경 가능 유무</returns>
        public static bool IsConvertToDouble(IList<string> dataList)
        {
            var isConvertable = false;

            try
            {
                // An empty list passes the check and yields true. A null list throws, which the
                // catch below logs and turns into false.
                if (dataList.Any(strNum => double.TryParse(strNum, out _) == false))
                {
                    return isConvertable;
                }
                isConvertable = true;
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return isConvertable;
        }


        /// <summary>
        /// List<object> 값 double 로 변경시 폭발 / false or true
        /// </summary>
        /// <param name="dataList">리스트 형태의 object 값</param>
        /// <returns>리스트에 있는 데이터 특정 타입으로 변경 가능 유무</returns>
        public static bool IsConvertToDouble(IList<object> dataList)
        {
            var isConvertable = false;

            try
            {
                // A null element throws on ToString, which the catch logs and turns into false.
                // Parsing uses the current culture, so "1,5" may be rejected.
                if (dataList.Any(objNum => double.TryParse(objNum.ToString(), out _) == false))
                {
                    return isConvertable;
                }
                isConvertable = true;
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return isConvertable;
        }
    }
}
