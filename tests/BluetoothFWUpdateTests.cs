using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BluetoothUpdater.Tests
{
    public class BluetoothFWUpdateTests
    {
        private readonly string _work = Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName;
        private string Port => _work + "/tty";
        private string Firmware => _work + "/firmware.bin";

        // Starts the device at Port, and waits for it.
        private Process Start(string file, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
            SpinWait.SpinUntil(() => File.Exists(Port), 5000);
            return process;
        }

        // As a parent program shows it; the closing message box holds ShowDialog until it is dismissed.
        private static DialogResult Show(Form dialog)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList().ForEach(f => f.Close());
                return dialog.ShowDialog();
            }
        }

        [Fact]
        public void UpdateSendsTheFirmwareAndCollectsTheGreeting()
        {
            byte[] data = new byte[5000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Firmware, data);
            using (Process device = Start(AppDomain.CurrentDomain.BaseDirectory + "/../../../../stubs/bt-device.sh", $"{Port} {_work}/received"))
            using (var dialog = new BluetoothFWUpdate(Firmware, Port))
            {
                Assert.Equal(DialogResult.OK, Show(dialog));
                Assert.True(device.WaitForExit(5000));
                Assert.Equal(data, File.ReadAllBytes(Directory.GetFileSystemEntries(_work + "/received").Single()));
                Assert.Equal("Packet 5/5", dialog.Controls["lblPacket"].Text);
                Assert.Equal("BT bootloader ready\r\n", dialog.receivedString);
            }
        }

        [Fact]
        public void PortThatDoesNotExistThrows()
        {
            Assert.ThrowsAny<IOException>(() => new BluetoothFWUpdate(Firmware, Port));
        }

        [Fact]
        public void CancelClosesTheDialogWhileTheDeviceIsSilent()
        {
            File.WriteAllBytes(Firmware, new byte[10]);
            using (Process silent = Start("socat", $"PTY,link={Port},raw,echo=0 PTY,link={Port}2,raw,echo=0"))
            using (var dialog = new BluetoothFWUpdate(Firmware, Port))
            {
                dialog.Shown += (s, e) => ((Button)dialog.Controls["btCancel"]).PerformClick();
                Assert.Equal(DialogResult.Cancel, Show(dialog));
                silent.Kill();
                // Lets the worker's pending read end.
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void ReceiverThatCancelsFailsTheUpdate()
        {
            File.WriteAllBytes(Firmware, new byte[10]);
            // Answers 'C', reads block 0, cancels, and stays: only the cancel ends it in time.
            using (Start("socat", $"PTY,link={Port},raw,echo=0,wait-slave \"SYSTEM:printf C; head -c 133 >/dev/null; printf \u0018\u0018\u0018; sleep 6\""))
            using (var dialog = new BluetoothFWUpdate(Firmware, Port))
            {
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal(DialogResult.Abort, Show(dialog));
                Assert.True(watch.ElapsedMilliseconds < 5000);
            }
        }
    }
}
