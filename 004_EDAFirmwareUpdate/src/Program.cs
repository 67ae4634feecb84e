/*
 * Runs FirmwareUpdate.Start on the single command-line argument and returns its result as the exit
 * code; any other argument count returns -5.
 */
using System;
using System.Linq;

using EDAFirmwareUpdate;

namespace EDAFirmwareUpdate
{
    class Program
    {
        //---*** Entry Point ***---
        [STAThread]
        static int Main(string[] args)
        {
            int ret = -99;

            if (1 != args.Count())
            {
                ret = -5;
            }
            else
            {
                ret = FirmwareUpdate.Start(args[0]);
            }
            return ret;
        }
    }
}
