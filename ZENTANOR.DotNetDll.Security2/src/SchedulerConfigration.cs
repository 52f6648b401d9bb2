/*
 * Static settings for the scheduler: a thread-limit constant, the list and names of every Features
 * value, a set of fixed messages held as Base64 and decoded to UTF-8 text on each access, and the
 * directory of the loaded assembly. Nothing here keeps state; each property builds a new value
 * every time it is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZENTANOR.DotNetDll.Security2;
using System.Reflection;

namespace ZENTANOR.DotNetDll.Security2
{
    #region SchedulerConfigration
    /// <summary>
    /// 调度器配置参数。
    /// </summary>
    public sealed class SchedulerConfigration
    {
        /// <summary>
        /// 最大验证线程数
        /// </summary>
        public const int MaxThreadTest = 6;

        /// <summary>
        /// 所有加密点
        /// </summary>
        public static Features[] AllFeatures
        {
            // Rebuilt on every read, so callers get a new array they may change freely. The order
            // follows Enum.GetValues, which sorts by the underlying values.
            get
            {
                Array values = Enum.GetValues(typeof(Features));
                List<Features> features = new List<Features>();
                // Unboxing each enum value to int requires Features to have int as its underlying
                // type; any other type would throw InvalidCastException here.
                foreach (int value in values)
                {
                    features.Add((Features)value);
                }
                return features.ToArray();
            }
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static string GetName(Features feature)
        {
            // Enum.GetName returns null for a value that has no named member in Features.
            return Enum.GetName(typeof(Features), feature);
        }

        #region string value

        /// <summary>
        /// All properties in this region follow the same steps. Convert.FromBase64String turns the
        /// literal into bytes and Encoding.UTF8 turns them into a string, so a malformed literal
        /// throws FormatException on read, and each read allocates a new string.
        /// </summary>
        public static string TestStringValueResult
        {
            get
            {
                string str = @"5Li65LqG5L+d6Zqc5L2g55qE5Lqn5ZOB6LSo6YeP77yM6K+36LSt5Lmw5q2j54mI6L2v5Lu277yB5YyX5Lqs5o6i57Si6ICF6L2v5Lu25oqA5pyv5pyJ6ZmQ5YWs5Y+477yM5a6i5pyN54Ot57q/77yaNDAwLTgxOC0wODA477yM572R5Z2A77yaaHR0cDovL3d3dy50c3ouY29tLmNu44CC";
                byte[] str1 = Convert.FromBase64String(str);          
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string ErrorMessageReturn
        {
            get
            {
                string str = @"6K6/6Zeu5Yqg5a+G6ZSB5aSx6LSl77yM5ZG95Luk5bey5Y+W5raI44CC5aaC5pyJ6Zeu6aKY6K+36IGU57O75YyX5Lqs5o6i57Si6ICF6L2v5Lu25oqA5pyv5pyJ6ZmQ5YWs5Y+477yM5a6i5pyN54Ot57q/77yaNDAwLTgxOC0wODA477yM572R5Z2A77yaaHR0cDovL3d3dy50c3ouY29tLmNu44CC";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string ErrorMessageReturnExpiration
        {
            get
            {
                string str = @"6K6/6Zeu5Yqg5a+G6ZSB5aSx6LSl77yM5o6I5p2D56CB5bey57uP6L+H5pyf77yM5ZG95Luk5bey5Y+W5raI44CC5aaC5pyJ6Zeu6aKY6K+36IGU57O75YyX5Lqs5o6i57Si6ICF6L2v5Lu25oqA5pyv5pyJ6ZmQ5YWs5Y+477yM5a6i5pyN54Ot57q/77yaNDAwLTgxOC0wODA477yM572R5Z2A77yaaHR0cDovL3d3dy50c3ouY29tLmNu44CC";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string ExpirationErrorMessage
        {
            get
            {
                string str = @"5o6I5p2D56CB5bey57uP6L+H5pyf77yB";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string FailedGetAuthMessage
        {
            get
            {
                string str = @"6I635Y+W5o6I5p2D5aSx6LSl77yMezB977yM6K+35Zyo5o6I5p2D566h55CG5Lit5b+D5r+A5rS75o6I5p2D77yB";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string AuthenHasGiveBackErrorMessage
        {
            get
            {
                string str = @"5pys5py65o6I5p2D5L+h5oGv5bey57uP5b2S6L+Y77yM6K+35Zyo5o6I5p2D566h55CG5Lit5b+D6YeN5paw5r+A5rS777yB";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string ErrorMessageShow
        {
            get
            {
                // Uses the same literal as TestStringValueResult, so both properties return equal
                // text.
                string str = @"5Li65LqG5L+d6Zqc5L2g55qE5Lqn5ZOB6LSo6YeP77yM6K+36LSt5Lmw5q2j54mI6L2v5Lu277yB5YyX5Lqs5o6i57Si6ICF6L2v5Lu25oqA5pyv5pyJ6ZmQ5YWs5Y+477yM5a6i5pyN54Ot57q/77yaNDAwLTgxOC0wODA477yM572R5Z2A77yaaHR0cDovL3d3dy50c3ouY29tLmNu44CC";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }

        public static string ModuleDenyShow
        {
            get
            {
                string str = @"5qih5Z2XW3swfV3lsJrmnKrmjojmnYPorr/pl67vvIE=";
                byte[] str1 = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(str1);
            }
        }
        #endregion

        /// <summary>
        /// Dll运行目录
        /// </summary>
        public static string DllRunPath
        {
            get
            {
                Type type = typeof(SchedulerConfigration);
                // Location is the file the assembly was loaded from; only its directory part is
                // returned, without a trailing separator.
                string filename = type.Assembly.Location;
                string path = System.IO.Path.GetDirectoryName(filename);

                return path;
            }
        }
    }
    #endregion
}
