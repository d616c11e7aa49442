using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SendJobTests : ToolTest
{
    [Fact]
    public void UpdateSendsTheBuiltInImageAndTheVersionRises()
    {
        // The built-in image is the resource file in the source tree; its length appears in the
        // final progress status, with no space before Byte.
        long size = new FileInfo(Path.Combine(Top, "src/Resources/update.tgz")).Length;
        Connect();

        Click("update_button");
        WaitFor(() => Version == "Version: 2.8\n");

        // The image raises version_history to 2.8, which the tool reads back after the update.
        Assert.Equal("2.8\n", File.ReadAllText(PanelFile("/opt/config/version_history")));
        Assert.Contains("UPD: 100 % of " + size + "Byte", Statuses);
        Assert.Contains("READY", Statuses);
    }

    [Fact]
    public void UploadFileChecksTheFolderAndPutsTheFileThere()
    {
        string file = MakeFile("data.bin", 100);
        Connect();

        Click("file_upload_button");
        Get<TextBox>("textBox1").Text = "/opt/x";
        FileAnswers.Enqueue(file);
        Click("file_upload_button");
        // Messages holds caption plus text, so the leading colon means both boxes have an empty
        // caption. The first box is for the empty folder field, the second for a folder without a
        // trailing slash.
        Assert.Equal(new[] { ": You must specify the destination folder", ": Folders must end with a \"/\"" }, Messages);

        Get<TextBox>("textBox1").Text = "/opt/x/";
        FileAnswers.Enqueue(file);
        Click("file_upload_button");
        Assert.Equal("WRITING", Status);
        WaitFor(() => Status == "READY");

        Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(PanelFile("/opt/x/data.bin")));
        // GetFiles is not recursive here, so this checks that nothing was written directly in /opt
        // beside the target folder.
        Assert.Empty(Directory.GetFiles(PanelFile("/opt")));
    }

    [Fact]
    public void ScreensaverIsPutAsScrJpgAndRemoved()
    {
        string file = MakeFile("holiday.png", 70);
        // Whatever the chosen file is called, it is stored under this fixed name.
        string screensaver = PanelFile("/opt/images/usr/screensaver/static/scr.jpg");
        Connect();

        Show("tabPage2");
        FileAnswers.Enqueue(file);
        Click("scr_upload_button");
        WaitFor(() => Status == "READY");
        Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(screensaver));

        Show("tabPage2");
        Click("scr_remove_button");
        WaitFor(() => !File.Exists(screensaver));
    }

    [Theory]
    [InlineData("tabPage3", "upload_images_button", "remove_slideshow_button", "/opt/images/usr/screensaver/slideshow/")]
    [InlineData("tabPage4", "upload_icons_button", "remove_icons_button", "/opt/icons/usr/")]
    public void SeveralFilesArePutOneAfterTheOtherAndRemovedAll(string tab, string upload, string remove, string folder)
    {
        string[] files = { MakeFile("a.png", 40), MakeFile("b.png", 64), MakeFile("c.png", 5) };
        Connect();

        Show(tab);
        // A multi-select answer is one string of quoted paths separated by spaces, typed into the
        // dialog's name box.
        FileAnswers.Enqueue(string.Join(" ", files.Select(f => "\"" + f + "\"")));
        Click(upload);
        // c.png is the last of the three, so its arrival together with READY marks the end of the
        // queue.
        WaitFor(() => File.Exists(PanelFile(folder + "c.png")) && Status == "READY");
        Assert.All(files, f => Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(PanelFile(folder + Path.GetFileName(f)))));

        Show(tab);
        Click(remove);
        WaitFor(() => Directory.GetFiles(PanelFile(folder)).Length == 0);
    }

    [Fact]
    public void LogicListsUploadsAndRemovesFunctions()
    {
        string[] scripts = { MakeFile("a.lua", 30), MakeFile("b.lua", 90) };
        ListBox list = Get<ListBox>("functions_listbox");
        string folder = "/opt/bin/logic/functions/";
        Connect();

        Show("tabPage5");
        // The panel folder starts with a tst.lua that is never listed, while light.lua is listed.
        WaitFor(() => list.Items.Cast<string>().SequenceEqual(new[] { "light.lua" }));

        FileAnswers.Enqueue("\"" + scripts[0] + "\" \"" + scripts[1] + "\"");
        Click("uploadfunction");
        WaitFor(() => File.Exists(PanelFile(folder + "b.lua")) && Status == "READY");
        Assert.Equal(File.ReadAllBytes(scripts[0]), File.ReadAllBytes(PanelFile(folder + "a.lua")));

        Show("tabPage5");
        WaitFor(() => list.Items.Cast<string>().SequenceEqual(new[] { "a.lua", "b.lua", "light.lua" }));

        // Two selected items are removed in one click; tst.lua, which is never listed, stays on
        // the panel.
        list.SelectedItems.Add("a.lua");
        list.SelectedItems.Add("light.lua");
        Click("remove_function_button");
        WaitFor(() => list.Items.Cast<string>().SequenceEqual(new[] { "b.lua" }));
        Assert.Equal(new[] { "b.lua", "tst.lua" }, Directory.GetFiles(PanelFile(folder)).Select(Path.GetFileName).OrderBy(n => n));

        // A file added directly on the panel shows up once the list button asks the panel again.
        File.WriteAllText(PanelFile(folder + "c.lua"), "-- c");
        Click("listfunctionsbutton");
        WaitFor(() => list.Items.Cast<string>().SequenceEqual(new[] { "b.lua", "c.lua" }));
    }

    [Fact]
    public void UploadSnapshotSendsTheChosenUpdateFile()
    {
        string source = Path.Combine(Work, "tree");
        Directory.CreateDirectory(Path.Combine(source, "opt/new"));
        File.WriteAllText(Path.Combine(source, "opt/new/file.txt"), "from the update\n");
        string update = Path.Combine(Work, "update-new.tgz");
        Process.Start("tar", "-czf " + update + " -C " + source + " opt").WaitForExit();
        Connect();

        Show("tabPage7");
        FileAnswers.Enqueue(update);
        Click("upload_snapshot_button");
        WaitFor(() => Get<Label>("label3").Text == "READY");

        Assert.Equal(new[] { "Update(*.tgz)|update*.tgz" }, DialogFilters);
        Assert.Contains(Statuses, s => s.StartsWith("UPD: ") && s.EndsWith(" % of " + new FileInfo(update).Length + "Byte"));
        Assert.Equal("from the update\n", File.ReadAllText(PanelFile("/opt/new/file.txt")));
    }
}

