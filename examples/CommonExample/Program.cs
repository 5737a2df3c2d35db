using System;
using System.Windows.Forms;
using Common;

namespace CommonExample
{
    /// <summary>
    /// Opens the temperature-rise dialog on XML\TemperatureRiseSlope.xml beside this program and
    /// prints how it was closed.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            using (TRCConfig dialog = new TRCConfig())
            {
                Console.WriteLine(dialog.ShowDialog());
            }
        }
    }
}
