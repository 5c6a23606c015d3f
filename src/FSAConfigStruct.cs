/*
 * Mirrors the native module's structs with sequential Unicode layouts, so field order and every
 * SizeConst must match the native side exactly. FSAConfigStruct holds the boundaries and type
 * groups passed to the analysis calls. FSATimeBoundariesStruct holds the results: three grids of
 * FsaTimeStruct plus totals. Each inline array must be allocated to its SizeConst length before a
 * struct is passed by ref.
 */
using System;
using System.Runtime.InteropServices;

namespace DLLFSA.Wrapper
{
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]	
	public struct FSAConfigStruct
	{			

		/// <summary>
		/// Twelve time boundaries; each FsaTimeStruct in the results stands for one of these slots.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int) Constants.MAX_TIME_BOUNDARIES)]
		public UInt64 [] timeBoundaries;
		/// <summary>
		/// Nine size boundaries, matching the nine counters and sums in each FsaTimeStruct.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int) Constants.MAX_FILESIZE_BOUNDARIES)]
		public UInt64 [] fileSizeBoundaries;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_TYPE_GROUPS)]
		public FsaTypeStruct [] fileTypeGroups;
	};

	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
	public struct FSATimeBoundariesStruct
	{
        /// <summary>
        /// Each of the three grids is 12 slots × 9 size classes, so 108 counters and 108 sums per
        /// grid.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_TIME_BOUNDARIES)]
        public FsaTimeStruct[] accessTimeBoundariesArray;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_TIME_BOUNDARIES)]
        public FsaTimeStruct[] changeTimeBoundariesArray;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_TIME_BOUNDARIES)]
        public FsaTimeStruct[] mostRecentTimeBoundariesArray;
		/// <summary>
		/// Totals and failure counts for the whole run, laid out after the three grids.
		/// </summary>
		public UInt64 directoryCounter;
		public UInt64 fileCounter;
		public UInt64 totalSum;
		public UInt64 dirReadFailures;
		public UInt64 fileAccessFailures;
	}

	public struct FsaTypeGroupStruct
	{
		public string				fileGroup;
		public FsaTypeStruct		fileTypesProGroup;
	}

	/// <summary>Files and bytes per size class in one time slot.</summary>
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
	public struct FsaTimeStruct
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_FILESIZE_BOUNDARIES)]
		public UInt64 [] fileCounter;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Constants.MAX_FILESIZE_BOUNDARIES)]
		public UInt64 [] totalSum;
	}

	/// <summary>A file type group: dotless extensions of MAX_FILE_EXTENSION chars, up to an empty one.</summary>
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
	public struct FsaTypeStruct
	{
		/// <summary>
		/// Extension i sits at chars i × 16 to i × 16 + 15, so the third starts at index 32; unused
		/// chars end the list.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)(Constants.MAX_FILE_TYPES_PRO_GROUP * Constants.MAX_FILE_EXTENSION))]
		public char [] fileTypes;
		public UInt64 fileCounter;
		public UInt64 totalSum;
	}

	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
	public struct FsaLicense
	{
		/// <summary>
		/// ByValTStr counts the terminator in its 16 chars, so at most 15 visible characters are
		/// marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)Constants.MAX_SERIAL_NUMBER)]
		public string serialNumber;
	}

	/// <summary>A drive's size and free space in bytes.</summary>
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
	public struct FsaDriveStruct
	{
		public UInt64 totalSize;
		public UInt64 freeSize;
	}
}
