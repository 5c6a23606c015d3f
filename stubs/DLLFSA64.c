/* Stands in for the native scanner DLLFSA64.dll, doing its work on this machine. */
#define _GNU_SOURCE
#include <ftw.h>
#include <iconv.h>
#include <stdint.h>
#include <string.h>
#include <sys/statvfs.h>

typedef uint64_t U;
enum { T = 12, S = 9, G = 5, E = 16, N = 150 * E };
typedef struct { U fileCounter[S], totalSum[S]; } Time;
typedef struct { uint16_t fileTypes[N]; U fileCounter, totalSum; } Type;
typedef struct { U timeBoundaries[T], fileSizeBoundaries[S]; Type fileTypeGroups[G]; } Config;
typedef struct { Time access[T], change[T], recent[T]; U directoryCounter, fileCounter, totalSum, dirReadFailures, fileAccessFailures; } Result;
typedef struct { U totalSize, freeSize; } Drive;

static Config cfg;
static Result res;
static volatile int stop;

static char *utf8(const uint16_t *w, size_t max, char *out)
{
	size_t len = 0, n = 4095;
	while (len < max && w[len]) len++;
	len *= 2;
	char *in = (char *)w, *o = out;
	static __thread iconv_t cd;
	if (!cd) cd = iconv_open("UTF-8", "UTF-16LE");
	iconv(cd, &in, &len, &o, &n);
	*o = 0;
	return out;
}

static int first(const U *b, int n, U v) { for (int i = 0; i < n; i++) if (v >= b[i]) return i; return -1; }

static U filetime(struct timespec t) { return (t.tv_sec + 11644473600ULL) * 10000000 + t.tv_nsec / 100; }

static void add(Time *a, U time, int c, U size)
{
	int s = first(cfg.timeBoundaries, T, time);
	if (s >= 0 && c >= 0) a[s].fileCounter[c]++, a[s].totalSum[c] += size;
}

static int walk(const char *p, const struct stat *st, int flag, struct FTW *f)
{
	if (stop) return 2;
	res.directoryCounter += (flag == FTW_D || flag == FTW_DNR) && f->level;
	res.dirReadFailures += flag == FTW_DNR;
	res.fileAccessFailures += flag == FTW_NS;
	if (flag != FTW_F || !S_ISREG(st->st_mode)) return 0;
	U size = st->st_size, a = filetime(st->st_atim), m = filetime(st->st_mtim);
	int c = first(cfg.fileSizeBoundaries, S, size);
	res.fileCounter++, res.totalSum += size;
	add(res.access, a, c, size), add(res.change, m, c, size), add(res.recent, a > m ? a : m, c, size);
	const char *dot = strrchr(p + f->base, '.');
	char e[4096];
	for (Type *t = cfg.fileTypeGroups; dot && t < cfg.fileTypeGroups + G; t++)
		for (int i = 0; i < N && t->fileTypes[i]; i += E)
			if (!strcasecmp(dot + 1, utf8(t->fileTypes + i, E, e))) { t->fileCounter++, t->totalSum += size; break; }
	return 0;
}

uint32_t StartAnalysis(const uint16_t *path, const Config *c)
{
	char p[4096];
	struct stat st;
	if (stat(utf8(path, -1, p), &st) || !S_ISDIR(st.st_mode)) return 1;
	memset(&res, 0, sizeof res), cfg = *c, stop = 0;
	for (Type *t = cfg.fileTypeGroups; t < cfg.fileTypeGroups + G; t++) t->fileCounter = t->totalSum = 0;
	return nftw(p, walk, 64, FTW_PHYS) == 2 ? 2 : 0;
}

uint32_t StopAnalysis(void) { stop = 1; return 0; }

uint32_t GetAnalysisData(Result *r, Config *c) { *r = res, *c = cfg; return 0; }

uint32_t GetDriveInfo(const uint16_t *path, Drive *d)
{
	char p[4096];
	struct statvfs v;
	if (statvfs(utf8(path, -1, p), &v)) return 1;
	*d = (Drive){ (U)v.f_blocks * v.f_frsize, (U)v.f_bavail * v.f_frsize };
	return 0;
}

/* Refuses every key; the licence stays as it was. */
uint32_t CheckLicense(const uint16_t *key, void *license) { return 1; }
