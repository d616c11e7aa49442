/*
 * Base class for all UI tests. Each test rebuilds the panel folder, creates and shows the form on
 * the test thread, and reaches its private fields by reflection. The form's work runs through the
 * message loop, so tests poll with WaitFor, which pumps events. A WinForms timer answers modal
 * dialogs, because its ticks still run inside a dialog's own message loop. Tests run one at a time
 * because they share the panel folder, the serial port and Console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives Form1 as Program creates it, shown, against the panel stand-in on /dev/ttyS90 that
/// stubs/panel/start.sh runs over the folder it exports as PANEL_ROOT. Each test starts from a
/// fresh copy of stubs/panel/root. Modal dialogs are answered by a timer: a message box is noted
/// and closed, a file dialog gets the next of FileAnswers typed into it (none: cancelled).
/// </summary>
public abstract class ToolTest : IDisposable
{
    /// <summary>
    /// Four folders above the test build output, where src and stubs are found.
    /// </summary>
    protected static readonly string Top = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    protected static readonly string Panel = Environment.GetEnvironmentVariable("PANEL_ROOT");
    protected readonly Form1 Form;
    protected readonly string Work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    protected readonly Queue<string> FileAnswers = new Queue<string>();
    protected readonly List<string> Messages = new List<string>();
    protected readonly List<string> DialogNames = new List<string>();
    protected readonly List<string> DialogFilters = new List<string>();
    protected readonly List<string> Statuses = new List<string>();
    readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };

    protected ToolTest()
    {
        string root = Path.Combine(Top, "stubs/panel/root");
        // PANEL_ROOT must already exist, or Delete throws. The copied paths keep their leading
        // slash, which PanelFile strips.
        Directory.Delete(Panel, true);
        foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PanelFile(file.Substring(root.Length))));
            File.Copy(file, PanelFile(file.Substring(root.Length)));
        }
        Directory.CreateDirectory(Work);

        Form = new Form1();
        // label3 is the job status line; every text it takes is kept, so intermediate values can
        // be checked after a job ends.
        Get<Label>("label3").TextChanged += (s, e) => Statuses.Add(((Label)s).Text);
        answerer.Tick += Answer;
        answerer.Start();
        Form.Show();
        Application.DoEvents();
    }

    void Answer(object sender, EventArgs e)
    {
        // The newest open form other than the tool's own is taken as the dialog.
        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form);
        if (dialog == null)
        {
            return;
        }
        // Message boxes are recognised by a private msgbox_text field and logged as caption,
        // colon, text. Any other form is treated as a file dialog, whose private owner field gives
        // the FileDialog.
        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (text != null)
        {
            Messages.Add(dialog.Text + ": " + text.GetValue(dialog));
            dialog.Close();
            return;
        }
        FileDialog owner = (FileDialog)dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        DialogNames.Add(owner.FileName);
        DialogFilters.Add(owner.Filter);
        if (FileAnswers.Count == 0)
        {
            dialog.Close();
            return;
        }
        // The name box is the last control whose type is exactly ComboBox, not a subclass; the
        // answer is typed there and the accept button is pressed.
        dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = FileAnswers.Dequeue();
        dialog.AcceptButton.PerformClick();
    }

    public void Dispose()
    {
        // The timer is disposed first so no dialog is answered while the form closes. DoEvents
        // then lets the close, which also closes the port, finish before Work is deleted.
        answerer.Dispose();
        Form.Close();
        Application.DoEvents();
        Directory.Delete(Work, true);
    }

    protected T Get<T>(string name)
    {
        // GetField returns null for an unknown or public field name, so such a name ends in a
        // NullReferenceException.
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    protected void Click(string button)
    {
        Get<Button>(button).PerformClick();
    }

    protected void Show(string tab)
    {
        Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>(tab);
    }

    protected string Status
    {
        get { return Get<Label>("label2").Text; }
    }

    protected string Version
    {
        get { return Get<Label>("versionlabel").Text; }
    }

    protected static string PanelFile(string path)
    {
        return Path.Combine(Panel, path.TrimStart('/'));
    }

    /// <summary>Writes a file of the given length in Work and returns its path.</summary>
    protected string MakeFile(string name, int length)
    {
        byte[] data = new byte[length];
        // Seeding with the length makes the content depend only on the length, so two files of
        // equal length are identical.
        new Random(length).NextBytes(data);
        File.WriteAllBytes(Path.Combine(Work, name), data);
        return Path.Combine(Work, name);
    }

    protected void WaitFor(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // The test fails after 15 seconds. DoEvents lets the form's events and timers,
            // including the dialog answerer, run between checks.
            Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    protected void Connect(string version = "2.5\n")
    {
        // This is written before connecting because the tool reads this file as the panel's
        // version; the default gives "Version: 2.5".
        File.WriteAllText(PanelFile("/opt/config/version_history"), version);
        Get<ComboBox>("comboBox1").SelectedItem = "/dev/ttyS90";
        Click("connect_button");
        WaitFor(() => Version != "" && Status == "CONNECTED ");
    }
}
