/*
 * Analyses the folder named in args[0] and prints its drive space and the licence result for the
 * optional args[1] key. It then prints the totals and the counts for one extension group and one
 * access-time bucket. Only the first time, size and type slot of the config is filled.
 */
#:project ../src/DLLFSA.Wrapper.csproj
using DLLFSA.Wrapper;

var (drive, licence, data) = (new FsaDriveStruct(), new FsaLicense(), new FSATimeBoundariesStruct());
var cfg = new FSAConfigStruct { timeBoundaries = new UInt64[12], fileSizeBoundaries = new UInt64[9], fileTypeGroups = new FsaTypeStruct[5] };
cfg.timeBoundaries[0] = (UInt64)DateTime.UtcNow.AddDays(-30).ToFileTimeUtc();
cfg.fileSizeBoundaries[0] = 1 << 20;
// The buffer holds txt in the first 16 characters and md from character 16, with nulls out to
// 2400.
cfg.fileTypeGroups[0].fileTypes = ("txt".PadRight(16, '\0') + "md").PadRight(2400, '\0').ToCharArray();
Console.WriteLine($"drive {Fsa.GetDriveInfo(args[0], ref drive)}: {drive.totalSize} bytes, {drive.freeSize} free; licence {Fsa.CheckLicense(args.Length > 1 ? args[1] : "", ref licence)}");
Console.WriteLine($"analysis {Fsa.StartAnalysis(args[0], ref cfg)}, {Fsa.GetAnalysisData(ref data, ref cfg)}: {data.directoryCounter} folders, {data.fileCounter} files, {data.totalSum} bytes, failures {data.dirReadFailures} {data.fileAccessFailures}");
var slot = data.accessTimeBoundariesArray[0].fileCounter;
Console.WriteLine($"txt/md {cfg.fileTypeGroups[0].fileCounter} files, {cfg.fileTypeGroups[0].totalSum} bytes; 30 days: {slot[0]} big, {slot[1]} small");
