/*
 * Finds the machine's optical drives and sends each one an MCI string command through winmm to
 * open or close its tray. Open and Close each call GetCDRoms afresh and issue one door command per
 * drive, so no state is kept between calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CDROMTools
{
    class CDROM
    {
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA")]

        public static extern void mciSendStringA(string lpstrCommand, string lpstrReturnString, int uReturnLength, IntPtr hwndCallback);

        /// <summary>
        /// 获取电脑上所有CDROM的Driver列表（不判断是否已经插入光盘）
        /// </summary>
        /// <returns>CDROM的Driver列表</returns>
        public static string[] GetCDRoms()
        {
            // Twenty-six slots, one per possible drive letter, filled from index 0 upward.
            String[] cdroms = new string[26];
            int cdromCount = 0;

            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (d.DriveType == DriveType.CDRom)
                {
                    cdroms[cdromCount] = d.Name;
                    cdromCount++;
                }
            }

            // Copies only the filled slots, so the result length equals the number of CD-ROM
            // drives found.
            string[] returnroms = new string[cdromCount];
            cdromCount = 0;
            foreach (string s in cdroms)
            {
                if (s != null)
                {
                    returnroms[cdromCount] = s;
                    cdromCount++;
                }
            }

            return returnroms;
        }

        public static void Open()
        {
            String rtn = "";
            string[] cdroms = GetCDRoms();
            foreach (string driver in cdroms)
            {
                // The return buffer length is 0, so no reply is read back.
                mciSendStringA("set cdaudio!" + driver + " door open", rtn, 0, 0);
            }
        }
        /// <summary>
        /// 关闭CDROM(对所有光驱有效) 
        /// </summary>
        public static void Close()
        {
            String rtn = "";
            string[] cdroms = GetCDRoms();
            foreach (string driver in cdroms)
            {
                mciSendStringA("set cdaudio!" + driver + " door closed", rtn, 0, 0);
            }
        }
    }
}
