/*
 * Holds the native module name and the fixed counts that size every inline array in the marshalled
 * structs.
 */
namespace DLLFSA.Wrapper
{
	public static class Constants
	{
        internal const string MODULEFILENAME = "DLLFSA64.dll";

        public const uint MAX_TIME_BOUNDARIES = 12;
        public const uint MAX_FILESIZE_BOUNDARIES = 9;
        public const uint MAX_TYPE_GROUPS = 5;
        /// <summary>
        /// Times MAX_FILE_EXTENSION gives each group's flat char buffer: 150 × 16 = 2400 chars.
        /// </summary>
        public const uint MAX_FILE_TYPES_PRO_GROUP = 150;
        public const uint MAX_FILE_EXTENSION = 16;
        public const uint MAX_SERIAL_NUMBER = 16;
	}
}
