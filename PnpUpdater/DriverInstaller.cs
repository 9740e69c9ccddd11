/*
 * Installs a driver package for a Plug and Play device through the Windows newdev API. The
 * parameterless overload builds a fixed hardware ID and an INF path under the executable's folder,
 * then hands both to the two-argument overload, which makes the native call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PnpUpdater
{
    class DriverInstaller
    {
        [DllImport("newdev.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool UpdateDriverForPlugAndPlayDevices(
            IntPtr hwndParent,
            [In, MarshalAs(UnmanagedType.LPTStr)] string HardwareId,
            [In, MarshalAs(UnmanagedType.LPTStr)] string FullInfPath,
            uint InstallFlags,
            IntPtr bRebootRequired);

        public static bool UpdateDriver(string hardwareId, string infPath)
        {
            // This flag makes Windows install the INF's driver even when the currently installed
            // driver ranks as a better match.
            uint INSTALLFLAG_FORCE = 0x00000001;
            
            // Passing IntPtr.Zero means there is no parent window and no reboot-required report;
            // on false, SetLastError lets Marshal.GetLastWin32Error give the cause.
            return UpdateDriverForPlugAndPlayDevices(
                IntPtr.Zero,
                hardwareId,
                infPath,
                INSTALLFLAG_FORCE,
                IntPtr.Zero);
        }

        public static bool UpdateDriver()
        {
            string pl2303HardwareId = @"USB\VID_067B&PID_2303&REV_0300";
            
            // Dynamically get the directory where the executable is running (e.g., Release folder)
            string baseDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            
            // Look for the folder relative to the EXE
            string infPath = Path.Combine(baseDir, @"PL2303HXA\ser2pl.inf");
            
            return UpdateDriver(pl2303HardwareId, infPath);
        }
    }
}
