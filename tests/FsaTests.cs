/*
 * Builds a small temporary tree with set timestamps and checks the analysis totals and bucket
 * placement. It also checks the return codes for a missing path (1) and a stopped run (2), the
 * drive info, and a rejected licence key.
 */
using DLLFSA.Wrapper;
using Xunit;

public class FsaTests
{
	[Fact]
	public void Analyse()
	{
		var dir = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(dir + "/sub");
		DateTime old = new(2000, 1, 1), now = DateTime.UtcNow;
		// The sizes 100, 5000 and 10 sum to the expected 5110. a.txt and b.MD are counted in the
		// txt/md group, so the test expects case-insensitive matching.
		foreach (var (name, size, access, write) in new[] { ("/a.txt", 100, old, now), ("/sub/b.MD", 5000, now, old), ("/sub/c", 10, old, old) })
		{
			File.WriteAllBytes(dir + name, new byte[size]);
			File.SetLastAccessTimeUtc(dir + name, access);
			File.SetLastWriteTimeUtc(dir + name, write);
		}
		var cfg = new FSAConfigStruct { timeBoundaries = new UInt64[12], fileSizeBoundaries = new UInt64[9], fileTypeGroups = new FsaTypeStruct[5] };
		cfg.timeBoundaries[0] = (UInt64)new DateTime(2020, 1, 1).ToFileTimeUtc();
		cfg.fileSizeBoundaries[0] = 1000;
		cfg.fileTypeGroups[0].fileTypes = ("txt".PadRight(16, '\0') + "md").PadRight(2400, '\0').ToCharArray();
		Assert.Equal(1u, Fsa.StartAnalysis("/no", ref cfg));
		Assert.Equal(0u, Fsa.StartAnalysis(dir, ref cfg));
		var data = new FSATimeBoundariesStruct();
		Fsa.GetAnalysisData(ref data, ref cfg);
		Assert.Equal((1ul, 3ul, 5110ul, 2ul, 5100ul), (data.directoryCounter, data.fileCounter, data.totalSum, cfg.fileTypeGroups[0].fileCounter, cfg.fileTypeGroups[0].totalSum));
		// With the 2020 and 1000-byte boundaries, index 1 holds older or smaller entries. a.txt
		// and c were last read in 2000 and are both small, giving 2. b.MD was written in 2000 and
		// is 5000 bytes.
		Assert.Equal((2ul, 5000ul, 100ul, 5000ul), (data.accessTimeBoundariesArray[1].fileCounter[1], data.changeTimeBoundariesArray[1].totalSum[0], data.mostRecentTimeBoundariesArray[0].totalSum[1], data.mostRecentTimeBoundariesArray[0].totalSum[0]));
	}

	[Fact]
	public async Task Stop()
	{
		var task = Task.Run(() => { var cfg = new FSAConfigStruct(); return Fsa.StartAnalysis("/usr", ref cfg); });
		// Keeps retrying the stop until it returns 0 and the run has ended, and gives up after 10
		// seconds.
		Assert.True(SpinWait.SpinUntil(() => Fsa.StopAnalysis() == 0 && task.IsCompleted, 10000));
		Assert.Equal(2u, await task);
	}

	[Fact]
	public void Drive()
	{
		var drive = new FsaDriveStruct();
		Assert.Equal(0u, Fsa.GetDriveInfo(Path.GetTempPath(), ref drive));
		Assert.InRange(drive.freeSize, 1ul, drive.totalSize);
		Assert.Equal(1u, Fsa.GetDriveInfo("/no", ref drive));
	}

	[Fact]
	public void Licence()
	{
		var licence = new FsaLicense();
		Assert.NotEqual(0u, Fsa.CheckLicense("key", ref licence));
	}
}
