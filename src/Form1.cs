/*
 * Drives a device over a serial line with a line-based text protocol. Button handlers write
 * commands such as put, get, rm, ls, update and snapshot. The serial thread gathers each reply
 * into RxString, and TestRx parses it line by line on the UI thread. Uploads go out as lines of up
 * to 32 bytes in hex, one line each time a START or CONT reply arrives, and PUT:DONE moves the
 * filelist queue on to its next file. Downloads collect hex lines into fileb until a GET line
 * ending in DONE, which then sets the version or opens a save dialog. set_connection_active
 * switches the enabled controls for each connstate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Linq;

using WindowsFormsApplication1.Properties;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// UI states. CHOOSE means no port is picked, IDLE means a port is picked but closed,
        /// CONNECTED means the port is open and ready, and BUSY means a transfer is running.
        /// </summary>
        enum connstate { CHOOSE, IDLE, CONNECTED, BUSY };

        /// <summary>
        /// Versions use the major * 1000 + minor form built in TestRx. The embedded update is
        /// offered only while currentver is at least minver and below actver.
        /// </summary>
        int actver = 2008;
        int minver = 2002;
        /// <summary>
        /// Scratch space for put_updline, which fills only its first 32 bytes on each call.
        /// </summary>
        byte[] buffer = new byte[128];
        /// <summary>
        /// Bytes decoded from the hex data lines of the current get. A GET line ending in START
        /// clears it, and the GET DONE handler reads it.
        /// </summary>
        List<byte> fileb  = new List<byte>();
        /// <summary>
        /// Received text not yet parsed. The serial thread appends to it and TestRx empties it once
        /// it ends in a newline or "DONE".
        /// </summary>
        string RxString;
        /// <summary>
        /// Guards RxString, which serial-port threads append to while TestRx takes it on the UI
        /// thread.
        /// </summary>
        object rxlock = new object();
        /// <summary>
        /// Count of bytes already sent in the current update or put. It is reset to 0 before the
        /// first line of each transfer and drives the progress text.
        /// </summary>
        int txindex;
        /// <summary>
        /// Starts as BUSY so that the first set_connection_active(CHOOSE) call in the constructor
        /// is not skipped as a repeat.
        /// </summary>
        connstate current_constate = connstate.BUSY;
        /// <summary>
        /// Local paths still to upload. upload_files takes the head each time, so an empty list
        /// ends the PUT:DONE chain.
        /// </summary>
        List<string> filelist = new List<string>();
        /// <summary>
        /// Remote folder of the upload in progress. PUT:DONE passes it back to upload_files so that
        /// every queued file lands in the same folder.
        /// </summary>
        string upload_dir = @"/tmp/";
        /// <summary>
        /// 0 means the version is unknown. In that state an OK reply requests
        /// /opt/config/version_history.
        /// </summary>
        int currentver = 0;
        /// <summary>
        /// Picks the source for UPDATE:START and UPDATE:CONT lines: strm when true, the embedded
        /// update resource when false.
        /// </summary>
        bool update_from_file;

        /// <summary>
        /// Source of the file being put. put_file_line closes it and sets it to null once a read
        /// returns no bytes, and Disconnect does the same.
        /// </summary>
        public Stream strm;

        public Form1()
        {
            InitializeComponent();

            // Item 0 is a placeholder, so real ports start at index 1.
            // comboBox1_SelectedIndexChanged relies on this.
            this.comboBox1.Items.Add("Choose COM-Port");
            // This sets SelectedIndex to 0, which raises SelectedIndexChanged. The nested call
            // returns at once because current_constate has already been updated.
            set_connection_active(connstate.CHOOSE);

            string[] ports = SerialPort.GetPortNames();
            foreach(string port in ports)
            {
                this.comboBox1.Items.Add(port);
            }

            // Closes the port when the window closes.
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);

            openFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.InitialDirectory = Application.StartupPath;

            // Dialogs go back to the process's working folder after closing, which stops a file
            // choice from changing relative paths.
            openFileDialog1.RestoreDirectory = true;
            saveFileDialog1.RestoreDirectory = true;

            // Clears the designer's default name so the first open dialog starts with an empty
            // file name.
            openFileDialog1.FileName = "";

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Index 0 is the "Choose COM-Port" placeholder, so only a real port allows Connect.
            if (cb.SelectedIndex > 0)
            {
                set_connection_active(connstate.IDLE);
            }
            else
            {
                set_connection_active(connstate.CHOOSE);
            }
        }

        /// <summary>
        /// Sends the next chunk of the embedded update resource as one hex line and moves txindex
        /// forward. "DONE" is written straight after the last chunk. For example, a 70-byte
        /// resource goes out as lines of 32, 32 and 6 bytes, and the third call also sends DONE.
        /// </summary>
        private void put_updline()
        {
            int nob = 32;
            // The last chunk is shorter than 32 bytes. With 70 bytes and txindex at 64, nob
            // becomes 6.
            if( Resources.update.Length - txindex < 32 )
            {
                nob = Resources.update.Length - txindex;
            }

            string s = "";

            // Each byte becomes two uppercase hex digits, so the bytes 0x0A and 0xFF give "0AFF".
            // A full chunk is 64 characters plus the newline.
            for (int i = 0; i < nob; i++ )
            {
                buffer[i] = Resources.update[txindex++];
                s += buffer[i].ToString("X2");
            }
            s = s + "\n";

            serialPort1.Write(s);

            // Checked after the data line so that DONE follows the final chunk in the same reply.
            if (Resources.update.Length <= txindex)
            {
                serialPort1.Write("DONE\n");
            }

            // Integer percent. With 1000 bytes and txindex at 64, this gives 6.
            int percent = txindex * 100 / Resources.update.Length;

            print_label_status("UPD: " + percent + " % of " + Resources.update.Length + "Byte");
        }

        /// <summary>
        /// Reads up to 32 bytes from strm and sends them as one hex line. Unlike put_updline, DONE
        /// is sent on the following call, when Read returns no bytes, and that call also closes
        /// strm.
        /// </summary>
        private void put_file_line()
        {
            // Local buffer that hides the buffer field. Each call uses a new 32-byte array.
            byte[] buffer = new byte[32];
            // Nothing is sent when no file is open, for example after DONE has already been
            // written.
            if (strm == null)
            {
                return;
            }

            int nob = strm.Read(buffer, 0, 32);
            // End of file. DONE goes out instead of a data line, and the stream is released so
            // that later CONT replies do nothing.
            if (nob <= 0)
            {
                serialPort1.Write("DONE\n");
                strm.Close();
                strm = null;
                return;
            }

            string s = "";
            for (int i = 0; i < nob; i += 1)
            {
                s += buffer[i].ToString("X2");
            }

            s = s + "\n";

            serialPort1.Write(s);

            // Progress for file uploads is a plain running byte count, not a percent.
            txindex += nob;

            print_label_status("" + txindex  );
        }



        
        /// <summary>
        /// Runs on the UI thread through Invoke. It parses every complete reply line and drives the
        /// transfer state machine. A line may match both the START/DONE test and the later branch
        /// chain. For example, "PUT:START" first sets BUSY and then sends the first data line.
        /// </summary>
        private void TestRx(object sender, EventArgs e)
        {
            string s;
            // The test and the take happen under the same lock, so no text appended by the serial
            // thread between them is lost.
            lock (rxlock)
            {
                // A reply that ends mid-line is left in RxString until more data completes it.
                if (!RxString.EndsWith("\n") && !RxString.EndsWith("DONE"))
                {
                    return;
                }
                s = RxString;
                RxString = "";
            }

            // Each line is trimmed, so "\r\n" endings and empty pieces after the last newline are
            // ignored.
            foreach (string line in s.Split('\n'))
            {
                string l = line.Trim();
                if (l.Equals(""))
                {
                    continue;
                }
                // Any line ending in START marks a transfer as running and disables the buttons.
                if (l.EndsWith("START"))
                {
                    set_connection_active(connstate.BUSY);
                }
                else if (l.EndsWith("DONE"))
                {
                        // Any line ending in DONE returns to CONNECTED, including UPDATE:DONE,
                        // PUT:DONE, LS:DONE and GET DONE lines.
                        set_connection_active(connstate.CONNECTED);
                        // Re-enables Update only for a version in [minver, actver). For example,
                        // 2.5 gives 2005, which enables it, while 2.8 gives 2008, which does not.
                        if (currentver < actver && currentver > (minver - 1) )
                        {
                            this.update_button.Enabled = true;
                        }
                }
                
                // This chain is separate from the START/DONE test above, so the lines handled
                // below are matched again here.
                if (l.StartsWith("OK"))
                {
                    set_connection_active(connstate.CONNECTED);
                    // A version is fetched only once per connection. connect_button_Click resets
                    // currentver to 0 when the port closes.
                    if (currentver == 0)
                    {
                        serialPort1.Write("get /opt/config/version_history\n");
                    }
                }

                else if (l.Equals("UPDATE:START"))
                {
                    // Each update restarts at byte 0 of its source.
                    txindex = 0;                    
                    // The file branch reports progress in label3, while put_updline reports
                    // through print_label_status.
                    if (update_from_file)
                    {
                        put_file_line();
                        
                            // put_file_line has already released a file with no data.
                            int size = strm == null ? 0 : (int)strm.Length;
                            if (size != 0)
                            {
                                // Percent after the first line. For a 3200-byte file with txindex
                                // at 32, this gives 1.
                                int percent = txindex * 100 / size;
                                label3.Text = "UPD: " + percent + " % of " + size + "Byte";
                            }
                            
                                                        
                    }
                    else
                    {
                        // Sends the first chunk of the embedded resource.
                        put_updline();
                    }
                }
                else if (l.Equals("UPDATE:CONT"))
                {
                    // Each CONT reply asks for exactly one more line from the active source.
                    if (update_from_file)
                    {
                        put_file_line();
                    }
                    else
                    {
                        put_updline();
                    }
                }
                else if (l.Equals("UPDATE:DONE"))
                {
                    if (update_from_file)
                    {
                        // Clears the flag so that a later update uses the embedded resource again
                        // unless a file is chosen.
                        update_from_file = false;
                        label3.Text = "READY";
                    }
                    else
                    {
                        print_label_status("READY");
                        // After an embedded update the version is treated as unknown and read
                        // again, which re-evaluates the Update button and the snapshot button.
                        currentver = 0;
                        serialPort1.Write("get /opt/config/version_history\n");
                    }
                }
                else if (l.Equals("LS:START"))
                {
                    print_label_status("LS");
                }
                else if (l.Equals("LS:DONE"))
                {
                    print_label_status("READY");
                }
                else if (l.StartsWith("LS:"))
                {
                    // Expected form "LS:<index>:<folder>:<name>". Only entries of the logic
                    // functions folder are shown.
                    string[] fields = l.Split(':');
                    if (fields[2].Equals("/opt/bin/logic/functions"))
                    {
                        // Index 0 starts a new listing, so the old entries are cleared first.
                        if (fields[1].Equals("0"))
                        {
                            functions_listbox.Items.Clear();
                        }
                        // tst.lua is never listed, so it cannot be selected for removal.
                        if (!fields[3].Equals("tst.lua"))
                        {
                            functions_listbox.Items.Add(fields[3]);
                        }
                    }
                }
                else if (l.StartsWith("PUT:"))
                {
                    if (l.EndsWith("START"))
                    {
                        // Each put starts its byte count at 0. strm must already be open, either
                        // from upload_files or from scr_upload_button_Click.
                        txindex = 0;
                        put_file_line();
                    }
                    else if (l.Equals("PUT:CONT"))
                    {
                        put_file_line();
                    }
                    else if (l.Equals("PUT:DONE"))
                    {
                        print_label_status("READY");
                        // This newline is sent before upload_files writes its own newline and the
                        // next put command.
                        serialPort1.Write("\n");
                        // check for more files
                        upload_files(upload_dir);
                    }
                }
                else if (l.StartsWith("GET"))
                {
                    // GET lines are split on ':'. The path position depends on how many fields the
                    // line has, as handled below.
                    string[] fields = l.Split(':');
                    if (l.EndsWith("START"))
                    {
                        // A new download starts with an empty fileb.
                        fileb.Clear();
                    }
                    else if (l.EndsWith("DONE"))
                    {
                        // A GET line ending in DONE decides by its path what the collected bytes
                        // become: the version text or a file saved by the user.
                        if (fields[1].Equals("/opt/config/version_history"))
                        {
                            byte[] buffer = fileb.ToArray();
                            Encoding enc      = Encoding.ASCII;
                            String text     = enc.GetString(buffer);
                            
                            // With no data, the version label keeps the empty text that
                            // connect_button_Click set.
                            if (fileb.Count > 0)
                            {
                                this.versionlabel.Text = "Version: " + text;
                            }

                            // For example, "2.8" splits into "2" and "8", giving 2008, while "3"
                            // alone gives 3, and no data or a part that is not a number leaves the
                            // version unknown. int.TryParse accepts trailing whitespace such as a
                            // closing newline.
                            string[] nums = text.Split('.');
                            int major = 0, minor = 0;
                            if(nums.Count() != 0 && int.TryParse(nums[0], out major) && (nums.Count() < 2 || int.TryParse(nums[1], out minor)))
                            {
                                currentver = major;
                                if (nums.Count() > 1)
                                {
                                    currentver = 1000 * currentver + minor;
                                }
                                set_connection_active(connstate.CONNECTED);
                                // Snapshots are allowed only above 1008. For example, 1.9 gives
                                // 1009, which is allowed, while 1.8 gives 1008, which is not.
                                this.make_snapshot_button.Enabled = (currentver > 1008);
                            }
                            
                        }
                        else if (fields[1].Equals("/opt/config/knx_config"))
                        {
                            // The knx_config download is saved where the user chooses and then
                            // offered as a mail attachment.
                            saveFileDialog1.FileName = "knx_config";
                            // If the dialog is cancelled, the downloaded bytes are not kept
                            // anywhere.
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
							{
		                        Stream strm = saveFileDialog1.OpenFile();
		                        byte[] buffer = fileb.ToArray();

		                        strm.Write(buffer, 0, buffer.Length);
		                        strm.Close();

								// Passes the saved file's path to the mail helper as an
								// attachment, together with a recipient and a subject that
								// includes the version label.
								SendFileTo.MAPI mail = new SendFileTo.MAPI();
								mail.AddAttachment(saveFileDialog1.FileName);
								mail.AddRecipientTo("info@panelvendor.example");
								mail.SendMailPopup("servicemail to panelvendor", "KNX Config " + versionlabel.Text);
		                    	saveFileDialog1.InitialDirectory =  saveFileDialog1.FileName;
							}
                        }
                        else if (fields[1].Equals("snapshot"))
                        {
							
                            // Snapshot, ppm and png downloads all follow the same steps: suggest a
                            // name, let the user pick where to save, and write fileb as it is.
                            saveFileDialog1.FileName = "snapshot";
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                Stream strm = saveFileDialog1.OpenFile();
                                byte[] buffer = fileb.ToArray();
                                strm.Write(buffer, 0, buffer.Length);
                                strm.Close();
		                    	saveFileDialog1.InitialDirectory =  saveFileDialog1.FileName;
                            }
                        }
                        else if (fields[1].Equals("/tmp/screenshot.ppm"))
                        {
							
                            saveFileDialog1.FileName = "screenshot.ppm";
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                Stream strm = saveFileDialog1.OpenFile();
                                byte[] buffer = fileb.ToArray();
                                strm.Write(buffer, 0, buffer.Length);
                                strm.Close();
		                    	saveFileDialog1.InitialDirectory =  saveFileDialog1.FileName;
                            }
                        }
                        else if (fields[1].Equals("/tmp/screenshot.png"))
                        {
							
                            saveFileDialog1.FileName = "screenshot.png";
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                Stream strm = saveFileDialog1.OpenFile();
                                byte[] buffer = fileb.ToArray();
                                strm.Write(buffer, 0, buffer.Length);
                                strm.Close();
		                    	saveFileDialog1.InitialDirectory =  saveFileDialog1.FileName;
                            }
                        }


                    }
                    else if (fields.Length > 4)
                    {
                        // Lines with more than four fields carry the path in field 3 and the hex
                        // data in field 4.
                        if (fields[3].Equals("/opt/config/version_history"))
                        {
                            try
                            {
                                // Exceptions are swallowed, so a line that cannot be parsed adds
                                // no bytes and the transfer goes on.
                                line_to_data(fields[4]);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[3].Equals("/opt/config/knx_config"))
                        {
                            try
                            {
                                // The received-byte count is shown on the Troubleshooting tab.
                                line_to_data(fields[4]);
                                this.trouble_received.Text = "Received " + fileb.Count + " Byte";
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[3].Equals("snapshot"))
                        {
                            try
                            {
                                line_to_data(fields[4]);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[3].Equals("/tmp/screenshot.ppm"))
                        {
                            try
                            {
                                line_to_data(fields[4]);
                                print_label_status("Received " + fileb.Count + " Byte");
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[3].Equals("/tmp/screenshot.png"))
                        {
                            try
                            {
                                line_to_data(fields[4]);
                                print_label_status("Received " + fileb.Count + " Byte");
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // Shorter lines carry the path in field 1 and the hex data in field 2. For
                        // example, "GET:snapshot:0AFF" adds the bytes 0x0A and 0xFF.
                        if (fields[1].Equals("/opt/config/version_history"))
                        {
                            try
                            {
                                line_to_data(fields[2]);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[1].Equals("/opt/config/knx_config"))
                        {
                            try
                            {
                                line_to_data(fields[2]);
                                this.trouble_received.Text = "Received " + fileb.Count + " Byte";
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[1].Equals("snapshot"))
                        {
                            try
                            {
                                line_to_data(fields[2]);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[1].Equals("/tmp/screenshot.ppm"))
                        {
                            try
                            {
                                line_to_data(fields[2]);
                                print_label_status("Received " + fileb.Count + " Byte");
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (fields[1].Equals("/tmp/screenshot.png"))
                        {
                            try
                            {
                                line_to_data(fields[2]);
                                print_label_status("Received " + fileb.Count + " Byte");
                            }
                            catch (System.Exception)
                            {
                            }
                        }

                    }
                }
                else if (!l.StartsWith("\r"))
                {
                    // Any other line is written to the console only, and lines still starting with
                    // "\r" after Trim are dropped.
                    System.Console.WriteLine(l);
                }
            }
        }



        /// <summary>
        /// Decodes pairs of hex digits and appends them to fileb. A pair that is not valid hex is
        /// skipped, and an odd last digit is ignored. For example, "4AZZ3" adds only 0x4A.
        /// </summary>
        private void line_to_data(string s)
        {
            int count = s.Length / 2;
            for (int i = 0; i < count; i++)
            {
                string b = s.Substring(i * 2, 2);
                try
                {
                    fileb.Add(byte.Parse(b, System.Globalization.NumberStyles.AllowHexSpecifier));
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void Form1_FormClosing(object sender, CancelEventArgs e)
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            catch (IOException i)
            {
                MessageBox.Show(i.Message);
            }
        }

        /// <summary>
        /// Runs on a serial-port thread. It appends under rxlock and then calls TestRx on the UI
        /// thread, because TestRx touches controls.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            lock (rxlock)
            {
                string s = serialPort1.ReadExisting();
                RxString = RxString  + s;
            }
            
            // Invoke blocks this thread until TestRx has finished.
            this.Invoke(new EventHandler(TestRx));
        }

        /// <summary>
        /// Inside [minver, actver), the embedded update is sent. At actver or above, a snapshot
        /// file is offered instead. Below minver, nothing happens.
        /// </summary>
        private void update_button_Click(object sender, EventArgs e)
        {
            if (currentver < actver && currentver > (minver-1))
            {
                // Resets the count before the "update" command, so the UPDATE:START reply begins
                // with the first chunk.
                txindex = 0;
                serialPort1.Write("update\n");
                print_label_status("Start " + Resources.update.Length + "Byte");
                update_from_file = false;
                return;
            }

            if (currentver >= actver)
            {
                // From actver on, Update is a shortcut to uploading an update*.tgz file.
                this.upload_snapshot_button_Click(sender, e);
            }
        }

        /// <summary>
        /// Uploads one chosen file to a fixed screensaver path. The stream is opened here, and the
        /// PUT:START reply starts sending it.
        /// </summary>
        private void scr_upload_button_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = false;
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            openFileDialog1.InitialDirectory = openFileDialog1.FileName;

            // Emptying the queue makes the upload_files call on PUT:DONE send nothing further.
            filelist.Clear();
            try
            {
                strm = openFileDialog1.OpenFile();
            }
            catch (Exception ex)
            {
                string message = ex.Message + "\n\n" +
                   "Cannot open " + openFileDialog1.FileName;

                MessageBox.Show
                   (message, "Open error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A blank line is sent before the put command, in the same way as upload_files does.
            serialPort1.Write("\n");
            serialPort1.Write("put /opt/images/usr/screensaver/static/scr.jpg\n");
            print_label_status("WRITING");
        }

        /// <summary>
        /// Uploads one chosen file into the folder typed in textBox1, which must be non-empty and
        /// end with "/". For example, "/opt/x/" and "C:\a\b.txt" give "put /opt/x/b.txt".
        /// </summary>
        private void upload_file_button_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = false;
            if (textBox1.Text.Equals(""))
            {
                MessageBox.Show("You must specify the destination folder");
                return;
            }
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            openFileDialog1.InitialDirectory = openFileDialog1.FileName;
            
            filelist.Clear();
            filelist.Add(openFileDialog1.FileName);
            string remotepath = textBox1.Text;
            if (!remotepath.EndsWith("/"))
            {
                MessageBox.Show("Folders must end with a \"/\"");
                return;
            }
            upload_files(remotepath);

        }

        /// <summary>
        /// Sets the enabled state of every action control for one connstate and updates both status
        /// labels. A repeat call with the current state does nothing.
        /// </summary>
        private void set_connection_active(connstate s)
        {
            if (current_constate == s)
                return;

            // Assigned before the switch, so a SelectedIndexChanged raised inside the switch finds
            // the state equal and returns.
            current_constate = s;
            switch (s)
            {
                case connstate.CHOOSE:
                    this.connect_button.Enabled = false;
                    this.comboBox1.SelectedIndex = 0;
                    this.update_button.Enabled = false;
                    this.file_upload_button.Enabled = false;
                    this.scr_upload_button.Enabled = false;
                    this.scr_remove_button.Enabled = false;
                    this.upload_images_button.Enabled = false;
                    this.remove_slideshow_button.Enabled = false;
                    this.upload_icons_button.Enabled = false;
                    this.remove_icons_button.Enabled = false;
                    this.listfunctionsbutton.Enabled = false;
                    this.uploadfunction.Enabled = false;
                    this.remove_function_button.Enabled = false;
                    this.upload_snapshot_button.Enabled = false;
                    this.make_snapshot_button.Enabled = false;
                    this.screenshot_button.Enabled = false;
                    this.trouble.Enabled = false;
                    // Setting the index here is a repeat of the assignment above. Neither one
                    // re-enters, because the state is already CHOOSE.
                    this.comboBox1.SelectedIndex = 0;
                    this.comboBox1.Enabled = true;
                    this.print_label_status("UNCONNECTED ");

                    break;
                case connstate.IDLE:
                    this.connect_button.Enabled = true;
                    this.update_button.Enabled = false;
                    this.file_upload_button.Enabled = false;
                    this.scr_upload_button.Enabled = false;
                    this.scr_remove_button.Enabled = false;
                    this.upload_images_button.Enabled = false;
                    this.remove_slideshow_button.Enabled = false;
                    this.upload_icons_button.Enabled = false;
                    this.remove_icons_button.Enabled = false;
                    this.listfunctionsbutton.Enabled = false;
                    this.uploadfunction.Enabled = false;
                    this.remove_function_button.Enabled = false;
                    this.upload_snapshot_button.Enabled = false;
                    this.make_snapshot_button.Enabled = false;
                    this.screenshot_button.Enabled = false;
                    this.trouble.Enabled = false;
                    this.comboBox1.Enabled = true;
                    this.connect_button.Text = "Connect";
                    this.print_label_status("UNCONNECTED ");

                    break;
                case connstate.CONNECTED:
                    this.connect_button.Enabled = true;
                    this.update_button.Enabled = true;
                    this.file_upload_button.Enabled = true;
                    this.scr_upload_button.Enabled = true;
                    this.scr_remove_button.Enabled = true;
                    this.upload_images_button.Enabled = true;
                    this.remove_slideshow_button.Enabled = true;
                    this.upload_icons_button.Enabled = true;
                    this.remove_icons_button.Enabled = true;
                    this.listfunctionsbutton.Enabled = true;
                    this.uploadfunction.Enabled = true;
                    this.remove_function_button.Enabled = true;
                    this.upload_snapshot_button.Enabled = true;
                    this.screenshot_button.Enabled = true;
                    // Only Make Snapshot depends on the version, using the same threshold as in
                    // TestRx.
                    this.make_snapshot_button.Enabled = (currentver > 1008);
                    this.trouble.Enabled = true;
                    this.comboBox1.Enabled = false;
                    this.connect_button.Text = "Disconnect";
                    this.print_label_status("CONNECTED ");
                    break;
                // Disables every action, including Connect, until a line ending in DONE or
                // starting with OK returns to CONNECTED.
                case connstate.BUSY:
                    this.connect_button.Enabled = false;
                    this.update_button.Enabled = false;
                    this.file_upload_button.Enabled = false;
                    this.scr_upload_button.Enabled = false;
                    this.scr_remove_button.Enabled = false;
                    this.upload_images_button.Enabled = false;
                    this.remove_slideshow_button.Enabled = false;
                    this.upload_icons_button.Enabled = false;
                    this.remove_icons_button.Enabled = false;
                    this.listfunctionsbutton.Enabled = false;
                    this.uploadfunction.Enabled = false;
                    this.remove_function_button.Enabled = false;
                    this.comboBox1.Enabled = false;
                    this.upload_snapshot_button.Enabled = false;
                    this.make_snapshot_button.Enabled = false;
                    this.screenshot_button.Enabled = false;
                    this.trouble.Enabled = false;
                    this.print_label_status("BUSY ");
                    break;
            }
        }

        /// <summary>
        /// Toggles the port based on the button text, which set_connection_active switches between
        /// "Connect" and "Disconnect". Afterwards it sets the state from port.IsOpen, so a failed
        /// open falls back to IDLE.
        /// </summary>
        private void connect_button_Click(object sender, EventArgs e)
        {

            SerialPort port = this.serialPort1;

            if( this.connect_button.Text.Equals("Connect") )
            {
                // Index 0 is never reached here, because the placeholder choice keeps this button
                // disabled.
                port.PortName = comboBox1.SelectedItem.ToString();
                port.BaudRate = 9600;

                try
                {
                    // An open failure is only written to the console, and the IsOpen check below
                    // then selects IDLE.
                    port.Open();
                    port.Handshake = Handshake.None;
                    // Discards any bytes already waiting before the session starts.
                    port.ReadExisting();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
            else
            {
                try
                {
                    port.Close();
                    port.Dispose();
                }
                catch (IOException i)
                {
                    MessageBox.Show(i.Message);
                }
                // A file still waiting for the panel's START is released.
                if (strm != null)
                {
                    strm.Close();
                    strm = null;
                }
            }
            // The version and any half-collected download are cleared on both connect and
            // disconnect.
            this.versionlabel.Text = "";
            fileb.Clear();

            if (port.IsOpen)
            {
                port.ReadExisting();
                set_connection_active(connstate.CONNECTED);
                // The newline sent here prompts the reply that TestRx handles. A line starting
                // with OK there requests the version.
                port.Write("\n");
            }
            else
            {
                set_connection_active(connstate.IDLE);
                this.comboBox1.Enabled = true;
                // Forces the version query again on the next connection.
                currentver = 0;
            }
        }

        /// <summary>
        /// Shared by the screensaver, slideshow and icon remove buttons. Each button's Tag holds
        /// the remote path, which may include a "*" wildcard, and the path is sent as an rm
        /// command.
        /// </summary>
        private void delete_button_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button b = (System.Windows.Forms.Button)sender;

            string s = "rm " + b.Tag.ToString() + "\n";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(s);
            }
        }

        /// <summary>
        /// Queues every selected image and starts the upload chain into the slideshow folder.
        /// </summary>
        private void upload_images_button_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = true;
            // Cleared before the dialog, so a cancel leaves an empty queue.
            filelist.Clear();
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            openFileDialog1.InitialDirectory = openFileDialog1.FileName;

            foreach (string file in openFileDialog1.FileNames)
            {
                filelist.Add(file);
            }
            upload_files("/opt/images/usr/screensaver/slideshow/");
        }

        /// <summary>
        /// Queues every selected icon and starts the upload chain into the user icons folder.
        /// </summary>
        private void upload_icons_button_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = true;
            filelist.Clear();
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            openFileDialog1.InitialDirectory = openFileDialog1.FileName;

            foreach (string file in openFileDialog1.FileNames)
            {
                filelist.Add(file);
            }
            upload_files("/opt/icons/usr/");

        }

        /// <summary>
        /// Opens the head of filelist, removes it from the queue and sends a put for dir plus its
        /// file name. For example, "/opt/icons/usr/" and "C:\i\a.png" give "put
        /// /opt/icons/usr/a.png". PUT:DONE calls this again until the queue is empty.
        /// </summary>
        private void upload_files(string dir)
        {
            // Saved so that the PUT:DONE handler can continue with the same folder.
            upload_dir = dir;
            // Switches to the first tab, whose label2 shows the transfer status.
            this.tabControl1.SelectedIndex = 0;
            if (filelist.Count() != 0)
            {
                string fname = Path.GetFileName(filelist.ElementAt(0));
                string remotepath = dir + fname;
                try
                {
                    strm = new FileStream(filelist.ElementAt(0), FileMode.Open, FileAccess.Read);
                    // Removed only after the open succeeds, so the catch block can still name the
                    // file.
                    filelist.RemoveAt(0);
                }
                catch (Exception ex)
                {
                    string message = ex.Message + "\n\n" +
                       "Cannot open " + filelist.ElementAt(0);

                    MessageBox.Show
                       (message, "Open error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A file that cannot be opened drops the rest of the queue.
                    filelist.Clear();
                    return;
                }

                serialPort1.Write("\n");

                serialPort1.Write("put " + remotepath + "\n");
                print_label_status("WRITING");
            }
        }

        /// <summary>
        /// Resets the received count and requests knx_config. TestRx collects the data and saves
        /// and mails it on DONE.
        /// </summary>
        private void trouble_Click_1(object sender, EventArgs e)
        {
            this.trouble_received.Text = "Received " + 0 + " Byte";
            serialPort1.Write("get /opt/config/knx_config\n");
        }

        /// <summary>
        /// Requests the functions folder listing, which TestRx puts into functions_listbox.
        /// </summary>
        private void listfunctionsbutton_Click(object sender, EventArgs e)
        {
            string s = "ls /opt/bin/logic/functions\n";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(s);
            }
        }

        /// <summary>
        /// Queues the selected function files for upload into the logic functions folder.
        /// </summary>
        private void uploadfunction_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = true;
            filelist.Clear();
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            openFileDialog1.InitialDirectory = openFileDialog1.FileName;

            foreach (string file in openFileDialog1.FileNames)
            {
                filelist.Add(file);
            }
            upload_files("/opt/bin/logic/functions/");
        }

        /// <summary>
        /// Sends one rm command per selected function, then a new ls command so the list shows what
        /// remains.
        /// </summary>
        private void remove_function_button_Click(object sender, EventArgs e)
        {
            foreach( object o in this.functions_listbox.SelectedItems)
            {
                string item = (string)o;
                string s = "rm /opt/bin/logic/functions/" + item + "\n";


                if (serialPort1.IsOpen)
                {
                    serialPort1.Write(s);
                }
            }
            if (serialPort1.IsOpen)
            {
                serialPort1.Write("ls /opt/bin/logic/functions\n");
            }
        }

        /// <summary>
        /// Opening the tab named "tabPage5" refreshes the functions list when connected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tab = (TabControl)sender;

            if (tab.SelectedTab.Name.Equals("tabPage5"))
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Write("ls /opt/bin/logic/functions\n");
                }
            }
        }

        /// <summary>
        /// Requests a snapshot. TestRx saves the bytes from GET lines whose path is "snapshot".
        /// </summary>
        private void make_snapshot_button_Click(object sender, EventArgs e)
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Write("snapshot\n");
            }
        }

        /// <summary>
        /// Opens a chosen update*.tgz file as strm and sends "update". The UPDATE:START and
        /// UPDATE:CONT replies then stream this file instead of the embedded resource.
        /// </summary>
        private void upload_snapshot_button_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = false;

            // The filter is reset on both paths, so other dialogs show all files again.
            this.openFileDialog1.Filter = "Update(*.tgz)|update*.tgz";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                this.openFileDialog1.Filter = "";
                return;
            }
            this.openFileDialog1.Filter = "";
            
            openFileDialog1.InitialDirectory = openFileDialog1.FileName;

            try
            {
                strm = openFileDialog1.OpenFile();
            }
            catch (Exception ex)
            {
                string message = ex.Message + "\n\n" +
                   "Cannot open " + openFileDialog1.FileName;
                
                MessageBox.Show
                   (message, "Open error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            txindex = 0;
            // TestRx reads this flag on UPDATE:START, UPDATE:CONT and UPDATE:DONE.
            update_from_file = true;

            serialPort1.Write("update\n");

        }

        /// <summary>
        /// Requests a screenshot in a format chosen by version: 2006 and above asks for png, and
        /// anything lower asks for ppm. For example, 2.5 gives 2005, which asks for ppm.
        /// </summary>
        private void screenshot_button_Click(object sender, EventArgs e)
        {
            if (currentver >= 2006)
            {
                serialPort1.Write("get /tmp/screenshot.png\n");
            }
            else
            {
                serialPort1.Write("get /tmp/screenshot.ppm\n");
            }
            print_label_status("Generating image");
        }

        /// <summary>
        /// Writes the same status to the General tab and to the Snapshot tab.
        /// </summary>
        private void print_label_status(string s)
        {
            this.label2.Text = s;
            this.label3.Text = s;
        }
    }


    
}
