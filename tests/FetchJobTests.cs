/*
 * Covers jobs that fetch data from the panel and save it through a save dialog: the screenshot,
 * the bus configuration for troubleshooting, and the /opt snapshot. Each test queues the save path
 * in FileAnswers before clicking, then polls until the saved file or the printed mail appears. A
 * second class feeds raw panel text straight into the receive parser instead of going through the
 * port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class FetchJobTests : ToolTest
{
    [Theory]
    [InlineData("2.5\n", "screenshot.ppm")]
    [InlineData("2.6\n", "screenshot.png")]
    public void ScreenshotSavesThePanelsImage(string version, string name)
    {
        // A 75-byte file is placed on the panel under the name the tool asks for at that version,
        // which is the size the Statuses check expects.
        File.WriteAllBytes(PanelFile("/tmp/" + name), File.ReadAllBytes(MakeFile(name, 75)));
        string saved = Path.Combine(Work, "saved");
        Connect(version);

        FileAnswers.Enqueue(saved);
        Click("screenshot_button");
        Assert.Equal("Generating image", Status);
        WaitFor(() => File.Exists(saved));

        Assert.Equal(new[] { name }, DialogNames);
        Assert.Equal(File.ReadAllBytes(PanelFile("/tmp/" + name)), File.ReadAllBytes(saved));
        Assert.Contains("Received 75 Byte", Statuses);
    }

    [Fact]
    public void TroubleshootingSavesTheBusConfigurationAndMailsIt()
    {
        string saved = Path.Combine(Work, "knx");
        Label received = Get<Label>("trouble_received");
        string size = "Received " + new FileInfo(PanelFile("/opt/config/knx_config")).Length + " Byte";
        StringWriter mail = new StringWriter();
        TextWriter console = Console.Out;
        // The mail stub prints to standard output, so Console.Out is captured here. It is restored
        // in finally, so a failed assertion cannot leave later tests writing into this
        // StringWriter.
        Console.SetOut(mail);
        try
        {
            Connect();
            Show("tabPage6");

            // No FileAnswers entry is queued, so the save dialog is cancelled: the file still
            // arrives and its size is shown in the label, but nothing is mailed.
            Click("trouble");
            Assert.Equal("Received 0 Byte", received.Text);
            WaitFor(() => DialogNames.Count == 1 && Status == "CONNECTED ");
            Assert.Equal(size, received.Text);
            Assert.Equal("", mail.ToString());

            FileAnswers.Enqueue(saved);
            Click("trouble");
            WaitFor(() => mail.ToString() != "");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal(new[] { "knx_config", "knx_config" }, DialogNames);
        Assert.Equal(File.ReadAllBytes(PanelFile("/opt/config/knx_config")), File.ReadAllBytes(saved));
        Assert.Contains("To: info@panelvendor.example\n", mail.ToString());
        Assert.Contains("Subject: servicemail to panelvendor\n", mail.ToString());
        Assert.Contains("Attachments: " + saved + "\n", mail.ToString());
        Assert.EndsWith("\nKNX Config Version: 2.5\n\n", mail.ToString());
    }

    [Fact]
    public void SnapshotSavesThePanelsOpt()
    {
        string saved = Path.Combine(Work, "snapshot");
        Connect();

        Show("tabPage7");
        FileAnswers.Enqueue(saved);
        Click("make_snapshot_button");
        WaitFor(() => File.Exists(saved));
        Assert.Equal(new[] { "snapshot" }, DialogNames);
        Directory.CreateDirectory(Path.Combine(Work, "unpacked"));
        Process.Start("tar", "-xzf " + saved + " -C " + Path.Combine(Work, "unpacked")).WaitForExit();
        string[] files = Directory.GetFiles(PanelFile("/opt"), "*", SearchOption.AllDirectories);
        Assert.All(files, f => Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(Path.Combine(Work, "unpacked", f.Substring(Panel.Length + 1)))));
    }
}

/// <summary>Feeds panel text to TestRx as serialPort1_DataReceived hands it on.</summary>
public class FetchRuleTests : ToolTest
{
    void Feed(string text)
    {
        // Writes straight into the private receive buffer and calls TestRx with null arguments, so
        // no port is involved and the text can be split at any point.
        FieldInfo rx = typeof(WindowsFormsApplication1.Form1).GetField("RxString", BindingFlags.NonPublic | BindingFlags.Instance);
        rx.SetValue(Form, rx.GetValue(Form) + text);
        typeof(WindowsFormsApplication1.Form1).GetMethod("TestRx", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, null });
    }

    [Theory]
    [InlineData("312E38", "Version: 1.8", 1008, false)]
    [InlineData("312E39", "Version: 1.9", 1009, true)]
    [InlineData("33", "Version: 3", 3, false)]
    [InlineData("", "Version", 0, false)]
    [InlineData("78", "Version: x", 0, false)]
    public void TheVersionIsReadAsMajorTimes1000PlusMinor(string hex, string label, int version, bool snapshot)
    {
        // Each hex payload is paired with the label the tool shows for it. The rows show that 1.8
        // gives 1008, a version without a dot gives its number alone (3, not 3000), and an empty
        // or non-numeric payload gives 0. Of these rows, only 1.9 enables the snapshot button.
        Feed("GET:/opt/config/version_history:START\n");
        Feed("GET:/opt/config/version_history:" + hex + "\nGET:/opt/config/version_history:DONE\n");

        Assert.Equal(label, Version);
        Assert.Equal(version, Get<int>("currentver"));
        Assert.Equal(snapshot, Get<Button>("make_snapshot_button").Enabled);
    }

    [Fact]
    public void DataLinesAreDecodedInBothFormsAndTextWaitsForItsNewline()
    {
        Feed("GET:/opt/config/version_history:START\nGET:/opt/config/version_history:32");
        // The fed line has no newline yet, so it must still be waiting in the buffer, unparsed.
        Assert.EndsWith(":32", Get<string>("RxString"));
        // The second data line uses the longer GET:1:2:name form and carries extra characters
        // after its hex; the result of 2.1 and 2001 shows that both lines were decoded.
        Feed("2E\nGET:1:2:/opt/config/version_history:31ZZ3\nGET:/opt/config/version_history:DONE\n");

        Assert.Equal("Version: 2.1", Version);
        Assert.Equal(2001, Get<int>("currentver"));
    }
}
