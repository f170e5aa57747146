/*
 * nortemex.c - a stand-in for the native engine Nortemex.dll.
 *
 * This is NOT a game engine and runs no real game. It is a small plain
 * program with the same exported functions and callbacks as the native
 * engine, so that the C# front end (src/Interpreter.cs, src/GameGraphics.cs)
 * can be built, run and tested. It "plays" any file as a game: it prints the
 * file's name and size, reads lines and answers them, and uses every callback.
 *
 * Build: gcc -shared -fPIC -O2 -o Nortemex.dll nortemex.c
 * (Mono loads this ELF library under the name Nortemex.dll.)
 *
 * Paths come from the C# side in Windows style; every '\' is read as '/'.
 * Printed text ends its lines with '\r', as GameText splits paragraphs on it.
 *
 * Commands (one line per L9_RunGame step, after the prompt "> "):
 *   #save        hands the state to os_save_file
 *   #restore     reads a state back through os_load_file
 *   #dictionary  prints every distinct word (runs of ASCII letters, three or
 *                more, lowercased) of the game file, separated by spaces
 *   #quit        ends the game
 *   picture N    shows picture N: line drawn from the picture file, or the
 *                bitmap N.pgm when the game's folder holds bitmaps
 *   key          waits for a key through os_readchar
 *   newgame      asks os_get_game_file for a game file and loads it
 *   part N       renames through os_set_filenumber and loads that file
 *   anything else is echoed and counted as a move; an empty line only gives
 *   a new prompt.
 * A game loaded from within the game (newgame, part N) takes its picture
 * file from the game file's name with the extension .pic.
 *
 * Save state format (text): "<moves>\n<last line>\n", for example "3\nlook\n".
 * Both #restore and L9_RestoreGame read it.
 *
 * Picture file format (text, one item a line, other lines are ignored):
 *   size W H                      picture size (L9_GetPictureSize)
 *   picture N                     starts picture N; its steps follow
 *   colour C I                    os_setcolour(C, I): palette slot C 0..7
 *                                 gets colour I 0..7 of the program's palette
 *   line X1 Y1 X2 Y2 C1 C2        os_drawline
 *   fill X Y C1 C2                os_fill
 * Each L9_RunGraphics call runs one step of the current picture.
 *
 * Bitmaps: a folder holds them when it has 0.pgm or 1.pgm. Picture N is
 * N.pgm, an 8-bit grey binary PGM (P5, maxval up to 255, '#' comments in the
 * header), decoded to indices 0..31 (grey / 8) with a palette of 32 greys
 * (entry i = i * 255 / 31).
 */

#include <ctype.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define INPUT_SIZE 256
#define NAME_SIZE 1024
#define STATE_SIZE 300

/* Laid out as Interpreter.L9BITMAP. */
typedef struct
{
	short width;
	short height;
	unsigned char *bitmap;
	unsigned char palette[96];
	short npalette;
} L9BITMAP;

/* One picture file item: 'p' picture, 'c' colour, 'l' line, 'f' fill. */
typedef struct
{
	char type;
	int a[6];
} STEP;

/* The callbacks, in the order of L9_SetCallbackFunctions. */
static void (*os_printchar)(char c);
static int (*os_input)(unsigned char *ibuff, int size);
static unsigned char (*os_readchar)(int millis);
static void (*os_flush)(void);
static int (*os_save_file)(unsigned char *ptr, int bytes);
static int (*os_load_file)(unsigned char *ptr, int *bytes, int max);
static int (*os_get_game_file)(char *newname, int size);
static void (*os_set_filenumber)(char *newname, int size, int n);
static void (*os_graphics)(int mode);
static void (*os_cleargraphics)(void);
static void (*os_setcolour)(int colour, int index);
static void (*os_drawline)(int x1, int y1, int x2, int y2, unsigned char c1, unsigned char c2);
static void (*os_fill)(int x, int y, unsigned char c1, unsigned char c2);
static void (*os_show_bitmap)(int pic, int x, int y);

static unsigned char *game;
static long gamesize;
static char gamename[NAME_SIZE];
static int moves;
static char lastline[INPUT_SIZE];
static int started;
static int ended;
static volatile int stop;

static int havepics;
static STEP *steps;
static int nsteps;
static int picwidth, picheight;
static volatile int gfxpos = -1;

static char bmpdir[NAME_SIZE];
static int bitmaps;
static L9BITMAP bmp;

