// Stand-in for the FDT frame application's start: opens the window of one DTM GUI.
using System;
using System.Windows.Forms;

namespace FdtFrame
{
    /// <summary>
    /// The entry point: FdtFrame.exe ModbusTCP | ModbusTCPAddressTable | Kinos [XART8L|XART8D|XART12D]
    /// </summary>
    public static class Program
    {
        /// <summary>The command line this program accepts.</summary>
        public static readonly string Usage = "Usage: FdtFrame.exe ModbusTCP|ModbusTCPAddressTable|Kinos [XART8L|XART8D|XART12D]";

        [STAThread]
        public static int Main(string[] args)
        {
            if (!FrameWindow.IsKnownGui(args))
            {
                Console.WriteLine(Usage);
                return 1;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FrameWindow window = FrameWindow.Build(args))
            {
                Application.Run(window);
            }
            return 0;
        }
    }
}
