/*
 * Checks IniFile on a temporary file: a read before the file exists, writes that add a key,
 * replace a key and add a section, and reads that ignore case.
 */
using System.IO;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void Write_ChangesOrAddsOnlyItsKey_AndReadIgnoresCase()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
        Ini.IniFile ini = new Ini.IniFile(path);

        Assert.Equal("", ini.IniReadValue("ServerInfo", "svrPort"));
        ini.IniWriteValue("ServerInfo", "svrPort", "56000");
        File.AppendAllText(path, "\n[NvrMulticast]\nTTL = 5\n; comment\n");
        ini.IniWriteValue("serverinfo", "p2p_id", "abc");
        ini.IniWriteValue("NVRMULTICAST", "ttl", "7");
        ini.IniWriteValue("Other", "key", "value");

        // p2p_id lands before the blank line the append left, "TTL = 5" is replaced whole by
        // ttl=7, and [Other] is new, so it goes last.
        Assert.Equal(new[] { "[ServerInfo]", "svrPort=56000", "p2p_id=abc", "",
            "[NvrMulticast]", "ttl=7", "; comment", "[Other]", "key=value" }, File.ReadAllLines(path));
        Assert.Equal("7", ini.IniReadValue("nvrmulticast", "TTL"));
        Assert.Equal("", ini.IniReadValue("ServerInfo", "ttl"));
        Assert.Equal("", ini.IniReadValue("Missing", "svrPort"));
    }
}