static void print(const char *fmt, ...)
{
	char buf[NAME_SIZE + 64];
	const char *p;
	va_list ap;

	va_start(ap, fmt);
	vsnprintf(buf, sizeof buf, fmt, ap);
	va_end(ap);
	for (p = buf; *p; p++)
		os_printchar(*p);
}

static void unix_path(char *path, const char *name)
{
	char *p;

	snprintf(path, NAME_SIZE, "%s", name);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
}

static int file_exists(const char *path)
{
	FILE *f = fopen(path, "rb");

	if (f)
		fclose(f);
	return f != NULL;
}

static int has_bitmaps(const char *dir)
{
	char path[NAME_SIZE + 8];

	snprintf(path, sizeof path, "%s0.pgm", dir);
	if (file_exists(path))
		return 1;
	snprintf(path, sizeof path, "%s1.pgm", dir);
	return file_exists(path);
}

static void load_pictures(const char *file)
{
	char path[NAME_SIZE], line[256];
	STEP s;
	FILE *f;

	free(steps);
	steps = NULL;
	nsteps = 0;
	picwidth = picheight = 0;
	havepics = 0;
	if (file == NULL)
		return;
	unix_path(path, file);
	f = fopen(path, "r");
	if (f == NULL)
		return;
	havepics = 1;
	while (fgets(line, sizeof line, f))
	{
		memset(&s, 0, sizeof s);
		if (sscanf(line, " size %d %d", &picwidth, &picheight) == 2)
			continue;
		else if (sscanf(line, " picture %d", &s.a[0]) == 1)
			s.type = 'p';
		else if (sscanf(line, " colour %d %d", &s.a[0], &s.a[1]) == 2)
			s.type = 'c';
		else if (sscanf(line, " line %d %d %d %d %d %d", &s.a[0], &s.a[1], &s.a[2], &s.a[3], &s.a[4], &s.a[5]) == 6)
			s.type = 'l';
		else if (sscanf(line, " fill %d %d %d %d", &s.a[0], &s.a[1], &s.a[2], &s.a[3]) == 4)
			s.type = 'f';
		else
			continue;
		steps = realloc(steps, (nsteps + 1) * sizeof *steps);
		steps[nsteps++] = s;
	}
	fclose(f);
}

/* Loads a game file; on failure prints why and keeps what was loaded before. */
static int load_game(const char *file, const char *picturefile)
{
	char path[NAME_SIZE], *p;
	unsigned char *data;
	long size;
	FILE *f;

	unix_path(path, file);
	f = fopen(path, "rb");
	if (f == NULL)
	{
		print("Cannot open game file %s.\r", file);
		return 0;
	}
	fseek(f, 0, SEEK_END);
	size = ftell(f);
	rewind(f);
	if (size <= 0)
	{
		fclose(f);
		print("Game file %s is empty.\r", file);
		return 0;
	}
	data = malloc(size);
	if (data == NULL || fread(data, 1, size, f) != (size_t)size)
	{
		free(data);
		fclose(f);
		print("Cannot read game file %s.\r", file);
		return 0;
	}
	fclose(f);

	gfxpos = -1;
	free(game);
	game = data;
	gamesize = size;
	snprintf(gamename, sizeof gamename, "%s", file);
	load_pictures(picturefile);

	p = strrchr(path, '/');
	if (p)
		p[1] = 0;
	else
		path[0] = 0;
	snprintf(bmpdir, sizeof bmpdir, "%s", path);
	bitmaps = has_bitmaps(bmpdir);

	moves = 0;
	lastline[0] = 0;
	started = 0;
	ended = 0;
	stop = 0;
	return 1;
}

/* Loads a game named from within the game, with the picture file <name>.pic. */
static void load_named_game(const char *name)
{
	char pic[NAME_SIZE + 8];
	int i;

	snprintf(pic, sizeof pic, "%s", name);
	for (i = strlen(pic) - 1; i >= 0 && pic[i] != '.' && pic[i] != '/' && pic[i] != '\\'; i--)
		;
	if (i >= 0 && pic[i] == '.')
		pic[i] = 0;
	strcat(pic, ".pic");
	load_game(name, pic);
}

static int parse_state(char *buf, int len)
{
	char *p, *end;
	long m;

	buf[len] = 0;
	m = strtol(buf, &end, 10);
	if (end == buf || *end != '\n' || m < 0)
		return 0;
	p = end + 1;
	end = strchr(p, '\n');
	if (end)
		*end = 0;
	moves = (int)m;
	snprintf(lastline, sizeof lastline, "%.*s", (int)sizeof lastline - 1, p);
	return 1;
}

