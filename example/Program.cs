using System;
using BluetoothUpdater;

namespace Example
{
    // The parent program's part: args are the firmware file and the serial port.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var dialog = new BluetoothFWUpdate(args[0], args[1]);
            if (dialog.IsDisposed)
            {
                Console.WriteLine($"Port {args[1]} could not be opened.");
                return;
            }
            Console.WriteLine(dialog.ShowDialog());
            Console.Write(dialog.receivedString);
        }
    }
}
