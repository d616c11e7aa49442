using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ConnectionTests : ToolTest
{
    static readonly string[] PanelButtons =
    {
        "update_button", "file_upload_button", "scr_upload_button", "scr_remove_button",
        "upload_images_button", "remove_slideshow_button", "upload_icons_button", "remove_icons_button",
        "listfunctionsbutton", "uploadfunction", "remove_function_button", "upload_snapshot_button",
        "screenshot_button", "make_snapshot_button", "trouble",
    };

    [Fact]
    public void ChoosingAPortTurnsConnectOnAndBackOff()
    {
        ComboBox ports = Get<ComboBox>("comboBox1");
        // The list starts with a placeholder entry, followed by the port names the system reports,
        // in that order.
        Assert.Equal(new[] { "Choose COM-Port" }.Concat(SerialPort.GetPortNames()), ports.Items.Cast<string>());
        Assert.Equal("UNCONNECTED ", Status);
        Assert.False(Get<Button>("connect_button").Enabled);

        ports.SelectedItem = "/dev/ttyS90";
        Assert.True(Get<Button>("connect_button").Enabled);

        // Index 0 is the placeholder, so going back to it disables Connect again.
        ports.SelectedIndex = 0;
        Assert.False(Get<Button>("connect_button").Enabled);
    }

    [Fact]
    public void ConnectReadsTheVersionAndDisconnectGoesIdle()
    {
        Connect();
        Assert.Equal("Version: 2.5\n", Version);
        Assert.All(PanelButtons, b => Assert.True(Get<Button>(b).Enabled, b));
        Assert.Equal("Disconnect", Get<Button>("connect_button").Text);

        // While connected, the same button disconnects; the status text keeps its trailing space.
        Click("connect_button");
        Assert.Equal("UNCONNECTED ", Status);
        Assert.Equal("", Version);
        Assert.All(PanelButtons, b => Assert.False(Get<Button>(b).Enabled, b));
        Assert.Equal("Connect", Get<Button>("connect_button").Text);

        Connect();
        Assert.Equal("Version: 2.5\n", Version);

        // The port is fetched before Close so it can still be checked afterwards.
        SerialPort port = Get<SerialPort>("serialPort1");
        Form.Close();
        Assert.False(port.IsOpen);
    }
}
