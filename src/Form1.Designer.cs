namespace WindowsFormsApplication1
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.connect_button = new System.Windows.Forms.Button();
            this.update_button = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.scr_upload_button = new System.Windows.Forms.Button();
            this.scr_remove_button = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.file_upload_button = new System.Windows.Forms.Button();
            this.versionlabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.screenshot_button = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.upload_images_button = new System.Windows.Forms.Button();
            this.remove_slideshow_button = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.upload_icons_button = new System.Windows.Forms.Button();
            this.remove_icons_button = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.functions_listbox = new System.Windows.Forms.ListBox();
            this.remove_function_button = new System.Windows.Forms.Button();
            this.uploadfunction = new System.Windows.Forms.Button();
            this.listfunctionsbutton = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.trouble_received = new System.Windows.Forms.Label();
            this.trouble = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.upload_snapshot_button = new System.Windows.Forms.Button();
            this.make_snapshot_button = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(40, 50);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(162, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // connect_button
            // 
            this.connect_button.Location = new System.Drawing.Point(40, 75);
            this.connect_button.Name = "connect_button";
            this.connect_button.Size = new System.Drawing.Size(162, 23);
            this.connect_button.TabIndex = 1;
            this.connect_button.Text = "Connect";
            this.connect_button.UseVisualStyleBackColor = true;
            this.connect_button.Click += new System.EventHandler(this.connect_button_Click);
            // 
            // update_button
            // 
            this.update_button.Location = new System.Drawing.Point(40, 140);
            this.update_button.Name = "update_button";
            this.update_button.Size = new System.Drawing.Size(162, 23);
            this.update_button.TabIndex = 2;
            this.update_button.Text = "Update";
            this.update_button.UseVisualStyleBackColor = true;
            this.update_button.Click += new System.EventHandler(this.update_button_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select COM-PORT";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Not Connected";
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // scr_upload_button
            // 
            this.scr_upload_button.Location = new System.Drawing.Point(40, 50);
            this.scr_upload_button.Name = "scr_upload_button";
            this.scr_upload_button.Size = new System.Drawing.Size(162, 23);
            this.scr_upload_button.TabIndex = 5;
            this.scr_upload_button.Text = "Upload Screensaver";
            this.scr_upload_button.UseVisualStyleBackColor = true;
            this.scr_upload_button.Click += new System.EventHandler(this.scr_upload_button_Click);
            // 
            // scr_remove_button
            // 
            this.scr_remove_button.Location = new System.Drawing.Point(40, 100);
            this.scr_remove_button.Name = "scr_remove_button";
            this.scr_remove_button.Size = new System.Drawing.Size(162, 23);
            this.scr_remove_button.TabIndex = 6;
            this.scr_remove_button.Tag = "/opt/images/usr/screensaver/static/scr.jpg";
            this.scr_remove_button.Text = "Remove Screensaver";
            this.scr_remove_button.UseVisualStyleBackColor = true;
            this.scr_remove_button.Click += new System.EventHandler(this.delete_button_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(300, 50);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(169, 20);
            this.textBox1.TabIndex = 7;
            // 
            // file_upload_button
            // 
            this.file_upload_button.Location = new System.Drawing.Point(300, 75);
            this.file_upload_button.Name = "file_upload_button";
            this.file_upload_button.Size = new System.Drawing.Size(169, 23);
            this.file_upload_button.TabIndex = 8;
            this.file_upload_button.Text = "Upload file";
            this.file_upload_button.UseVisualStyleBackColor = true;
            this.file_upload_button.Click += new System.EventHandler(this.upload_file_button_Click);
            // 
            // versionlabel
            // 
            this.versionlabel.AutoSize = true;
            this.versionlabel.Location = new System.Drawing.Point(178, 20);
            this.versionlabel.Name = "versionlabel";
            this.versionlabel.Size = new System.Drawing.Size(42, 13);
            this.versionlabel.TabIndex = 9;
            this.versionlabel.Text = "Version";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(507, 274);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.screenshot_button);
            this.tabPage1.Controls.Add(this.versionlabel);
            this.tabPage1.Controls.Add(this.comboBox1);
            this.tabPage1.Controls.Add(this.connect_button);
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.file_upload_button);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.update_button);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(499, 248);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // screenshot_button
            // 
            this.screenshot_button.Location = new System.Drawing.Point(300, 140);
            this.screenshot_button.Name = "screenshot_button";
            this.screenshot_button.Size = new System.Drawing.Size(169, 23);
            this.screenshot_button.TabIndex = 10;
            this.screenshot_button.Text = "Screenshot";
            this.screenshot_button.UseVisualStyleBackColor = true;
            this.screenshot_button.Click += new System.EventHandler(this.screenshot_button_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.scr_upload_button);
            this.tabPage2.Controls.Add(this.scr_remove_button);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(499, 248);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Static Screensaver";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.upload_images_button);
            this.tabPage3.Controls.Add(this.remove_slideshow_button);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(499, 248);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Slideshow";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // upload_images_button
            // 
            this.upload_images_button.Location = new System.Drawing.Point(40, 50);
            this.upload_images_button.Name = "upload_images_button";
            this.upload_images_button.Size = new System.Drawing.Size(162, 23);
            this.upload_images_button.TabIndex = 7;
            this.upload_images_button.Text = "Upload Images\r\n";
            this.upload_images_button.UseVisualStyleBackColor = true;
            this.upload_images_button.Click += new System.EventHandler(this.upload_images_button_Click);
            // 
            // remove_slideshow_button
            // 
            this.remove_slideshow_button.Location = new System.Drawing.Point(40, 100);
            this.remove_slideshow_button.Name = "remove_slideshow_button";
            this.remove_slideshow_button.Size = new System.Drawing.Size(162, 23);
            this.remove_slideshow_button.TabIndex = 8;
            this.remove_slideshow_button.Tag = "/opt/images/usr/screensaver/slideshow/*";
            this.remove_slideshow_button.Text = "Remove Slideshow Images";
            this.remove_slideshow_button.UseVisualStyleBackColor = true;
            this.remove_slideshow_button.Click += new System.EventHandler(this.delete_button_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.upload_icons_button);
            this.tabPage4.Controls.Add(this.remove_icons_button);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(499, 248);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "User Icons";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // upload_icons_button
            // 
            this.upload_icons_button.Location = new System.Drawing.Point(40, 50);
            this.upload_icons_button.Name = "upload_icons_button";
            this.upload_icons_button.Size = new System.Drawing.Size(162, 23);
            this.upload_icons_button.TabIndex = 9;
            this.upload_icons_button.Text = "Upload Icons";
            this.upload_icons_button.UseVisualStyleBackColor = true;
            this.upload_icons_button.Click += new System.EventHandler(this.upload_icons_button_Click);
            // 
            // remove_icons_button
            // 
            this.remove_icons_button.Location = new System.Drawing.Point(40, 100);
            this.remove_icons_button.Name = "remove_icons_button";
            this.remove_icons_button.Size = new System.Drawing.Size(162, 23);
            this.remove_icons_button.TabIndex = 10;
            this.remove_icons_button.Tag = "/opt/icons/usr/*";
            this.remove_icons_button.Text = "Remove Icons";
            this.remove_icons_button.UseVisualStyleBackColor = true;
            this.remove_icons_button.Click += new System.EventHandler(this.delete_button_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.functions_listbox);
            this.tabPage5.Controls.Add(this.remove_function_button);
            this.tabPage5.Controls.Add(this.uploadfunction);
            this.tabPage5.Controls.Add(this.listfunctionsbutton);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(499, 248);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Logic";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // functions_listbox
            // 
            this.functions_listbox.FormattingEnabled = true;
            this.functions_listbox.Location = new System.Drawing.Point(236, 28);
            this.functions_listbox.Name = "functions_listbox";
            this.functions_listbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.functions_listbox.Size = new System.Drawing.Size(242, 199);
            this.functions_listbox.TabIndex = 13;
            // 
            // remove_function_button
            // 
            this.remove_function_button.Location = new System.Drawing.Point(40, 150);
            this.remove_function_button.Name = "remove_function_button";
            this.remove_function_button.Size = new System.Drawing.Size(162, 23);
            this.remove_function_button.TabIndex = 12;
            this.remove_function_button.Text = "Remove Functions";
            this.remove_function_button.UseVisualStyleBackColor = true;
            this.remove_function_button.Click += new System.EventHandler(this.remove_function_button_Click);
            // 
            // uploadfunction
            // 
            this.uploadfunction.Location = new System.Drawing.Point(40, 100);
            this.uploadfunction.Name = "uploadfunction";
            this.uploadfunction.Size = new System.Drawing.Size(162, 23);
            this.uploadfunction.TabIndex = 11;
            this.uploadfunction.Text = "Upload Function";
            this.uploadfunction.UseVisualStyleBackColor = true;
            this.uploadfunction.Click += new System.EventHandler(this.uploadfunction_Click);
            // 
            // listfunctionsbutton
            // 
            this.listfunctionsbutton.Location = new System.Drawing.Point(40, 50);
            this.listfunctionsbutton.Name = "listfunctionsbutton";
            this.listfunctionsbutton.Size = new System.Drawing.Size(162, 23);
            this.listfunctionsbutton.TabIndex = 10;
            this.listfunctionsbutton.Text = "List Functions";
            this.listfunctionsbutton.UseVisualStyleBackColor = true;
            this.listfunctionsbutton.Click += new System.EventHandler(this.listfunctionsbutton_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.trouble_received);
            this.tabPage6.Controls.Add(this.trouble);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(499, 248);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Troubleshooting";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // trouble_received
            // 
            this.trouble_received.AutoSize = true;
            this.trouble_received.Location = new System.Drawing.Point(40, 100);
            this.trouble_received.Name = "trouble_received";
            this.trouble_received.Size = new System.Drawing.Size(65, 13);
            this.trouble_received.TabIndex = 1;
            this.trouble_received.Text = "Received: 0";
            // 
            // trouble
            // 
            this.trouble.Location = new System.Drawing.Point(40, 50);
            this.trouble.Name = "trouble";
            this.trouble.Size = new System.Drawing.Size(178, 23);
            this.trouble.TabIndex = 0;
            this.trouble.Text = "Download and Mail Information";
            this.trouble.UseVisualStyleBackColor = true;
            this.trouble.Click += new System.EventHandler(this.trouble_Click_1);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label3);
            this.tabPage7.Controls.Add(this.upload_snapshot_button);
            this.tabPage7.Controls.Add(this.make_snapshot_button);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(499, 248);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Snapshot";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Not Connected";
            // 
            // upload_snapshot_button
            // 
            this.upload_snapshot_button.Location = new System.Drawing.Point(40, 100);
            this.upload_snapshot_button.Name = "upload_snapshot_button";
            this.upload_snapshot_button.Size = new System.Drawing.Size(162, 23);
            this.upload_snapshot_button.TabIndex = 12;
            this.upload_snapshot_button.Text = "Upload Snapshot";
            this.upload_snapshot_button.UseVisualStyleBackColor = true;
            this.upload_snapshot_button.Click += new System.EventHandler(this.upload_snapshot_button_Click);
            // 
            // make_snapshot_button
            // 
            this.make_snapshot_button.Location = new System.Drawing.Point(40, 50);
            this.make_snapshot_button.Name = "make_snapshot_button";
            this.make_snapshot_button.Size = new System.Drawing.Size(162, 23);
            this.make_snapshot_button.TabIndex = 11;
            this.make_snapshot_button.Text = "Make Snapshot";
            this.make_snapshot_button.UseVisualStyleBackColor = true;
            this.make_snapshot_button.Click += new System.EventHandler(this.make_snapshot_button_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 274);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form1";
            this.Text = "TouchIT-C3 Config";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button connect_button;
        private System.Windows.Forms.Button update_button;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button scr_upload_button;
        private System.Windows.Forms.Button scr_remove_button;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button file_upload_button;
        private System.Windows.Forms.Label versionlabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button upload_images_button;
        private System.Windows.Forms.Button remove_slideshow_button;
        private System.Windows.Forms.Button upload_icons_button;
        private System.Windows.Forms.Button remove_icons_button;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button trouble;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label trouble_received;
        private System.Windows.Forms.Button remove_function_button;
        private System.Windows.Forms.Button uploadfunction;
        private System.Windows.Forms.Button listfunctionsbutton;
        private System.Windows.Forms.ListBox functions_listbox;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Button upload_snapshot_button;
        private System.Windows.Forms.Button make_snapshot_button;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button screenshot_button;
    }
}
