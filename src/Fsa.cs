/*
 * Declares static P/Invoke entry points into the native analysis module, each using stdcall and
 * UTF-16 strings and returning a UInt32 status. StartAnalysis takes a root path and a config
 * struct; GetAnalysisData fills a results struct and the config by ref. StopAnalysis takes no
 * arguments, while CheckLicense and GetDriveInfo fill their own structs.
 */
using System;
using System.Runtime.InteropServices;

namespace DLLFSA.Wrapper
{
    public sealed class Fsa
    {
        [DllImport(Constants.MODULEFILENAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern UInt32 StartAnalysis(string path, ref FSAConfigStruct cfgStruct);

        [DllImport(Constants.MODULEFILENAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern UInt32 StopAnalysis();

        /// <summary>
        /// Both structs go by ref, so their inline arrays must already be sized before the call.
        /// </summary>
        [DllImport(Constants.MODULEFILENAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern UInt32 GetAnalysisData(ref FSATimeBoundariesStruct timeBoundaries, ref FSAConfigStruct cfgStruct);

        [DllImport(Constants.MODULEFILENAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern UInt32 CheckLicense(string pConfigKey, ref FsaLicense pLicense);

        [DllImport(Constants.MODULEFILENAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern UInt32 GetDriveInfo(string path, ref FsaDriveStruct drvInfo);
    }
}