static void dictionary(void)
{
	char **words = NULL, *w;
	int nwords = 0, i, j;
	long start, pos;

	for (pos = 0; pos <= gamesize; pos++)
	{
		for (start = pos; pos < gamesize && game[pos] < 128 && isalpha(game[pos]); pos++)
			;
		if (pos - start < 3)
			continue;
		w = malloc(pos - start + 1);
		for (i = 0; i < pos - start; i++)
			w[i] = tolower(game[start + i]);
		w[i] = 0;
		for (j = 0; j < nwords && strcmp(words[j], w); j++)
			;
		if (j < nwords)
		{
			free(w);
			continue;
		}
		words = realloc(words, (nwords + 1) * sizeof *words);
		words[nwords++] = w;
	}
	for (j = 0; j < nwords; j++)
	{
		if (j > 0)
			os_printchar(' ');
		print("%s", words[j]);
		free(words[j]);
	}
	free(words);
}

static void picture(int n)
{
	int i;

	if (havepics)
	{
		for (i = 0; i < nsteps && !(steps[i].type == 'p' && steps[i].a[0] == n); i++)
			;
		if (i == nsteps)
		{
			print("No picture %d.\r", n);
			return;
		}
		os_graphics(1);
		os_cleargraphics();
		gfxpos = i + 1;
	}
	else if (bitmaps)
	{
		os_graphics(2);
		os_show_bitmap(n, 0, 0);
	}
	else
	{
		print("There are no pictures.\r");
		return;
	}
	print("Picture %d.\r", n);
}

static void key(void)
{
	unsigned char c = 0;

	print("Press a key.\r");
	os_flush();
	while (!stop && (c = os_readchar(100)) == 0)
		;
	if (stop)
		return;
	if (isprint(c))
		print("You pressed: %c\r", c);
	else
		print("You pressed key code %d.\r", c);
}

static void command(char *s)
{
	char name[NAME_SIZE], state[STATE_SIZE], *end;
	int n, len;

	while (isspace((unsigned char)*s))
		s++;
	for (end = s + strlen(s); end > s && isspace((unsigned char)end[-1]); end--)
		;
	*end = 0;

	if (strcmp(s, "#dictionary") == 0)
	{
		dictionary();
		os_flush();
		print("\r");
		return;
	}
	print("\r");
	if (*s == 0)
		return;

	if (strcmp(s, "#save") == 0)
	{
		len = snprintf(state, sizeof state, "%d\n%s\n", moves, lastline);
		print(os_save_file((unsigned char *)state, len) ? "Saved.\r" : "Not saved.\r");
	}
	else if (strcmp(s, "#restore") == 0)
	{
		len = 0;
		if (os_load_file((unsigned char *)state, &len, sizeof state - 1) && parse_state(state, len))
			print("Restored %d moves, last \"%s\".\r", moves, lastline);
		else
			print("Not restored.\r");
	}
	else if (strcmp(s, "#quit") == 0)
	{
		print("Goodbye.\r");
		ended = 1;
	}
	else if (sscanf(s, "picture %d", &n) == 1)
		picture(n);
	else if (strcmp(s, "key") == 0)
		key();
	else if (strcmp(s, "newgame") == 0)
	{
		snprintf(name, sizeof name, "%s", gamename);
		if (os_get_game_file(name, sizeof name))
			load_named_game(name);
		else
			print("No new game.\r");
	}
	else if (sscanf(s, "part %d", &n) == 1)
	{
		snprintf(name, sizeof name, "%s", gamename);
		os_set_filenumber(name, sizeof name, n);
		load_named_game(name);
	}
	else
	{
		moves++;
		snprintf(lastline, sizeof lastline, "%s", s);
		print("You said: %s\r", s);
	}
}

int L9_LoadGame(const char *file, const char *picturefile)
{
	return load_game(file, picturefile);
}

int L9_RunGame(void)
{
	unsigned char line[INPUT_SIZE];
	const char *base;

	if (game == NULL || ended || stop)
		return 0;
	if (!started)
	{
		base = gamename + strlen(gamename);
		while (base > gamename && base[-1] != '/' && base[-1] != '\\')
			base--;
		print("Game file: %s (%ld bytes)\r", base, gamesize);
		started = 1;
	}
	print("> ");
	os_flush();
	line[0] = 0;
	if (!os_input(line, sizeof line) || stop)
		return 0;
	line[sizeof line - 1] = 0;
	command((char *)line);
	return !ended && !stop;
}

void L9_StopGame(void)
{
	stop = 1;
}

