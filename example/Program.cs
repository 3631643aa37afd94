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
            try
            {
                var dialog = new BluetoothFWUpdate(args[0], args[1]);
                Console.WriteLine(dialog.ShowDialog());
                Console.Write(dialog.receivedString);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
