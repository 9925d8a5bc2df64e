/*
 * Drives a controller through native TX.dll calls: it opens it on COM port 95, waits for input 2
 * to read nonzero, pulses output 4, then alternates outputs 6 and 7 ten times before closing.
 * Opening must come before any other call.
 */
using System;

namespace ConsoleApplication1
{
    class Program
    {
        [System.Runtime.InteropServices.DllImport("TX.dll")]
        private static extern int txOpenController(int comnr);
        [System.Runtime.InteropServices.DllImport("TX.dll")]
        private static extern int txGetInput(int ctrl, int io);
        [System.Runtime.InteropServices.DllImport("TX.dll")]
        private static extern int txSetLamp(int ctrl, int io, int power);
        [System.Runtime.InteropServices.DllImport("TX.dll")]
        private static extern int txCloseController();
        [System.Runtime.InteropServices.DllImport("TX.dll")]
        private static extern int txSleep(int ms);

        static void Main(string[] args)
        {
            // A nonzero result means the open failed, and the method returns without calling
            // txCloseController.
            int open_err = Program.txOpenController(95);
            if (open_err == 0)
            {
                Console.WriteLine("--- TX-Controller an COM95 verbunden ---\n");
            }
            else
            {
                Console.WriteLine("OpenError");
                return;
            }

            Console.WriteLine("--- Zum Blinken: Taster I3 drücken ---");
            // Polls every 12 ms and blocks indefinitely if the input never reads nonzero.
            while (Program.txGetInput(0, 2) == 0)
            {
                Program.txSleep(12);
            }

            Console.WriteLine("--- Bei der Arbeit ---");

            Program.txSetLamp(0, 4, 512);
            Program.txSleep(200);
            Program.txSetLamp(0, 4, 0);

            // Each pass takes about 400 ms, so alternating lasts roughly four seconds.
            for (int i = 0; i < 10; i++)
            {
                Program.txSetLamp(0, 6, 512);
                Program.txSetLamp(0, 7, 0);
                Program.txSleep(200);
                Program.txSetLamp(0, 6, 0);
                Program.txSetLamp(0, 7, 512);
                Program.txSleep(200);
            }
            // The last pass leaves output 7 on, so it is switched off here.
            Program.txSetLamp(0, 7, 0);
            Console.WriteLine("Das war's");
            Program.txSleep(1000);

            Program.txCloseController();
        }
    }
}
