/*
 * Checks CMultiLanguage4: the language it picks from the LANG variable, and lookups in a small
 * strings file by the current language.
 */
using System;
using System.IO;
using MultiLanguage;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// A locale with no matching language, such as is_IS, gives lang_en.
    /// </summary>
    [Theory]
    [InlineData("zh_TW.UTF-8", GEO_LANG_ID.lang_cht)]
    [InlineData("zh_CN.UTF-8", GEO_LANG_ID.lang_chs)]
    [InlineData("is_IS.UTF-8", GEO_LANG_ID.lang_en)]
    public void OSLanguage_FollowsLang(string locale, GEO_LANG_ID expected)
    {
        string lc_all = Environment.GetEnvironmentVariable("LC_ALL");
        string lang = Environment.GetEnvironmentVariable("LANG");
        // LC_ALL is cleared so the test's LANG is the only locale variable set; the finally
        // restores both for later tests.
        Environment.SetEnvironmentVariable("LC_ALL", null);
        Environment.SetEnvironmentVariable("LANG", locale);
        try
        {
            Assert.Equal(expected, new CMultiLanguage4().GetOSLangID());
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", lc_all);
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void Lookup_FollowsCurrentLanguage_FallingBackToEnglish()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<Strings><IDS_A><EN>Start</EN><SC>开始</SC></IDS_A>"
            + "<IDS_B><EN>Cancel</EN></IDS_B><IDS_C><EN>Basic</EN><SC></SC></IDS_C></Strings>");
        CMultiLanguage4 lang = new CMultiLanguage4();

        // A missing file returns false, and lookups then return an empty string.
        Assert.False(lang.OpenXML(file + ".missing"));
        Assert.Equal("", lang.GetStringFromXML("IDS_A"));
        Assert.True(lang.OpenXML(file));
        lang.SetCurLangID(GEO_LANG_ID.lang_en);
        Assert.Equal("Start", lang.GetStringFromXML("IDS_A"));

        lang.SetCurLangID(GEO_LANG_ID.lang_chs);
        Assert.Equal("开始", lang.GetStringFromXML("IDS_A"));
        Assert.Equal("Cancel", lang.GetStringFromXML("IDS_B"));
        // An empty SC entry falls back to EN, and an unknown id gives an empty string.
        Assert.Equal("Basic", lang.GetStringFromXML("IDS_C"));
        Assert.Equal("", lang.GetStringFromXML("IDS_UNKNOWN"));
        Assert.Equal(2, lang.GetAllLangNode("IDS_A").Count);
        Assert.NotNull(lang.GetFont());

        // lang_kor lies past lang_fi, so it is refused and lang_chs stays current.
        lang.SetCurLangID(GEO_LANG_ID.lang_kor);
        Assert.Equal(GEO_LANG_ID.lang_chs, lang.GetCurLangID());
    }
}
