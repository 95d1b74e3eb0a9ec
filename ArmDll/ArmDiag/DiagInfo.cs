/*
 * Collects a plain-text diagnostic report about the machine and the running program: processor,
 * memory, drives, operating system, log file location, installed .NET Framework versions, Word
 * shortcuts, selected installed software, non-Microsoft cryptographic providers, program settings
 * with passwords masked, active Ethernet adapters and the current user. Each section is a static
 * method that fills its own StringBuilder from the registry, WMI, ComputerInfo, DriveInfo or
 * NetworkInterface, and returns text whose lines end in newlines. GetInfo calls the sections in a
 * fixed order and appends a result only when its call returned, so one failing source drops just
 * its own section. No state is kept between calls. Defining TRACE here keeps the Trace.WriteLine
 * call in GetCryptoproviders compiled in whatever the build symbols are.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using ArmDll.DomainModel;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using ArmDll.Helpers;
using ArmDll.Services.RegistryManagers;
using ArmDll.Services;

namespace ArmDiag
{
    public static class DiagInfo
    {
        /// <summary>
        /// Returns the call stack of whoever called this method, one frame per line. GetInfo does
        /// not include it in the report.
        /// </summary>
        public static string GetCurrentStack()
        {
            StringBuilder sb = new StringBuilder();

            // Skipping one frame leaves this method itself out; passing true requests file names
            // and line numbers, which StackFrame.ToString shows only when debug symbols are found.
            StackTrace st = new StackTrace(1, true);

            for (int i = 0; i < st.FrameCount; i++)
            {
                StackFrame sf = st.GetFrame(i);

                sb.AppendLine(sf.ToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// Prints the machine name and logical processor count from Environment, then the name and
        /// ~MHz of processor 0 from the registry, then ProcessorId and MaxClockSpeed from WMI's
        /// Win32_Processor. Any exception, such as a missing key or value, ends the method, and
        /// GetInfo then leaves out the whole processor section.
        /// </summary>
        public static string GetProcessorSpecs()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("MachineName {1}{0}", Environment.NewLine, Environment.MachineName);
            sb.AppendFormat("Processor count {1}{0}", Environment.NewLine, Environment.ProcessorCount);

            string processorId = string.Empty;
            string maxClockSpeed = string.Empty;

            RegistryKey root = Registry.LocalMachine;
            string key = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
            RegistryKey centralProcessorKey = root.OpenSubKey(key,false);

            // ToString is used instead of a cast so the value prints whatever registry type it is
            // stored as.
            string mHz = centralProcessorKey.GetValue("~MHz").ToString();
            string processorNameString = (string)centralProcessorKey.GetValue("ProcessorNameString");

            centralProcessorKey.Close();

            root.Close();

            ManagementClass managClass = new ManagementClass("Win32_Processor");
            ManagementObjectCollection managCollection = managClass.GetInstances();

            // Values come from the first instance and are replaced by a later one only while the
            // stored ProcessorId is still empty, so on a machine with several processors a single
            // one is reported.
            foreach (ManagementObject managObject in managCollection)
            {
                if (processorId == string.Empty)
                {
                    processorId = managObject.Properties["ProcessorId"].Value.ToString();
                    maxClockSpeed = managObject.Properties["MaxClockSpeed"].Value.ToString();
                }
            }

            sb.AppendFormat("ProcessorNameString {1}{0}", Environment.NewLine, processorNameString);
            sb.AppendFormat("MHz {1}{0}", Environment.NewLine, mHz);
            sb.AppendFormat("MaxClockSpeed {1}{0}", Environment.NewLine, maxClockSpeed);
            sb.AppendFormat("ProcessorId {1}{0}", Environment.NewLine, processorId);

            return sb.ToString();
        }

        /// <summary>
        /// All figures are raw byte counts with no unit or formatting; ComputerInfo comes from the
        /// Visual Basic runtime, and WorkingSet is the physical memory mapped to this process, not
        /// to the whole machine.
        /// </summary>
        public static string GetMemorySpecs()
        {
            StringBuilder sb = new StringBuilder();
            ComputerInfo ci = new ComputerInfo();

            sb.AppendFormat("TotalPhysicalMemory {1}{0}", Environment.NewLine, ci.TotalPhysicalMemory);
            sb.AppendFormat("TotalVirtualMemory {1}{0}", Environment.NewLine, ci.TotalVirtualMemory);
            sb.AppendFormat("AvailablePhysicalMemory {1}{0}", Environment.NewLine, ci.AvailablePhysicalMemory);
            sb.AppendFormat("AvailableVirtualMemory {1}{0}", Environment.NewLine, ci.AvailableVirtualMemory);
            sb.AppendFormat("WorkingSet {1}{0}", Environment.NewLine, Environment.WorkingSet);

            return sb.ToString();
        }
        /// <summary>
        /// Получить информацию о жестких дисках PC
        /// </summary>
        public static string GetDiskSpecs()
        {
            // Lists every logical drive. TotalFreeSpace is read only for fixed drives, since
            // querying an empty removable or optical drive throws; other drives show just their
            // DriveType, e.g. Drive 'D:\' - CDRom. A fixed drive that still throws aborts the
            // whole section.
            StringBuilder sb = new StringBuilder();

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (drive.DriveType == DriveType.Fixed)
                {
                    // DriveInfo.ToString gives the drive name, so a fixed drive prints like Drive
                    // 'C:\' - 1024 bytes free, with a space kept before the newline.
                    sb.AppendFormat("Drive '{1}'"
                        + " - {2} bytes free {0}",
                        Environment.NewLine,
                        drive,
                        drive.TotalFreeSpace
                        );
                }
                else
                {
                    sb.AppendFormat("Drive '{1}' - {2}{0}",
                        Environment.NewLine,
                        drive,
                        drive.DriveType.ToString()
                        );
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Shows the operating system twice: the friendly name, platform and installed UI culture
        /// from ComputerInfo, then Environment.OSVersion's version string, platform, numeric
        /// version and service pack. The first three lines read as name then value, the rest as
        /// osInfo.Name = value.
        /// </summary>
        public static string GetOSVersion()
        {
            OperatingSystem osInfo = Environment.OSVersion;

            StringBuilder sb = new StringBuilder();
            ComputerInfo ci = new ComputerInfo();

            sb.AppendFormat("OSFullName {1}{0}", Environment.NewLine, ci.OSFullName);
            sb.AppendFormat("OSPlatform {1}{0}", Environment.NewLine, ci.OSPlatform);
            sb.AppendFormat("InstalledUICulture {1}{0}", Environment.NewLine, ci.InstalledUICulture);

            sb.AppendFormat("osInfo.VersionString = {0}", osInfo.VersionString);
            sb.AppendLine();
            sb.AppendFormat("osInfo.Platform = {0}", osInfo.Platform);
            sb.AppendLine();
            sb.AppendFormat("osInfo.Version = {0}", osInfo.Version);
            sb.AppendLine();
            sb.AppendFormat("osInfo.ServicePack = {0}", osInfo.ServicePack);
            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Reports the entry executable's name and assembly version and, on the following line, the
        /// log file path returned by PathFinder, as Russian text.
        /// </summary>
        public static string GetTempPath()
        {
            StringBuilder sb = new StringBuilder();

            string logFile = ArmDll.Helpers.PathFinder.GetLogFileName();
            // GetEntryAssembly is the process's startup executable, not this library, so the
            // version shown is that of the program hosting ArmDll.
            string versionArm = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            string nameFile = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            sb.AppendFormat("Лог выполняемого файла {0} в версии АРМ \"Муниципал\" ({1}).", nameFile, versionArm);
            sb.AppendLine();
            sb.AppendFormat("Данный файл лежит по пути ");
            sb.AppendLine();
            sb.AppendFormat("{0}", logFile);
            sb.AppendLine();
            return sb.ToString();
        }



        /// <summary>
        /// Lists .NET Framework versions from the NDP setup key. A version key with its own Version
        /// value is printed at most once; a key without one has its subkeys walked and printed with
        /// a two-space indent. For example, a v4 key without Version or Install prints v4 followed
        /// by two spaces, then each subkey whose Install is 1, such as Full, prints as an indented
        /// line, with SP and its number appended when an SP value is present.
        /// </summary>
        public static string GetNetRuntimes()
        {
            StringBuilder sb = new StringBuilder();
            // Opens the registry key for the .NET Framework entry. 
            using (RegistryKey ndpKey =
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    // Only names starting with a lowercase v are treated as version keys; the test
                    // is case-sensitive and every other subkey of NDP is skipped.
                    if (versionKeyName.StartsWith("v"))
                    {

                        // GetValue with an empty-string default makes a missing value read as an
                        // empty string rather than null, so the comparisons below need no null
                        // checks; ToString turns numeric SP and Install values into text such as
                        // 1.
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // A key without Install data is printed with name and version alone; with
                        // Install data it is printed only when Install is 1 and SP is present, so
                        // an installed key lacking SP prints nothing at this level.
                        if (string.IsNullOrEmpty(install)) //no install info, must be later.
                        {
                            sb.AppendFormat(versionKeyName + "  " + name + "");
                            sb.AppendLine();
                        }
                        else
                        {
                            if (sp != "" && install == "1")
                            {
                                sb.AppendFormat(versionKeyName + "  " + name + "  SP" + sp + "");
                                sb.AppendLine();
                            }
                        }

                        // A non-empty Version means this key describes the runtime itself, so its
                        // subkeys are not examined; only keys without Version fall through to the
                        // subkey walk.
                        if (name != "")
                        {
                            continue;
                        }
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            name = (string)subKey.GetValue("Version", "");
                            if (name != "")
                                sp = subKey.GetValue("SP", "").ToString();
                            install = subKey.GetValue("Install", "").ToString();
                            if (string.IsNullOrEmpty(install)) //no install info, must be later.
                            {
                                sb.AppendFormat(versionKeyName + "  " + name + "");
                                sb.AppendLine();
                            }
                            else
                            {
                                // Installed subkeys are indented by two spaces under the parent
                                // line and get an SP suffix only when sp is non-empty.
                                if (sp != "" && install == "1")
                                {
                                    sb.AppendFormat("  " + subKeyName + "  " + name + "  SP" + sp + "");
                                    sb.AppendLine();
                                }
                                else if (install == "1")
                                {
                                    sb.AppendFormat("  " + subKeyName + "  " + name + "");
                                    sb.AppendLine();
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists Office shortcut paths from Shell.getAllOfficeLinks whose file name looks like a
        /// dated Word edition and whose file exists, two lines per hit.
        /// </summary>
        public static string GetWordsList()
        {
            StringBuilder sb = new StringBuilder();
            string[] wordList = Shell.getAllOfficeLinks();
            // Matching is case-insensitive and needs Word somewhere before a four-digit number
            // starting with 20, so a file name such as Word 2013 matches while Word alone does
            // not.
            Regex regex = new Regex(".*Word.*20[0-9][0-9].*", RegexOptions.IgnoreCase);

            foreach (string wordListItem in wordList)
            {
                if (!regex.IsMatch(Path.GetFileNameWithoutExtension(wordListItem)))
                    continue;
                // File.Exists drops paths whose file is gone; each match prints a Word Version:
                // heading followed by a Name=...; Path=... line.
                if (File.Exists(wordListItem))
                {
                    sb.AppendFormat("Word Version:");
                    sb.AppendLine();
                    sb.AppendFormat("Name={0}; Path={1}", Path.GetFileName(wordListItem), wordListItem);
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists installed programs from the machine's Uninstall registry key whose display text
        /// mentions SQL, .NET Framework, Office, SDK or CSP, once each and sorted, under a Russian
        /// heading line.
        /// </summary>
        public static string GetPrerequisites()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Установленное ПО");
            RegistryKey machine = Registry.LocalMachine;
            RegistryKey softwareKey = machine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            string[] softwareKeyNames = softwareKey.GetSubKeyNames();
            // The alternatives are matched anywhere in the text and case-insensitively, against
            // the name together with its version, so a match can also come from the version part.
            Regex regex = new Regex(
                "(.*SQL.*)|(.*\\.NET Framework.*)|(.*Office.*)|(.*SDK.*)|(.*CSP.*)",
                RegexOptions.IgnoreCase
                );
            // Keys double as values; the SortedList removes repeats through the ContainsKey check
            // below and orders the output with the default string comparer.
            SortedList<string, string> installedSoftware = new SortedList<string, string>();

            foreach (string softwareKeyName in softwareKeyNames)
            {
                RegistryKey instKey = softwareKey.OpenSubKey(softwareKeyName);
                // Entries without DisplayName are skipped because they have no text to show; value
                // names are compared case-insensitively through ValueNameExists.
                if (ValueNameExists(instKey.GetValueNames(), "DisplayName"))
                {
                    string programDef;

                    // The text is Name (Version) when DisplayVersion exists and the bare name
                    // otherwise, so the same program with two versions yields two lines.
                    if (ValueNameExists(instKey.GetValueNames(), "DisplayVersion"))
                    {
                        programDef = string.Format("{0} ({1})", instKey.GetValue("DisplayName"), instKey.GetValue("DisplayVersion"));
                    }
                    else
                    {
                        programDef = string.Format("{0}", instKey.GetValue("DisplayName"));
                    }
                    if (!regex.IsMatch(programDef))
                    {
                        continue;
                    }
                    if (!installedSoftware.ContainsKey(programDef))
                        installedSoftware.Add(programDef, programDef);
                }
                instKey.Close();
            }
            softwareKey.Close();

            foreach (KeyValuePair<string, string> kvp in installedSoftware)
            {
                sb.AppendLine(kvp.Key);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Compares case-insensitively because registry value names are case-insensitive; an empty
        /// array returns false.
        /// </summary>
        private static bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string valueNamesItem in valueNames)
                if (valueNamesItem.ToLower() == valueName.ToLower())
                    return true;

            return false;
        }

        /// <summary>
        /// Lists cryptographic service providers registered under Defaults\Provider, skipping any
        /// whose name contains Microsoft, and adds product name, version and file path when the
        /// provider's file is found.
        /// </summary>
        public static string GetCryptoproviders()
        {
            StringBuilder sb = new StringBuilder();
            RegistryKey machine = Registry.LocalMachine;
            // The Wow6432Node path is tried first; when OpenSubKey returns null because that key
            // does not exist, the path without it is used.
            RegistryKey providerKey = machine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Cryptography\Defaults\Provider");
            if (providerKey == null)
            {
                providerKey = machine.OpenSubKey(@"Software\Microsoft\Cryptography\Defaults\Provider");
            }
            Regex regMicr = new Regex(
                ".*Microsoft.*",
                RegexOptions.IgnoreCase
                );

            string[] subProviderKeys = providerKey.GetSubKeyNames();

            foreach (string subProviderKey in subProviderKeys)
            {
                // The test is case-insensitive and applies to the provider's key name only.
                if (regMicr.IsMatch(subProviderKey))
                    continue;
                // The name is written before the try block, so it stays in the report even when
                // reading the provider's path fails.
                sb.AppendFormat("{0}", subProviderKey);
                sb.AppendLine();
                try
                {
                    RegistryKey registryKey = providerKey.OpenSubKey(subProviderKey);
                    // Real Path wins over Image Path; the as cast turns a missing or non-string
                    // value into null, and File.Exists returns false for null, so such a provider
                    // shows only its name.
                    string regPath = (registryKey.GetValue("Real Path") as string);
                    if (regPath == null)
                    {
                        regPath = (registryKey.GetValue("Image Path") as string);
                    }
                    if (File.Exists(regPath))
                    {
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(regPath);
                        sb.AppendFormat("{0} {1}", info.ProductName, info.ProductVersion);
                        sb.AppendLine();
                        sb.AppendFormat("{0}", regPath);
                        sb.AppendLine();
                    }
                }
                catch (Exception exp)
                {
                    // An error for one provider goes to the trace listeners, and the loop
                    // continues with the next provider.
                    Trace.WriteLine(exp.ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns a secret into eight asterisks when it has any content and into an empty string
        /// when null or empty, so the report shows whether a password is set but not its length or
        /// text.
        /// </summary>
        private static string MaskSecret(object value)
        {
            if (value == null || value.ToString().Length == 0)
                return string.Empty;
            return "********";
        }

        /// <summary>
        /// Loads the current settings through SettingsManager on each call and prints one line per
        /// field, labelled ProgramSettigns.field; both password fields pass through MaskSecret,
        /// while logins and addresses are printed as stored.
        /// </summary>
        private static string GetProgramSettings()
        {
            StringBuilder sb = new StringBuilder();
            ProgrammSettings cfg = SettingsManager.getSettings();

            sb.AppendFormat("ProgramSettigns.chkSingOnReady = {1}{0}", Environment.NewLine, cfg.chkSingOnReady);
            sb.AppendFormat("ProgramSettigns.DigitalSigning = {1}{0}", Environment.NewLine, cfg.DigitalSigning);
            sb.AppendFormat("ProgramSettigns.DefaultState = {1}{0}", Environment.NewLine, cfg.DefaultState);
            sb.AppendFormat("ProgramSettigns.EditorShortcut = {1}{0}", Environment.NewLine, cfg.EditorShortcut);
            sb.AppendFormat("ProgramSettigns.etalonViewAdress = {1}{0}", Environment.NewLine, cfg.etalonViewAdress);
            sb.AppendFormat("ProgramSettigns.etalonWebAdress = {1}{0}", Environment.NewLine, cfg.etalonWebAdress);
            sb.AppendFormat("ProgramSettigns.fileExt = {1}{0}", Environment.NewLine, cfg.fileExt);
            sb.AppendFormat("ProgramSettigns.fileServerWcfAdress = {1}{0}", Environment.NewLine, cfg.fileServerWcfAdress);
            sb.AppendFormat("ProgramSettigns.fileServerWcfLogin = {1}{0}", Environment.NewLine, cfg.fileServerWcfLogin);
            sb.AppendFormat("ProgramSettigns.fileServerWcfPassword = {1}{0}", Environment.NewLine, MaskSecret(cfg.fileServerWcfPassword));
            sb.AppendFormat("ProgramSettigns.OutPackageVersion = {1}{0}", Environment.NewLine, cfg.OutPackageVersion);
            sb.AppendFormat("ProgramSettigns.proxyAdress = {1}{0}", Environment.NewLine, cfg.proxyAdress);
            sb.AppendFormat("ProgramSettigns.proxyLogin = {1}{0}", Environment.NewLine, cfg.proxyLogin);
            sb.AppendFormat("ProgramSettigns.proxyPassword = {1}{0}", Environment.NewLine, MaskSecret(cfg.proxyPassword));
            sb.AppendFormat("ProgramSettigns.territory = {1}{0}", Environment.NewLine, cfg.territory);
            sb.AppendFormat("ProgramSettigns.useProxyForWcf = {1}{0}", Environment.NewLine, cfg.useProxyForWcf);
            sb.AppendFormat("ProgramSettigns.useProxyForWebLinks = {1}{0}", Environment.NewLine, cfg.useProxyForWebLinks);
            sb.AppendFormat("ProgramSettigns.webSearchAdress = {1}{0}", Environment.NewLine, cfg.webSearchAdress);
            sb.AppendFormat("ProgramSettigns.webViewerAdress = {1}{0}", Environment.NewLine, cfg.webViewerAdress);
            sb.AppendFormat("ProgramSettigns.wordUseRunAs = {1}{0}", Environment.NewLine, cfg.wordUseRunAs);
            sb.AppendFormat("ProgramSettigns.wordUseWKey = {1}{0}", Environment.NewLine, cfg.wordUseWKey);

            return sb.ToString();
        }

        /// <summary>
        /// Describes each network adapter that is not Down and is of Ethernet type, so wireless,
        /// loopback and tunnel interfaces are left out, while adapters in states such as Unknown or
        /// Testing are kept.
        /// </summary>
        private static string GetNetworkInfo()
        {
            StringBuilder sb = new StringBuilder();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface nic in nics)
            {
                if (nic.OperationalStatus == OperationalStatus.Down)
                    continue;
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                    continue;

                sb.AppendFormat("Network interface Name = {1}{0}", Environment.NewLine, nic.Name);
                sb.AppendFormat("NetworkInterfaceType = {1}{0}", Environment.NewLine, nic.NetworkInterfaceType);
                sb.AppendFormat("OperationalStatus = {1}{0}", Environment.NewLine, nic.OperationalStatus);
                // Speed is reported in bits per second.
                sb.AppendFormat("Speed = {1}{0}", Environment.NewLine, nic.Speed);
                sb.AppendFormat("Id = {1}{0}", Environment.NewLine, nic.Id);
                sb.AppendFormat("Description = {1}{0}", Environment.NewLine, nic.Description);
                // PhysicalAddress.ToString gives the hex digits with no separators.
                sb.AppendFormat("GetPhysicalAddress = {1}{0}", Environment.NewLine, nic.GetPhysicalAddress().ToString());

                // Only IPv4 unicast addresses are printed, each followed by its IPv4 mask; IPv6
                // entries are skipped, and the gateway loop below skips IPv6 the same way.
                foreach (UnicastIPAddressInformation addr in nic.GetIPProperties().UnicastAddresses)
                {
                    if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        sb.AppendFormat("IP: {1}{0}", Environment.NewLine, addr.Address.ToString());
                        sb.AppendFormat("Mask: {1}{0}", Environment.NewLine, addr.IPv4Mask.ToString());
                    }
                }
                foreach (GatewayIPAddressInformation addr in nic.GetIPProperties().GatewayAddresses)
                {
                    if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        sb.AppendFormat("GW: {1}{0}", Environment.NewLine, addr.Address.ToString());
                    }
                }
            }
            return sb.ToString();
        }
        private static string GetUserInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Domain\\User = {1}\\{2}", Environment.NewLine, Environment.UserDomainName, Environment.UserName);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the full report by calling the sections in order: processor, memory, drives, OS,
        /// log path, .NET runtimes, Word, installed software, crypto providers, settings, network,
        /// user. Each result is followed by AppendLine, so sections that end in a newline are
        /// separated by a blank line.
        /// </summary>
        public static string GetInfo()
        {
            StringBuilder sb = new StringBuilder();
            // Each section has its own empty catch: because a section writes to its own
            // StringBuilder, a failure discards everything it had gathered and adds nothing, and
            // the report carries on with the next section.
            try
            {
                sb.AppendLine(GetProcessorSpecs());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetMemorySpecs());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetDiskSpecs());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetOSVersion());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetTempPath());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetNetRuntimes());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetWordsList());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(DiagInfo.GetPrerequisites());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(DiagInfo.GetCryptoproviders());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetProgramSettings());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetNetworkInfo());
            }
            catch
            {
            }
            try
            {
                sb.AppendLine(GetUserInfo());
            }
            catch
            {
            }
            // When every section fails, the result is an empty string.
            return sb.ToString();
        }
    }
}