public class SendRuleTests : ToolTest
{
    [Theory]
    [InlineData("2.1\n", null)]
    [InlineData("2.2\n", "built-in")]
    [InlineData("2.8\n", "chooser")]
    public void UpdateTakesTheBuiltInImageOnlyFrom22To27(string version, string expected)
    {
        // The rows cover three versions: 2.1 takes neither path, 2.2 sends the built-in image (a
        // status starting with "Start " appears), and 2.8 opens the file chooser, which is
        // cancelled because no answer is queued.
        Connect(version);

        Click("update_button");
        if (expected == "built-in")
        {
            // Waiting for the new version lets the built-in transfer finish before the form is
            // disposed.
            WaitFor(() => Version == "Version: 2.8\n");
        }
        Assert.Equal(expected == "built-in", Statuses.Any(s => s.StartsWith("Start ")));
        Assert.Equal(expected == "chooser", DialogFilters.Contains("Update(*.tgz)|update*.tgz"));
    }

    [Fact]
    public void ButtonsAreOffWhileATransferRunsAndOnAtItsDone()
    {
        string file = MakeFile("data.bin", 100);
        Button[] buttons = Get<TabPage>("tabPage1").Controls.OfType<Button>().ToArray();
        bool anyOnDuringTransfer = false;
        int transferLines = 0;
        Get<Label>("label2").TextChanged += (s, e) =>
        {
            // Only status texts made of digits count as transfer lines; during each one, every
            // tabPage1 button and the port box must be disabled.
            if (Status.All(char.IsDigit))
            {
                transferLines++;
                anyOnDuringTransfer |= buttons.Any(b => b.Enabled) || Get<ComboBox>("comboBox1").Enabled;
            }
        };
        Connect();

        Get<TextBox>("textBox1").Text = "/opt/x/";
        FileAnswers.Enqueue(file);
        Click("file_upload_button");
        WaitFor(() => Status == "READY");

        // The 100-byte upload yields four such numeric statuses.
        Assert.Equal(4, transferLines);
        Assert.False(anyOnDuringTransfer);
        Assert.All(buttons, b => Assert.True(b.Enabled, b.Name));
    }

    [Fact]
    public void AQueuedFileThatCannotBeOpenedDropsTheRestOfTheQueue()
    {
        string[] files = { MakeFile("a.png", 40), MakeFile("b.png", 64), MakeFile("c.png", 5) };
        string folder = PanelFile("/opt/icons/usr/");
        Connect();

        Show("tabPage4");
        FileAnswers.Enqueue(string.Join(" ", files.Select(f => "\"" + f + "\"")));
        Click("upload_icons_button");
        // b.png is deleted right after the click, before the queue reaches it, so opening it
        // fails.
        File.Delete(files[1]);
        WaitFor(() => Messages.Count == 1);
        Assert.StartsWith("Open error: ", Messages[0]);
        Assert.EndsWith("Cannot open " + files[1], Messages[0]);

        // Loading the function list waits for a later panel exchange; after that, only a.png may
        // be on the panel, which shows that c.png was dropped along with b.png.
        Show("tabPage5");
        WaitFor(() => Get<ListBox>("functions_listbox").Items.Count > 0);
        Assert.Equal(new[] { "a.png" }, Directory.GetFiles(folder).Select(Path.GetFileName));
    }
}
