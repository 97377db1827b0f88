/*
 * Identifies the host operating system, first from the .NET platform ID and, on non-Windows
 * platforms, by running uname -s and reading the kernel name it prints. GetOS needs no prior
 * setup. Nothing is cached, so every call on a non-Windows platform starts a new process.
 */
using System;
using System.Diagnostics;

namespace DRADEVIO.OpenAPISDK.Common
{
    public class OperatingSystemCheck
    {
        public enum EnumOperatingSystem
        {
            Unknown,
            Win32NT,
            WinCE,
            Win32Windows,
            Win32S,
            Linux,
            Darwin
        }
        /// <summary>
        /// Tries /usr/bin/uname and then /bin/uname, returning the trimmed first line of output
        /// from the first one that can be started and read. A failure on one path is swallowed and
        /// the next path is tried; this includes a missing file, or empty output that makes Trim
        /// throw. Returns null when both fail, and GetOS then reports Unknown, as it does for any
        /// kernel name other than Linux or Darwin.
        /// </summary>
        private static string DiscoverUnixKernel() {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.Arguments = "-s";
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.UseShellExecute = false;
            string[] unameFiles = new string[] { "/usr/bin/uname", "/bin/uname" };
            foreach (string unameFile in unameFiles) {
                try {
                    startInfo.FileName = unameFile;
                    return Process.Start(startInfo).StandardOutput.ReadLine().Trim();
                }
                catch {
                }
            }
            return null;
        }
        public static OperatingSystemCheck.EnumOperatingSystem GetOS()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                    return OperatingSystemCheck.EnumOperatingSystem.Win32S;
                case PlatformID.Win32Windows:
                    return OperatingSystemCheck.EnumOperatingSystem.Win32Windows;
                case PlatformID.Win32NT:
                    return OperatingSystemCheck.EnumOperatingSystem.Win32NT;
                case PlatformID.WinCE:
                    return OperatingSystemCheck.EnumOperatingSystem.WinCE;
                default:
                    string kernelName;
                    if ((kernelName = DiscoverUnixKernel()) != null) {
                        if (kernelName == "Linux") {
                            return OperatingSystemCheck.EnumOperatingSystem.Linux;
                        }
                        if (kernelName == "Darwin") {
                            return OperatingSystemCheck.EnumOperatingSystem.Darwin;
                        }
                    }
                    break;
            }
            return OperatingSystemCheck.EnumOperatingSystem.Unknown;
        }
    }
}
