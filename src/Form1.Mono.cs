using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1
    {
        /// <summary>
        /// Mono's SerialPort never raises DataReceived. On Mono only, this timer hands waiting
        /// input to serialPort1_DataReceived, which then runs TestRx on the UI thread.
        /// </summary>
        private Timer rx_timer;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Type.GetType("Mono.Runtime") != null)
            {
                rx_timer = new Timer(this.components);
                rx_timer.Interval = 50;
                rx_timer.Tick += new EventHandler(rx_timer_Tick);
                rx_timer.Start();
            }
        }

        private void rx_timer_Tick(object sender, EventArgs e)
        {
            if (serialPort1.IsOpen && serialPort1.BytesToRead > 0)
            {
                serialPort1_DataReceived(serialPort1, null);
            }
        }
    }
}
