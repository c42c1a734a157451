/*
 * Drives the configuration dialog end to end. Each test writes GeoRSW.ini with Prepare, starts the
 * program's own Main through Run, acts on the live Form1 from a timer tick inside its modal loop,
 * then checks the exit code and what the file holds. Answer must be armed before any click that
 * opens a message box, because that click blocks until the box closes. All tests share one ini
 * path and the test host's folder, so they rely on running one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MobileLiteConfig;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// The one file every test prepares and reads back; the tests expect the dialog to show its
    /// values and to save into it.
    /// </summary>
    static readonly string IniPath = Path.Combine(Environment.GetFolderPath(
        Environment.SpecialFolder.CommonApplicationData), "LanlaTra", "Multicam", "GeoRSW.ini");

    // The last IPv4 adapter the interface list shows, so selecting it is not the first-entry fallback.
    static readonly NetworkInterface Adapter = NetworkInterface.GetAllNetworkInterfaces().Last(a =>
        (a.NetworkInterfaceType == NetworkInterfaceType.Ethernet || a.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
        && a.GetIPProperties().UnicastAddresses.Any(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork));
    /// <summary>
    /// PhysicalAddress.ToString() gives 12 uppercase hex digits with no separators, the form used
    /// for interface_mac and for the tail of p2p_id.
    /// </summary>
    static readonly string Mac = Adapter.GetPhysicalAddress().ToString();

    // Writes a GeoRSW.ini whose p2p_id ends in id_mac, with the verify flag set.
    static void Prepare(string multicast, string id_mac) {
        Directory.CreateDirectory(Path.GetDirectoryName(IniPath));
        // The fixed p2p_id prefix is 24 characters, so with a 12-digit MAC the id is 36 long, the
        // length and offset the p2p test checks.
        File.WriteAllText(IniPath, "[ServerInfo]\nsvrPort=56123\nEnableAES=1\np2p_enable=1\np2p_port=9443"
            + "\np2p_id=0a1b2c3d-0000-4000-8000-" + id_mac + "\np2p_verify_id=1\n[NvrMulticast]\nenable=" + multicast
            + "\nmulticast_address=239.1.2.3\nport_start=2000\nttl=7\ninterface_mac=" + Mac + "\n");
    }

    /// <summary>
    /// Searches nested containers too, so controls on tab pages are found; it returns null for an
    /// absent name, which lets tests assert that a tab page was removed.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control {
        Control[] found = form.Controls.Find(name, true);
        return (found.Length == 0) ? null : (T)found[0];
    }

    static string Read(string section, string key) {
        return new Ini.IniFile(IniPath).IniReadValue(section, key);
    }

    // Starts the program as its launcher does, runs act inside the dialog's modal loop and
    // returns the exit code. An act that fails, or leaves the dialog open, closes every open
    // form and is rethrown.
    static int Run(string allow_stop, string allow_config, Action<Form> act) {
        // Set inside the tick and thrown only after Main returns, so a failed assertion surfaces
        // on the test thread.
        Exception failure = null;
        // A Windows Forms timer ticks on this thread's message loop, so it first fires once
        // ShowDialog is pumping, then polls every 100 ms.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) => {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Form1 && f.Visible);
            if (form == null) {
                return;
            }
            // Stopped before act, because act opens message boxes whose modal loops would
            // otherwise run this handler again.
            timer.Stop();
            try {
                act(form);
                // If act left the dialog open, ShowDialog would never return and the test would
                // hang, so that case fails like any other.
                if (form.DialogResult == DialogResult.None) {
                    throw new InvalidOperationException("the dialog is still open");
                }
            } catch (Exception ex) {
                failure = ex;
                // Copied to a list because closing changes OpenForms; reversed so the newest form,
                // such as a message box, closes before the dialog beneath it.
                foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList()) {
                    open.Close();
                }
            }
        };
        timer.Start();
        // Under the test host the program's folder is the host's: the strings go there meanwhile.
        string strings = Path.Combine(Application.StartupPath, "MobileServerLite.xml");
        File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "MobileServerLite.xml"), strings, true);
        int code;
        try {
            // EntryPoint is Main(string[]); the outer array holds its single argument, and the int
            // it returns comes back boxed.
            code = (int)typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { allow_stop, allow_config } });
        } finally {
            File.Delete(strings);
        }
        if (failure != null) {
            throw failure;
        }
        return code;
    }

    // From inside the next message box's modal loop: records its text and presses button.
    static void Answer(string button, List<string> texts) {
        // The click that opens the box blocks inside the box's modal loop, and this timer ticks
        // there.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) => {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1));
            if (box == null) {
                return;
            }
            timer.Stop();
            texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
    }

    static void Click(Form form, string button) {
        Find<Button>(form, button).PerformClick();
    }

    [Fact]
    public void Load_ShowsSavedSettingsAndLabels_AndCancelWritesNothing() {
        // The saved id ends in the MAC in lowercase; since the file stays byte-for-byte unchanged,
        // a difference in case alone does not make the load replace the id.
        Prepare("0", Mac.ToLowerInvariant());
        byte[] before = File.ReadAllBytes(IniPath);

        int code = Run("1", "1", form => {
            Assert.Equal("Server Port", Find<Label>(form, "lbServerPort").Text);
            Assert.Equal("Enable Multicast", Find<CheckBox>(form, "cbEnableMulticast").Text);
            Assert.Equal("Interface Address", Find<Label>(form, "lbInterface").Text);
            Assert.Equal("Basic", Find<TabPage>(form, "tabPage1").Text);
            Assert.Equal("Start", Find<Button>(form, "btnAppy").Text);
            Assert.Equal("56123", Find<TextBox>(form, "tbServerPort").Text);
            Assert.Equal("239.1.2.3", Find<TextBox>(form, "tbMulticastAddr").Text);
            Assert.Equal("2000", Find<TextBox>(form, "tbMulticastPort").Text);
            Assert.Equal("7", Find<TextBox>(form, "tbTTL").Text);
            Assert.True(Find<CheckBox>(form, "cbEnableAES").Checked);
            Assert.True(Find<CheckBox>(form, "cbP2PEnable").Checked);
            Assert.Equal("9443", Find<ComboBox>(form, "cbP2pPort").SelectedItem);
            Click(form, "btnCancel");
        });

        Assert.Equal((int)DialogResult.Cancel, code);
        Assert.Equal(before, File.ReadAllBytes(IniPath));
    }

    [Fact]
    public void Start_SavesEveryFieldAndClosesWithOK() {
        Prepare("0", Mac);

        int code = Run("1", "1", form => {
            Find<TextBox>(form, "tbServerPort").Text = "1234";
            Find<CheckBox>(form, "cbEnableAES").Checked = false;
            Find<TextBox>(form, "tbMulticastAddr").Text = "239.9.9.9";
            Find<TextBox>(form, "tbMulticastPort").Text = "3000";
            Find<TextBox>(form, "tbTTL").Text = "3";
            Find<ComboBox>(form, "cbP2pPort").SelectedItem = "443";
            Click(form, "btnAppy");
        });

        // Start returns 1; enable stays 0 because Prepare wrote it off and the test never checks
        // the box.
        Assert.Equal((int)DialogResult.OK, code);
        Assert.Equal("1234", Read("ServerInfo", "svrPort"));
        Assert.Equal("0", Read("ServerInfo", "EnableAES"));
        Assert.Equal("1", Read("ServerInfo", "p2p_enable"));
        Assert.Equal("443", Read("ServerInfo", "p2p_port"));
        Assert.Equal("0", Read("NvrMulticast", "enable"));
        Assert.Equal("239.9.9.9", Read("NvrMulticast", "multicast_address"));
        Assert.Equal("3000", Read("NvrMulticast", "port_start"));
        Assert.Equal("3", Read("NvrMulticast", "ttl"));
        Assert.Equal(Mac, Read("NvrMulticast", "interface_mac"));
        // The saved address must belong to the chosen adapter, so the saved MAC picked the entry.
        Assert.Contains(Adapter.GetIPProperties().UnicastAddresses, ip => ip.Address.ToString() == Read("NvrMulticast", "interface_address"));
    }

    [Fact]
    public void Start_WithNoAdapterListed_KeepsSavedInterface() {
        Prepare("0", Mac);

        int code = Run("1", "1", form => {
            // With the list empty nothing is selected, yet Start still succeeds and keeps the
            // saved interface_mac.
            Find<ComboBox>(form, "comboInterface").Items.Clear();
            Click(form, "btnAppy");
        });

        Assert.Equal((int)DialogResult.OK, code);
        Assert.Equal(Mac, Read("NvrMulticast", "interface_mac"));
        Assert.Equal("9443", Read("ServerInfo", "p2p_port"));
    }

    [Fact]
    public void Start_RejectsBadValue_KeepsDialogOpenAndIniUntouched() {
        Prepare("1", Mac);
        byte[] before = File.ReadAllBytes(IniPath);
        // Ports 0 and 65536 lie just outside 1 to 65535; for TTL, 7 passes while 11 and a
        // non-number fail.
        var cases = new[] {
            new { box = "tbMulticastPort", value = "0", error = "Invalid Port Value" },
            new { box = "tbServerPort", value = "65536", error = "Invalid Port Value" },
            new { box = "tbTTL", value = "11", error = "Invalid TTL Value" },
            new { box = "tbTTL", value = "x", error = "Invalid TTL Value" },
        };

        int code = Run("1", "1", form => {
            foreach (var c in cases) {
                // All three are reset to valid values first, so each pass has exactly one bad
                // field and one message.
                Find<TextBox>(form, "tbMulticastPort").Text = "2000";
                Find<TextBox>(form, "tbServerPort").Text = "56123";
                Find<TextBox>(form, "tbTTL").Text = "7";
                TextBox box = Find<TextBox>(form, c.box);
                box.Text = c.value;
                List<string> texts = new List<string>();
                Answer("OK", texts);
                Click(form, "btnAppy");
                Assert.Equal(new[] { c.error }, texts);
                // Focus must return to the bad box, with the dialog still open.
                Assert.Same(box, form.ActiveControl);
                Assert.True(form.Visible);
            }
            Click(form, "btnCancel");
        });

        Assert.Equal((int)DialogResult.Cancel, code);
        Assert.Equal(before, File.ReadAllBytes(IniPath));
    }

    [Fact]
    public void StopService_WhenServerRuns_AsksThenClosesWithAbort() {
        Prepare("0", Mac);
        int code;
        // Holding this named mutex makes the dialog treat the service as running. The test thread
        // owns it from creation, so it releases it in the finally.
        using (Mutex server = new Mutex(true, "Global\\YDvrRtspSvrMutex")) {
            try {
                code = Run("1", "1", form => {
                    Assert.Null(Find<TabPage>(form, "tabPage1"));
                    Assert.Equal("Stop Service", Find<Button>(form, "btnAppy").Text);
                    Assert.False(Find<Button>(form, "btnCancel").Visible);
                    List<string> texts = new List<string>();
                    // No leaves the dialog open; Yes then closes it with Abort (3).
                    Answer("No", texts);
                    Click(form, "btnAppy");
                    Assert.True(form.Visible);
                    Answer("Yes", texts);
                    Click(form, "btnAppy");
                    Assert.Equal(new[] { "Stop Mobile Server ?", "Stop Mobile Server ?" }, texts);
                });
            } finally {
                server.ReleaseMutex();
            }
        }

        Assert.Equal((int)DialogResult.Abort, code);
    }

    [Fact]
    public void AllowFlags_Zero_HideConfigAndDisableButton() {
        Prepare("0", Mac);

        int code = Run("0", "0", form => {
            Assert.Null(Find<TabPage>(form, "tabPage1"));
            Assert.False(Find<CheckBox>(form, "cbP2PEnable").Visible);
            Assert.False(Find<Button>(form, "btnAppy").Enabled);
            Click(form, "btnCancel");
        });

        Assert.Equal((int)DialogResult.Cancel, code);
    }

    [Fact]
    public void Multicast_TogglesItsFields_AndSavedMacSelectsAdapter() {
        Prepare("1", Mac);
        string[] fields = { "tbMulticastAddr", "tbMulticastPort", "tbTTL", "comboInterface" };

        int code = Run("1", "1", form => {
            Assert.Single(Application.OpenForms);
            Assert.All(fields, f => Assert.True(Find<Control>(form, f).Enabled));
            Assert.Equal(Mac, ((ComboboxItem)Find<ComboBox>(form, "comboInterface").SelectedItem).mac);

            CheckBox multicast = Find<CheckBox>(form, "cbEnableMulticast");
            multicast.Checked = false;
            Assert.All(fields, f => Assert.False(Find<Control>(form, f).Enabled));
            List<string> texts = new List<string>();
            // Turning multicast off shows nothing, but turning it on shows one notice, and setting
            // Checked blocks until that notice is answered.
            Answer("OK", texts);
            multicast.Checked = true;
            Assert.All(fields, f => Assert.True(Find<Control>(form, f).Enabled));
            Assert.Equal(new[] { "Multicast carries H.264 video only." }, texts);
            Click(form, "btnCancel");
        });

        Assert.Equal((int)DialogResult.Cancel, code);
    }

    static string Decode(PictureBox picture) {
        return new ZXing.BarcodeReader().Decode((Bitmap)picture.Image).Text;
    }

    [Fact]
    public void P2pId_ForeignMacIsReplaced_AndRegenerateSavesAtOnce() {
        Prepare("0", "000000000000");

        int code = Run("1", "1", form => {
            // Read before any click: while the dialog loaded, the foreign MAC was already replaced
            // and saved.
            string id = Read("ServerInfo", "p2p_id");
            // 36 is the 24-character prefix plus 12 hex digits, so Substring(24) is the MAC.
            Assert.Equal(36, id.Length);
            Assert.Contains(NetworkInterface.GetAllNetworkInterfaces(), a => a.GetPhysicalAddress().ToString() == id.Substring(24));
            Assert.Equal("gv-relay2://" + id, Decode(Find<PictureBox>(form, "picQRcode")));

            TabControl tabs = Find<TabControl>(form, "tabControl1");
            // PerformClick does nothing on a button that cannot be selected, so the tab holding
            // Regenerate is shown first.
            tabs.SelectedTab = tabs.TabPages["tabPage2"];
            Click(form, "btnRegenerate");
            string regenerated = Read("ServerInfo", "p2p_id");
            // Regenerate saves immediately, so Cancel still returns 2 with the new id already
            // written.
            Assert.NotEqual(id, regenerated);
            Assert.Equal("1", Read("ServerInfo", "p2p_verify_id"));
            Assert.Equal("gv-relay2://" + regenerated, Decode(Find<PictureBox>(form, "picQRcode")));
            Click(form, "btnCancel");
        });

        Assert.Equal((int)DialogResult.Cancel, code);
    }
}
