/*
 * Ejects then retracts the tray of every CD-ROM drive, then prints ok.
 */
using System;
using CDROMTools;

namespace CDROMTools
{
    class Program
    {
        static void Main(string[] args)
        {
            CDROM.Open();
            CDROM.Close();

            Console.Write("ok");
        }
    }
}
