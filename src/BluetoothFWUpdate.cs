/*
 * Sends the file at the given path over the named port with YModem, on a background worker so the
 * form stays responsive, and reports the outcome through DialogResult. The constructor builds the
 * YModem object and hooks its progress callback and its received-text callback to this form. Load
 * starts the worker, which makes up to three transfer attempts. The completion handler then sets
 * the result, disposes YModem, closes the form and shows a message.
 */
using System;
using System.Windows.Forms;
using AFXLibs.YModem;

namespace BluetoothUpdater
{
    public partial class BluetoothFWUpdate : Form
    {
        #region Member Variables
        private string _path;
        private string _portName;
        private YModem _yModem;

        public string receivedString;
        #endregion

        #region Constructor
        public BluetoothFWUpdate(string binFilePath, string portName)
        {
            InitializeComponent();
            try
            {
                _path = binFilePath;
                _portName = portName;
                // If building YModem throws, the form closes and the exception goes back to the
                // caller.
                _yModem = new YModem(_portName, NewLine)
                {
                    progressUpdate = RefreshProgressBar
                };
            }
            catch (Exception)
            {
                _yModem?.Dispose();
                Close();
                throw;
            }
        }
        #endregion
        #region GUI[ Form]
        private void BT31FWUpdate_Load(object sender, EventArgs e)
        {
            Text = $"Bluetooth firmware update: {_path}";
            if (null != _yModem)
            {
                Bgw_SendFirmware.RunWorkerAsync();
            }
        }
        #endregion
        #region UART Data Received, and Parsing
        private void Bgw_SendFirmware_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The loop stops at the first attempt that succeeds; if all three fail, e.Result stays
            // null.
            for (int i = 0; i < 3; i++)
            {
                if (_yModem.sendBinaryFile(_path))
                {
                    e.Result = true;
                    break;
                }
                Console.WriteLine("Retry");
            }
            System.Threading.Thread.Sleep(250);
        }

        private void Bgw_SendFirmware_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Only a successful attempt sets e.Result to true; three failed attempts give Abort.
            DialogResult = e.Error == null && e.Result is true ? DialogResult.OK : DialogResult.Abort;
            _yModem.Dispose();
            Close();
            MessageBox.Show(DialogResult == DialogResult.OK ? "Bluetooth Firmware Updated." : "Bluetooth Firmware Update failed.");
        }
        /// <summary>
        /// The transfer reports progress from the worker thread, so each control is updated through
        /// Invoke.
        /// </summary>
        private void RefreshProgressBar(int curpos, int max)
        {
            progressBar.Invoke(new MethodInvoker(() =>
            {
                progressBar.Maximum = max;
                progressBar.Value = curpos;
            }));
            lblPacket.Invoke(new MethodInvoker(() =>
            {
                lblPacket.Text = $"Packet {curpos}/{max}";
            }));
        }

        /// <summary>
        /// Text from YModem is appended here and never cleared by this form.
        /// </summary>
        private void NewLine(string s)
        {
            receivedString += s;
        }
        #endregion

        private void BtCancel_Click(object sender, EventArgs e)
        {
            _yModem.Dispose();
            Close();
        }
    }
}
