/*
 * l9cut.c - a stand-in for L9cut.exe, the L9Cut datafile extractor that the
 * front end runs. It does not extract anything real: extraction only copies
 * the input file to the output file, the lists name no datafiles or patches,
 * and the title is made from the file's name.
 *
 * Usage:
 *   L9cut.exe -d             list detected datafiles
 *   L9cut.exe -m             list missing datafiles
 *   L9cut.exe -p             list missing patches
 *   L9cut.exe -t FILE        report the title of FILE as "Title: <title>"
 *   L9cut.exe [-r] IN OUT    "extract" IN to OUT (-r: remove protection)
 *
 * Paths may use '\' as separator; it is treated as '/'.
 * Exit status: 0 done, 1 file error, 2 bad arguments.
 */

#include <ctype.h>
#include <stdio.h>
#include <string.h>

/* Turns the Windows-style separators of a path into '/'. */
static char *fix_path(char *path)
{
	char *p;

	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	return path;
}

/* Prints one of the three lists, which in this stand-in hold nothing. */
static int list(const char *heading, const char *what)
{
	printf("%s:\n  (none: this L9cut.exe is a stand-in and knows no %s)\n", heading, what);
	return 0;
}

/* Reports the base name of the file, without extension and capitalised, as its title. */
static int title(char *path)
{
	char name[1024];
	char *dot;
	char *slash;
	FILE *f;

	fix_path(path);
	f = fopen(path, "rb");
	if (f == NULL) {
		fprintf(stderr, "Error: cannot open input file: %s\n", path);
		return 1;
	}
	fclose(f);

	slash = strrchr(path, '/');
	snprintf(name, sizeof(name), "%s", slash ? slash + 1 : path);
	dot = strrchr(name, '.');
	if (dot != NULL && dot != name)
		*dot = '\0';
	name[0] = toupper((unsigned char)name[0]);
	printf("Title: %s\n", name);
	return 0;
}

/* Copies the input file to the output file and reports the bytes written. */
static int extract(char *in_path, char *out_path, int remove_protection)
{
	char buf[8192];
	size_t n;
	long total = 0;
	FILE *in;
	FILE *out;

	fix_path(in_path);
	fix_path(out_path);
	in = fopen(in_path, "rb");
	if (in == NULL) {
		fprintf(stderr, "Error: cannot open input file: %s\n", in_path);
		return 1;
	}
	out = fopen(out_path, "wb");
	if (out == NULL) {
		fclose(in);
		fprintf(stderr, "Error: cannot write output file: %s\n", out_path);
		return 1;
	}
	while ((n = fread(buf, 1, sizeof(buf), in)) > 0) {
		fwrite(buf, 1, n, out);
		total += (long)n;
	}
	fclose(in);
	if (fclose(out) != 0) {
		fprintf(stderr, "Error: cannot write output file: %s\n", out_path);
		return 1;
	}

	printf("Stand-in extraction: copied %s to %s\n", in_path, out_path);
	printf("Bytes written: %ld\n", total);
	printf("Remove protection: %s\n", remove_protection ? "yes" : "no");
	return 0;
}

int main(int argc, char **argv)
{
	if (argc == 2 && strcmp(argv[1], "-d") == 0)
		return list("Detected datafiles", "datafiles");
	if (argc == 2 && strcmp(argv[1], "-m") == 0)
		return list("Missing datafiles", "datafiles");
	if (argc == 2 && strcmp(argv[1], "-p") == 0)
		return list("Missing patches", "patches");
	if (argc == 3 && strcmp(argv[1], "-t") == 0)
		return title(argv[2]);
	if (argc == 3 && strcmp(argv[1], "-r") != 0)
		return extract(argv[1], argv[2], 0);
	if (argc == 4 && strcmp(argv[1], "-r") == 0)
		return extract(argv[2], argv[3], 1);

	fprintf(stderr, "Usage: L9cut.exe -d | -m | -p | -t FILE | [-r] INPUT OUTPUT\n");
	return 2;
}
