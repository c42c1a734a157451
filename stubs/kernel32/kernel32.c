/*
 * Stand-in for Windows' kernel32.dll under Mono: not the Windows library, it exports only the
 * one function that CMultiLanguage4 calls. GetSystemDefaultLangID gives the Windows LANGID
 * (primary language in the low 10 bits, sublanguage in the high 6) of the locale named by
 * LC_ALL, else LANG; unset, "C", "POSIX" or an unlisted language gives 0x0409 (English).
 * Only the primary languages that GetOSLangID tells apart are listed.
 */
#include <stdlib.h>
#include <string.h>

#define MAKELANGID(p, s) ((unsigned short)(((s) << 10) | (p)))

static const struct { const char *code; unsigned short primary; } languages[] = {
	{ "ar", 0x01 }, { "bg", 0x02 }, { "zh", 0x04 }, { "cs", 0x05 }, { "da", 0x06 },
	{ "de", 0x07 }, { "el", 0x08 }, { "en", 0x09 }, { "es", 0x0A }, { "fi", 0x0B },
	{ "fr", 0x0C }, { "he", 0x0D }, { "hu", 0x0E }, { "it", 0x10 }, { "ja", 0x11 },
	{ "ko", 0x12 }, { "nl", 0x13 }, { "pl", 0x15 }, { "pt", 0x16 }, { "ro", 0x18 },
	{ "ru", 0x19 }, { "hr", 0x1A }, { "sr", 0x1A }, { "sk", 0x1B }, { "sv", 0x1D },
	{ "th", 0x1E }, { "tr", 0x1F }, { "id", 0x21 }, { "sl", 0x24 }, { "lt", 0x27 },
	{ "fa", 0x29 }, { "hi", 0x39 },
};

unsigned short GetSystemDefaultLangID(void)
{
	const char *locale = getenv("LC_ALL");
	char code[16], region[16];
	size_t n, m, i;

	if (locale == NULL || *locale == '\0')
		locale = getenv("LANG");
	if (locale == NULL)
		return MAKELANGID(0x09, 0x01);

	/* language[_REGION][.codeset][@modifier] */
	n = strcspn(locale, "_.@");
	if (n >= sizeof(code))
		return MAKELANGID(0x09, 0x01);
	memcpy(code, locale, n);
	code[n] = '\0';
	region[0] = '\0';
	if (locale[n] == '_') {
		m = strcspn(locale + n + 1, ".@");
		if (m < sizeof(region)) {
			memcpy(region, locale + n + 1, m);
			region[m] = '\0';
		}
	}

	for (i = 0; i < sizeof(languages) / sizeof(languages[0]); i++) {
		if (strcmp(code, languages[i].code) != 0)
			continue;
		if (languages[i].primary != 0x04)
			return MAKELANGID(languages[i].primary, 0x01);
		if (strcmp(region, "TW") == 0)
			return MAKELANGID(0x04, 0x01);
		if (strcmp(region, "HK") == 0)
			return MAKELANGID(0x04, 0x03);
		if (strcmp(region, "SG") == 0)
			return MAKELANGID(0x04, 0x04);
		return MAKELANGID(0x04, 0x02);
	}
	return MAKELANGID(0x09, 0x01);
}