void L9_RestoreGame(const char *file)
{
	char path[NAME_SIZE], state[STATE_SIZE];
	FILE *f;
	int len;

	unix_path(path, file);
	f = fopen(path, "rb");
	if (f == NULL)
		return;
	len = fread(state, 1, sizeof state - 1, f);
	fclose(f);
	parse_state(state, len);
}

void L9_FreeMemory(void)
{
	gfxpos = -1;
	free(game);
	game = NULL;
	gamesize = 0;
	free(steps);
	steps = NULL;
	nsteps = 0;
	free(bmp.bitmap);
	bmp.bitmap = NULL;
}

void L9_GetPictureSize(int *width, int *height)
{
	*width = picwidth;
	*height = picheight;
}

int L9_RunGraphics(void)
{
	int i = gfxpos;
	STEP *s;

	if (i < 0 || i >= nsteps || steps[i].type == 'p')
	{
		gfxpos = -1;
		return 0;
	}
	s = &steps[i];
	if (s->type == 'c')
		os_setcolour(s->a[0], s->a[1]);
	else if (s->type == 'l')
		os_drawline(s->a[0], s->a[1], s->a[2], s->a[3], s->a[4], s->a[5]);
	else
		os_fill(s->a[0], s->a[1], s->a[2], s->a[3]);
	gfxpos = i + 1;
	return 1;
}

int L9_DetectBitmaps(const char *folder)
{
	unix_path(bmpdir, folder);
	return has_bitmaps(bmpdir);
}

/* Reads a PGM header number, skipping white space and comments; the one
 * character after the digits is read too. Returns -1 when there is none. */
static int pgm_int(FILE *f)
{
	int c = fgetc(f), v = 0;

	for (;;)
	{
		if (c == '#')
			while (c != '\n' && c != EOF)
				c = fgetc(f);
		else if (c != EOF && isspace(c))
			c = fgetc(f);
		else
			break;
	}
	if (c == EOF || !isdigit(c))
		return -1;
	while (c != EOF && isdigit(c) && v < 100000)
	{
		v = v * 10 + c - '0';
		c = fgetc(f);
	}
	return v;
}

L9BITMAP *L9_DecodeBitmap(int n)
{
	char path[NAME_SIZE + 16];
	int w, h, max, i;
	FILE *f;

	snprintf(path, sizeof path, "%s%d.pgm", bmpdir, n);
	f = fopen(path, "rb");
	if (f == NULL)
		return NULL;
	if (fgetc(f) != 'P' || fgetc(f) != '5' || (w = pgm_int(f)) <= 0 || (h = pgm_int(f)) <= 0
		|| (max = pgm_int(f)) <= 0 || max > 255 || w > 32767 || h > 32767)
	{
		fclose(f);
		return NULL;
	}
	free(bmp.bitmap);
	bmp.bitmap = malloc((size_t)w * h);
	if (bmp.bitmap == NULL || fread(bmp.bitmap, 1, (size_t)w * h, f) != (size_t)w * h)
	{
		fclose(f);
		return NULL;
	}
	fclose(f);
	for (i = 0; i < w * h; i++)
		bmp.bitmap[i] = bmp.bitmap[i] * 255 / max / 8;
	for (i = 0; i < 32; i++)
		bmp.palette[i * 3] = bmp.palette[i * 3 + 1] = bmp.palette[i * 3 + 2] = i * 255 / 31;
	bmp.width = w;
	bmp.height = h;
	bmp.npalette = 32;
	return &bmp;
}

void L9_SetCallbackFunctions(void (*printchar)(char), int (*input)(unsigned char *, int),
	unsigned char (*readchar)(int), void (*flush)(void), int (*save_file)(unsigned char *, int),
	int (*load_file)(unsigned char *, int *, int), int (*get_game_file)(char *, int),
	void (*set_filenumber)(char *, int, int), void (*graphics)(int), void (*cleargraphics)(void),
	void (*setcolour)(int, int), void (*drawline)(int, int, int, int, unsigned char, unsigned char),
	void (*fill)(int, int, unsigned char, unsigned char), void (*show_bitmap)(int, int, int))
{
	os_printchar = printchar;
	os_input = input;
	os_readchar = readchar;
	os_flush = flush;
	os_save_file = save_file;
	os_load_file = load_file;
	os_get_game_file = get_game_file;
	os_set_filenumber = set_filenumber;
	os_graphics = graphics;
	os_cleargraphics = cleargraphics;
	os_setcolour = setcolour;
	os_drawline = drawline;
	os_fill = fill;
	os_show_bitmap = show_bitmap;
}
