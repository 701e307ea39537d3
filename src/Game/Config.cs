/*
 * Holds build-wide settings as public constants and mutable statics that the rest of the program
 * reads; the constants are fixed at compile time, the statics can change at run time.
 */
using UnityEngine;

namespace Game
{
    public class Config
    {
        public const int invalidPos = 0x6fffffff;
        public const float unitLength = 1.1120179f;

        public static bool useCompress = false;
        public static string externalDirectory = "dabolo";
        public static string appVersion = "0.1.22";
        public static string resourceVersion = "106";	//resource version
        public static string resServer = "http://203.0.113.10:8181/version/";
        public static string channel = "test";		// 渠道
        public static string area = "zh-cn";
    }
}
