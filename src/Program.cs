/*
 * Registers a browser launcher application on a multifunction printer (MFP) through an OpenAPI
 * SDK, or deletes one. Main parses and checks the arguments, then calls exactly one of Delete or
 * Register. Both follow the same chain: QueryMFP reads the device's OpenAPI port and SSL flag,
 * CreateMCM builds a MainControlManager from them, and Login returns an AuthKey that the later
 * write requests carry. Logout is attempted after every successful login. One MyResult is passed
 * by ref through every step, and no step ever sets it back to success, so a failure skips the
 * steps that depend on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS;
using CFV = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using ARES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationNS;
using ADLRES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtDeleteApplicationNS;
using ALRES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS;
using AARES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLogoutNS;
using ACRES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetCustomApplicationSettingNS;
using AIRES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetIconNS;
using AGARES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS;
using ADRES = DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationDetailsNS;

namespace SYDAFEN
{
    /// <summary>
    /// All logic lives in static members; the nested classes are small data holders shared by Main,
    /// Delete, Register and the OpenAPI wrappers.
    /// </summary>
    class Program
    {
        // My own "Result" object definition
        class MyResult
        {
            // Parameters
            public bool Success;
            /// <summary>
            /// Printed at the end of Delete or Register. It starts as the success text and each
            /// failing step overwrites it, so when several steps fail the last one's message is
            /// shown.
            /// </summary>
            public string ErrorMessage;

            // Constructor
            public MyResult(bool Success, string ErrorMessage)
            {
                this.Success = Success;
                this.ErrorMessage = ErrorMessage;
            }
        }

        // My own "PortAndSSL" object definition
        class PortAndSSL
        {
            // Parameters
            public bool SSL;
            /// <summary>
            /// This initializer is always replaced, because the only constructor assigns Port;
            /// QueryMFP passes the same number as its fallback when the device description does not
            /// report success.
            /// </summary>
            public int Port = 50001;

            // Constructor
            public PortAndSSL(bool SSL, int Port)
            {
                this.SSL = SSL;
                this.Port = Port;
            }
        }

        // My own "OpenAPIAppList" object to hold a list of "OpenAPIApp" objects
        class OpenAPIApp
        {
            // Parameters
            public int Number;
            /// <summary>
            /// Copied from the registration's Name exactly as the device returns it;
            /// OpenAPIAppList.Contains matches against this field.
            /// </summary>
            public string AppName;
            /// <summary>
            /// Set by GetAppList: false for registrations whose application type is in its excluded
            /// set, true for all others. Register counts the true entries to decide whether to
            /// rename the panel button.
            /// </summary>
            public bool AppearsOnPanel;

            // Constructor
            public OpenAPIApp(int Number, string AppName, bool AppearsOnPanel)
            {
                this.Number = Number;
                this.AppName = AppName;
                this.AppearsOnPanel = AppearsOnPanel;
            }
        }
        /// <summary>
        /// Adds a Contains overload that takes an app name; calls with a string reach this method,
        /// while calls with an OpenAPIApp still reach List&lt;T&gt;.Contains.
        /// </summary>
        class OpenAPIAppList : List<OpenAPIApp>
        {
            // Contains(string Key) - Returns true if an app with this name is present in the list
            public bool Contains(string Key)
            {
                // The name test uses ==, so it is ordinal and case-sensitive: "launcher" does not
                // match "Launcher". Looping over a ToArray copy leaves the list untouched, and an
                // empty list returns false.
                foreach (OpenAPIApp app in this.ToArray())
                {
                    if (app.AppName == Key) return true;
                }
                return false;
            }
        }

        // Main Function
        static void Main(string[] args)
        {
            // The header prints before parsing, so it appears even when the arguments are then
            // rejected.
            ShowHeader();

            // Define variables
            string ServerAddress = string.Empty;
            // Required for both operations; the checks after the loop reject an empty value.
            string MFPAddress = string.Empty;
            // Default administrator password, used by CreateMCM and Login unless -p replaces it;
            // the usage text announces the same default.
            string MFPPassword = "12345678";
            // Empty OpenAPI credentials are passed to CreateMCM unchanged when -ou and -op are
            // absent.
            string OpenAPIUser = string.Empty;
            string OpenAPIPass = string.Empty;
            // Default name of 8 characters, inside the 16-character limit enforced for -n.
            string AppName = "Launcher";
            // Stays empty without -i, and Register then skips the icon upload.
            string IconPath = string.Empty;
            bool ShowToolbar = false;
            // At least one of DoRegister and DoDelete must end up true, and not both; the checks
            // after the loop enforce this.
            bool DoRegister = false;
            bool DoDelete = false;

            // Parse Command Line Arguments
            IPAddress outIp;
            foreach (string arg in args)
            {
                // The prefix tests run in this order, and an argument is claimed by the first one
                // it matches; -ou and -op do not start with -p, so they are never taken as the
                // password switch.
                if (arg.StartsWith("-s"))
                {   // Server address
                    ServerAddress = arg.Substring(2);
                    if (!ServerAddress.ToUpper().StartsWith("HTTP://") && !ServerAddress.ToUpper().StartsWith("HTTPS://"))
                    {   // Forgot to add "http://" so just add it
                        ServerAddress = "http://" + ServerAddress;
                    }
                }
                else if (arg.StartsWith("-a"))
                {   // MFP Address
                    MFPAddress = arg.Substring(2);
                    // Only a literal IPv4 or IPv6 address passes IPAddress.TryParse; a host name
                    // such as "printer1" is rejected here rather than resolved.
                    if (!IPAddress.TryParse(MFPAddress, out outIp))
                    {   // Argument isn't an IP address, show error and exit
                        Console.WriteLine("Argument must be an IP address");
                        ShowUsage(arg);
                        return;
                    }
                }
                else if (arg.StartsWith("-p"))
                {   // MFP Password
                    MFPPassword = arg.Substring(2);
                }
                else if (arg.StartsWith("-ou"))
                {   // OpenAPI User
                    OpenAPIUser = arg.Substring(3);
                }
                else if (arg.StartsWith("-op"))
                {   // OpenAPI Password
                    OpenAPIPass = arg.Substring(3);
                }
                else if (arg.StartsWith("-n"))
                {   // App Name
                    AppName = arg.Substring(2);
                    // Strips surrounding double quotes, single quotes and spaces before the length
                    // check, so -n"My App" yields My App (6 characters); spaces inside the name
                    // stay.
                    AppName = AppName.Trim(new char[] { '\"', ' ', '\'' });
                    // Names over 16 characters are rejected outright, not cut; the ID later
                    // derived from the name is never longer than the name itself.
                    if (AppName.Length > 16)
                    {   // App Name longer than 16, show error and exit
                        Console.WriteLine("Argument can not be longer than 16 characters");
                        ShowUsage(arg);
                        return;
                    }
                }
                else if (arg.StartsWith("-i"))
                {   // Icon file path
                    IconPath = arg.Substring(2);
                    // Existence is checked while parsing; Register checks the file again just
                    // before uploading it.
                    if (!System.IO.File.Exists(IconPath))
                    {   // File doesnt exist, show error and exit
                        Console.WriteLine("Unable to find file");
                        ShowUsage(arg);
                        return;
                    }
                }
                else if (arg.Equals("-r"))
                {   // Register
                    // -r, -d and -tb must match exactly, unlike the value switches, so an argument
                    // such as "-rx" reaches the usage error below.
                    DoRegister = true;
                }
                else if (arg.Equals("-d"))
                {   // Delete
                    DoDelete = true;
                }
                else if (arg.Equals("-tb"))
                {   // Toolbar+Statusbar
                    // Passed on to RegisterApp, where it selects the toolbar type and the status
                    // bar copies that type.
                    ShowToolbar = true;
                }
                else
                {   // Bad argument, show error and exit
                    // ShowUsage sets the exit code to 1, so returning here ends the process with
                    // that code.
                    ShowUsage(arg);
                    return;
                }
            }

            // Sanity checks
            if (ServerAddress == string.Empty && DoRegister)
            {   // Server address is required to Register, but is absent, show error and exit
                // A server address is only needed to register; Delete works from the MFP address
                // and name alone, so -s has no effect with -d.
                Console.WriteLine("Server argument Missing");
                ShowUsage();
                return;
            }
            if (MFPAddress == string.Empty)
            {   // MFP Address is required, but is absent, show error and exit
                Console.WriteLine("MFP Address argument missing");
                ShowUsage();
                return;
            }
            // Reached only with a valid MFP address; ensures at least one operation was requested.
            if (!DoDelete && !DoRegister)
            {   // Register or Delete is required, but both are absent, show error and exit
                Console.WriteLine("Register or Delete argument missing");
                ShowUsage();
                return;
            }
            if (DoDelete)
            {
                // Combined with the check above, exactly one of DoDelete and DoRegister is true
                // past this point.
                if (DoRegister)
                {   // Cant perform Register and Delete at same time, show error and exit
                    Console.WriteLine("Register and Delete arguments are mutually exclusive");
                    ShowUsage();
                    return;
                }
            }
            // Only one of these two calls can run, and each sets the process exit code itself.
            if (DoDelete)
            {   // Perform Delete
                Delete(MFPAddress, MFPPassword, OpenAPIUser, OpenAPIPass, AppName);
            }
            if (DoRegister)
            {   // Perform Register
                // IconPath may be empty here; Register tests it before any upload.
                Register(ServerAddress, MFPAddress, MFPPassword, OpenAPIUser, OpenAPIPass, ShowToolbar, AppName, IconPath);
            }
        }

        // Show copyright notice and header
        static void ShowHeader()
        {
            Console.WriteLine("Browser Launcher Registration Tool");
            Console.WriteLine("version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            Console.WriteLine("Copyright (c) 2010-2012 Northwind Office Systems");
            Console.WriteLine("By Jordan Sample");
            Console.WriteLine();
        }

        // Show usage for a bad argument
        static void ShowUsage(string BadArg)
        {
            // Echoes the offending argument, then prints the general usage text, which also sets
            // the exit code.
            Console.WriteLine("Argument Error: " + BadArg);
            Console.WriteLine();
            ShowUsage();
        }

        // Show usage
        static void ShowUsage()
        {
            Console.WriteLine("USAGE:");
            // Environment.GetCommandLineArgs()[0] is the program's own path, so the usage line and
            // examples show how this executable was started.
            Console.WriteLine(Environment.GetCommandLineArgs()[0] + " -r|-d -a [-s] [-p] [-n] [-ou -op] [-i] [-tb] [-sb]");
            Console.WriteLine("  Arguments:");
            Console.WriteLine("    -r  = Register          Register the launcher to the MFP.");
            Console.WriteLine("                            Required unless -d is used.");
            Console.WriteLine("    -d  = Delete            Delete the launcher from the MFP.");
            Console.WriteLine("                            Required unless -r is used.");
            Console.WriteLine("    -s  = Server            Specifies the full path to your web service.");
            Console.WriteLine("                            If \"http://\" is not specified, it will be added.");
            Console.WriteLine("    -a  = Address           Specifies the IP address of the MFP to register to.");
            Console.WriteLine("                            MUST be an IP address.");
            Console.WriteLine("    -p  = Password          Specifies the Administrator password of this MFP.");
            Console.WriteLine("                            If skipped, default is \"12345678\".");
            Console.WriteLine("    -n  = Name              Specifies the name of your web application.");
            Console.WriteLine("                            If skipped, default is \"Launcher\".");
            Console.WriteLine("    -ou = OpenAPI Username  Specifies the OpenAPI Username of this MFP.");
            Console.WriteLine("                            If skipped, no OpenAPI authentication is used.");
            Console.WriteLine("    -op = OpenAPI Password  Specifies the OpenAPI Password of this MFP.");
            Console.WriteLine("                            Required if OpenAPI Username is set.");
            Console.WriteLine("    -i  = Icon Path         Specifies the path to an MFP Icon File.");
            Console.WriteLine("                            If skipped, no icon will be used.");
            Console.WriteLine("    -tb = Toolbar           Specifies that the Toolbar at the top of the");
            Console.WriteLine("                            browser and Status Bar at the bottom of the");
            Console.WriteLine("                            browser should be shown.");
            Console.WriteLine("                            If skipped, no Toolbar or Status Bar are shown.");
            Console.WriteLine("  Examples:");
            Console.WriteLine("  " + Environment.GetCommandLineArgs()[0] + " -r -shttp://mysrv.com -a192.168.0.1 -p87654321 -n\"My App\"");
            Console.WriteLine("  " + Environment.GetCommandLineArgs()[0] + " -d -shttp://mysrv.com -a192.168.0.1 -p87654321");
            Console.WriteLine();
            Console.WriteLine("Abnormal exit: Argument Error");
            // Every caller of ShowUsage returns straight after it, so this is the exit code the
            // process reports for argument errors.
            Environment.ExitCode = 1;
        }

        // Perform Delete
        static void Delete(string MFPAddress, string MFPPassword, string OpenAPIUser, string OpenAPIPass, string AppName)
        {
            // Setup result
            MyResult res = new MyResult(true, "Normal exit: Success");

            // Notify commencing query
            Console.WriteLine("Attempting to query MFP for Port number and SSL...");

            // Attempt to read MFP for Port number and SSL using DeviceDescription
            PortAndSSL portAndSSL = QueryMFP(MFPAddress, ref res);
            // Each later step runs only while res is still successful; a failure here jumps
            // straight to printing the message.
            if (res.Success)
            {   // Query successful
                // Create Main Control Manager
                MainControlManager mcm = CreateMCM(MFPAddress, MFPPassword, OpenAPIUser, OpenAPIPass, portAndSSL.Port, portAndSSL.SSL, ref res);

                // Notify commencing login
                Console.WriteLine("Attempting to login...");

                // Attempt OpenAPI Login and get authentication string
                string AuthKey = (mcm == null) ? string.Empty : Login(mcm, MFPPassword, ref res);
                // When CreateMCM returned null it has already marked res failed, so the ternary
                // above skips Login and this test skips every OpenAPI call, Logout included.
                if (res.Success)
                {   // Login successful
                    // Notify commencing application list request
                    Console.WriteLine("Attempting to get application list...");

                    // Attempt to get application list
                    int AppNo = GetAppNumber(mcm, AppName, ref res);
                    // GetAppNumber returns -1 both when the name is absent and when the call
                    // fails; res tells the two apart, which is why it is tested before AppNo.
                    if (res.Success)
                    {   // List retrieval sucessful
                        // A name that is not registered is not a failure: res stays successful and
                        // the exit code is 0.
                        if (AppNo == -1)
                        {   // App is not registered, show message
                            Console.WriteLine(AppName + " was not registered");
                        }
                        else
                        {   // App is registered, proceed with deletion
                            // Notify commencing Deletion
                            Console.WriteLine("Attempting to delete " + AppName + "...");

                            // Attempt to Delete App
                            DeleteApp(mcm, AppNo, AuthKey, ref res);
                            if (!res.Success)
                            {   // Deletion failed
                                Console.WriteLine("FAILED!");
                            }
                        }
                    }
                    else
                    {   // List retrieval failed
                        // Only "FAILED!" is printed now; the reason stored in res is printed at
                        // the end.
                        Console.WriteLine("FAILED!");
                    }

                    // Notify commencing logout
                    Console.WriteLine("Attempting to logout...");

                    // Attempt to Logout
                    Logout(mcm, AuthKey, ref res);
                    // Logout is attempted after every successful login, even when listing or
                    // deleting failed. A logout failure replaces any earlier message, while a
                    // logout success leaves an earlier failure in place.
                    if (!res.Success)
                    {   // Logout failed
                        Console.WriteLine("FAILED! (The MFP may now be \"Locked\" until rebooted or the timeout is reached)");
                    }
                }
            }

            // Show Result Message
            Console.WriteLine();
            // Prints either the starting success text or the message of the last failed step; the
            // exit code follows res.Success.
            Console.WriteLine(res.ErrorMessage);
            if (res.Success)
            {   // App deleteed
                Environment.ExitCode = 0;
            }
            else
            {   // Someting has failed
                Environment.ExitCode = 1;
            }
        }

        // Perform Register
        static void Register(string ServerAddress, string MFPAddress, string MFPPassword, string OpenAPIUser, string OpenAPIPass, bool ShowToolbar, string AppName, string IconPath)
        {
            // Setup result
            MyResult res = new MyResult(true, "Normal exit: Success");

            // Notify commencing query
            Console.WriteLine("Attempting to query MFP for Port number and SSL...");

            // Attempt to read MFP for Port number and SSL using DeviceDescription
            PortAndSSL portAndSSL = QueryMFP(MFPAddress, ref res);
            // Same guard as in Delete: nothing after the query runs if reading the device
            // description threw.
            if (res.Success)
            {   // Query successful
                // Create Main Control Manager
                MainControlManager mcm = CreateMCM(MFPAddress, MFPPassword, OpenAPIUser, OpenAPIPass, portAndSSL.Port, portAndSSL.SSL, ref res);

                // Notify commencing login
                Console.WriteLine("Attempting to login...");

                // Attempt OpenAPI Login and get authentication string
                string AuthKey = (mcm == null) ? string.Empty : Login(mcm, MFPPassword, ref res);
                // As in Delete, a null manager from CreateMCM means res is already failed, so no
                // OpenAPI call is made.
                if (res.Success)
                {   // Login successful
                    // Notify commencing application list request
                    Console.WriteLine("Attempting to get application list...");

                    // Attempt to get application list
                    OpenAPIAppList appList = GetAppList(mcm, ref res);
                    // GetAppList returns an empty or partial list on failure, so appList is used
                    // only when res is still successful.
                    if (res.Success)
                    {   // List retrieval sucessful
                        // Matching is by exact, case-sensitive name; a name that differs only in
                        // case is registered as a new app.
                        if (appList.Contains(AppName))
                        {   // App is already registered, show message
                            // An existing registration is not a failure; res stays successful and
                            // the exit code is 0.
                            Console.WriteLine(AppName + " is already registered");
                        }
                        else
                        {   // App is not registered, proceed with registration
                            // Notify commencing registration
                            Console.WriteLine("Attempting to register " + AppName + "...");

                            // Attempt to Register App
                            int AppNo = RegisterApp(mcm, AppName, ServerAddress, ShowToolbar, AuthKey, ref res);
                            // RegisterApp returns -1 with res failed if either of its two requests
                            // fails, so AppNo is a real registration number only inside this
                            // branch.
                            if (res.Success)
                            {   // Registration sucessful
                                string AppID;

                                // Check if there is a valid icon to register
                                if (IconPath != string.Empty && System.IO.File.Exists(IconPath))
                                {   // There is an icon file, proceed with registration
                                    // Setup Application ID from App Name
                                    AppID = AppName.ToUpper().Replace(" ", "");
                                    // Same rule RegisterApp used for the registration ID, so the
                                    // icon is tied to the app just created. Example: "My App"
                                    // becomes "MYAPP".
                                    if (AppID.Length > 16)
                                    {   // App ID has to be 16 or fewer characters
                                        AppID = AppID.Substring(0, 16);
                                    }
                                    // Notify commencing icon registration
                                    Console.WriteLine("Attempting to register icon...");

                                    // Attempt to register icon
                                    RegisterIcon(mcm, IconPath, AppID, AppNo, AuthKey, ref res);
                                    // An icon failure marks the whole run failed but does not stop
                                    // the panel button step or the logout.
                                    if (!res.Success)
                                    {   // Icon registration failed
                                        Console.WriteLine("FAILED!");
                                    }
                                }

                                // Check how many visible applications are registered
                                int AppsOnPanel = 0;
                                // appList was read before this app was added, so it does not
                                // contain the new registration. If it held only registrations of
                                // excluded types, AppsOnPanel stays 0 and the panel button is
                                // renamed to AppName.
                                foreach (OpenAPIApp app in appList)
                                {
                                    if (app.AppearsOnPanel)
                                    {   // App Appears on Panel
                                        AppsOnPanel++;
                                    }
                                }
                                if (AppsOnPanel == 0)
                                {   // This is the ONLY visible application, so change the panel button name
                                    // Notify commencing Panel Button Name change
                                    Console.WriteLine("This is the only visible app registered. Setting panel button text to " + AppName + "...");

                                    // Attempt to change Panel Button Name
                                    SetPanelButton(mcm, AppName, AuthKey, ref res);
                                    // A failure here leaves the app and icon registered; only res
                                    // and the final message change.
                                    if (!res.Success)
                                    {   // Failed to set Panel Button Name
                                        Console.WriteLine("FAILED!");
                                    }
                                }
                            }
                            else
                            {   // Registration failed
                                // The reason from RegisterApp is already in res and is printed at
                                // the end.
                                Console.WriteLine("FAILED!");
                            }
                        }
                    }
                    else
                    {   // List retrieval failed
                        Console.WriteLine("FAILED!");
                    }

                    // Notify commencing logout
                    Console.WriteLine("Attempting to logout...");

                    // Attempt to Logout
                    Logout(mcm, AuthKey, ref res);
                    // Same logout rule as in Delete: a failure here replaces any earlier message.
                    if (!res.Success)
                    {   // Logout failed
                        Console.WriteLine("FAILED! (The MFP may now be \"Locked\" until rebooted or the timeout is reached)");
                    }
                }
            }

            // Show Result Message
            Console.WriteLine();
            // Prints the success text or the last failure's message, and the exit code follows
            // res.Success.
            Console.WriteLine(res.ErrorMessage);
            if (res.Success)
            {   // App Registered
                Environment.ExitCode = 0;
            }
            else
            {   // Bad day, something went wrong
                Environment.ExitCode = 1;
            }
        }

        // Retrieve MFP Port number and SSL statuse using DeviceDescription
        static PortAndSSL QueryMFP(string MFPAddress, ref MyResult res)
        {
            // Setup OpenAPI port and SSL using default data
            PortAndSSL retVal = new PortAndSSL(false, 50001);

            // Create Device Description Manager
            DeviceDescriptionManager mDeviceDescriptionManager = new DeviceDescriptionManager();

            // Create Device Description Setting
            DeviceDescriptionSetting setting = new DeviceDescriptionSetting();
            // Only the IP address is set; port and SSL are not known yet, since this call is how
            // they are found.
            setting.IPAddress = MFPAddress;

            // Create Device Description
            DeviceDescription deviceDescription = new DeviceDescription();
            try
            {
                // Call Device Description
                ResultStatus status = mDeviceDescriptionManager.GetDeviceDescription(setting, ref deviceDescription);
                // Any status other than "1" is not an error here: the defaults stay in place and
                // res remains successful.
                if (status.ResultStatusInfo == "1")
                {   // Success
                    // These nested values are read only on success; if any part of the path is
                    // null, the exception lands in the catch and marks res failed.
                    retVal.Port = deviceDescription.Configuration.OpenApiConfiguration.PortNo;
                    retVal.SSL = deviceDescription.Configuration.OpenApiConfiguration.Ssl;
                }
            }
            catch (Exception e)
            {   // Read error
                res.Success = false;
                res.ErrorMessage = "Error exit: DeviceDescription read Error, Reason: " + e.Message + "";
            }
            // The defaults are returned even after an exception, but both callers test res before
            // using them.
            return retVal;
        }

        // Create Main Control Manager
        static MainControlManager CreateMCM(string MFPAddress, string MFPPassword, string OpenAPIUser, string OpenAPIPass, int Port, bool SSL, ref MyResult res)
        {
            // Any exception while building or applying the settings returns null with res failed;
            // callers test res, and Login is guarded against the null manager.
            try
            {
                // Create Main Control Manager
                MainControlManager mMainControlManager = new MainControlManager(MFPAddress);

                // Create Device Communication Setting
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting DeviceCommunicationSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();
                DeviceCommunicationSetting.DeviceLoginSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
                // Login sends the same lock flag, Admin user name and password, and SetupFV builds
                // the same function version fields, so these values must change together.
                DeviceCommunicationSetting.DeviceLoginSetting.DeviceLock = "1";
                DeviceCommunicationSetting.DeviceLoginSetting.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceLoginSettingNS.OperatorInfo();
                DeviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
                DeviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = MFPPassword;
                DeviceCommunicationSetting.FunctionVersionSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.FunctionVersionSetting();
                DeviceCommunicationSetting.FunctionVersionSetting.FunctionVersion = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion();
                DeviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "6";
                DeviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major = "2";
                DeviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";
                DeviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special = string.Empty;
                DeviceCommunicationSetting.SendSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.SendSetting();
                DeviceCommunicationSetting.SendSetting.OpenAPIAuthentication = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
                // Empty strings are passed through as they are when -ou and -op were not given.
                DeviceCommunicationSetting.SendSetting.OpenAPIAuthentication.UserName = OpenAPIUser;
                DeviceCommunicationSetting.SendSetting.OpenAPIAuthentication.Password = OpenAPIPass;
                DeviceCommunicationSetting.SendSetting.OpenAPIVersion = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.OpenAPIVersion();
                DeviceCommunicationSetting.SendSetting.OpenAPIVersion.ImplementVersion = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.ImplementVersion();
                DeviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.ProtocolVersion();
                DeviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                DeviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";
                // Port and SSL come from QueryMFP: either the values the device reported or the
                // defaults.
                DeviceCommunicationSetting.SendSetting.Port = Port;
                DeviceCommunicationSetting.SendSetting.Ssl = SSL;
                DeviceCommunicationSetting.SendSetting.Timeout = 30000;
                // Both Init calls happen here, before Login, so every later request goes out with
                // these settings.
                mMainControlManager.InitDeviceCommunicationSetting(DeviceCommunicationSetting);

                // Create Common Library Setting
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting CommonLibrarySetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting();
                CommonLibrarySetting.LogInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.LogInfo();
                // Log files are written to the application's base directory, next to the
                // executable.
                CommonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;
                CommonLibrarySetting.LogInfo.OutputType = 1;
                CommonLibrarySetting.LogInfo.MaxSize = 10;
                mMainControlManager.InitCommonLibrarySetting(CommonLibrarySetting);

                return mMainControlManager;
            }
            catch (Exception e)
            {   // Setup error
                res.Success = false;
                res.ErrorMessage = "Error exit: Setup Error, Reason: " + e.Message + "";
                return null;
            }
        }

        // Perform Set Panel Button using OpenAPI
        static void SetPanelButton(MainControlManager mcm, string AppName, string AuthKey, ref MyResult res)
        {
            try
            {
                // Create AppReqExtSetCustomApplicationSetting
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.AppReqExtSetCustomApplicationSetting Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.AppReqExtSetCustomApplicationSetting();
                // Sets only the button name on the custom application setting; the AuthKey from
                // Login authorizes the change.
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.OperatorInfo();
                Request.OperatorInfo.AuthKey = AuthKey;
                Request.FunctionVersion = SetupFV();
                Request.AppButton = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.AppButton();
                Request.AppButton.Name = AppName;

                // Create AppResExtSetCustomApplicationSetting
                ACRES.AppResExtSetCustomApplicationSetting Response = new ACRES.AppResExtSetCustomApplicationSetting();

                // Call AppReqExtSetCustomApplicationSetting
                StatusInfo status = mcm.AppReqExtSetCustomApplicationSetting(Request, ref Response);
                // TotalStatus "1" is the only success value here and in every OpenAPI wrapper
                // below; anything else gets its reason from GetFailureReason.
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Set Panel Button, Reason: " + GetFailureReason(status);
                }
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                // Exceptions and status failures share the same message prefix, so the final
                // output shows which step failed either way.
                res.ErrorMessage = "Error exit: Set Panel Button, Reason: " + e.Message + "";
            }
        }

        // Perform Delete using OpenAPI
        static void DeleteApp(MainControlManager mcm, int AppNo, string AuthKey, ref MyResult res)
        {
            try
            {
                // Create AppReqExtDeleteApplication
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.AppReqExtDeleteApplication Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.AppReqExtDeleteApplication();
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.OperatorInfo();
                Request.OperatorInfo.AuthKey = AuthKey;
                Request.FunctionVersion = SetupFV();
                Request.ApplicationRegistration = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.ApplicationRegistration();
                // The registration is addressed only by the number GetAppNumber found; it travels
                // as a string, so 3 becomes "3".
                Request.ApplicationRegistration.No = AppNo.ToString();

                // Create AppResExtDeleteApplication
                ADLRES.AppResExtDeleteApplication Response = new ADLRES.AppResExtDeleteApplication();

                // Call AppReqExtDeleteApplication
                StatusInfo status = mcm.AppReqExtDeleteApplication(Request, ref Response);
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Delete Error, Reason: " + GetFailureReason(status);
                }
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: Delete Error, Reason: " + e.Message + "";
            }
        }

        // Get Application Number of App with AppName using OpenAPI
        static int GetAppNumber(MainControlManager mcm, string AppName, ref MyResult res)
        {
            // Setup Return Value
            int retVal = -1;

            try
            {
                // Create AppReqExtGetApplicationList
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList();
                // The list request carries only the function version, with no AuthKey.
                Request.FunctionVersion = SetupFV();

                // Create AppResExtGetApplicationList
                AGARES.AppResExtGetApplicationList Response = new AGARES.AppResExtGetApplicationList();

                // Call AppReqExtGetApplicationList
                StatusInfo status = mcm.AppReqExtGetApplicationList(Request, ref Response);
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: GetAppList Error, Reason " + GetFailureReason(status);
                }
                else
                {   // Read response apps
                    // The first registration whose name equals AppName exactly wins; the break
                    // ignores any later one with the same name.
                    foreach (AGARES.ApplicationRegistration AppReg in Response.ApplicationRegistrationList.ApplicationRegistration)
                    {
                        if (AppReg.Name == AppName)
                        {
                            // int.Parse throws on a non-numeric number; the catch then reports a
                            // list error and retVal stays -1.
                            retVal = int.Parse(AppReg.No);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: GetAppList Error, Reason: " + e.Message + "";
            }

            // -1 is returned both for "not found" and for a failure; only res tells them apart.
            return retVal;
        }

        // Perform Register using OpenAPI
        static int RegisterApp(MainControlManager mcm, string AppName, string ServerAddress, bool ShowToolbar, string AuthKey, ref MyResult res)
        {
            // Two requests are chained: AppReqExtSetApplication creates the registration and
            // returns its number, then AppReqExtSetApplicationDetails attaches the browser
            // launcher settings to that number. A failure of either one, or any exception, returns
            // -1 with res failed.
            try
            {
                // Create AppReqExtSetApplication
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication();
                Request.FunctionVersion = SetupFV();
                Request.ApplicationRegistration = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.ApplicationRegistration();
                Request.ApplicationRegistration.FunctionVersion = new CFV.FunctionVersion();
                // The registration carries its own function version, separate from the one SetupFV
                // puts on the request itself; both are sent.
                Request.ApplicationRegistration.FunctionVersion.ApplicationType = "11";
                Request.ApplicationRegistration.FunctionVersion.Major = "1";
                Request.ApplicationRegistration.FunctionVersion.Minor = "0";
                Request.ApplicationRegistration.FunctionVersion.Special = string.Empty;
                // Example: "Web Launcher" gives ID "WEBLAUNCHER". Register derives the icon's ID
                // by the same rule, so the two must change together.
                Request.ApplicationRegistration.ID = AppName.ToUpper().Replace(" ", ""); // Default to App Name
                if (Request.ApplicationRegistration.ID.Length > 16)
                {   // App ID has to be 16 or fewer characters
                    Request.ApplicationRegistration.ID = Request.ApplicationRegistration.ID.Substring(0, 16);
                }
                Request.ApplicationRegistration.Name = AppName; // Default to App Name
                Request.ApplicationRegistration.Node = mcm.AddressInfo.IPAddress; // The IP of the new host is CRUCIAL to correct icon placement
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.OperatorInfo();
                Request.OperatorInfo.AuthKey = AuthKey;
                Request.RegistrationType = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.RegistrationTypeNS.RegistrationType();
                Request.RegistrationType.Type = "1"; // 1 = Permanent, 2 = Temporary

                // Create AppResExtSetApplication
                ARES.AppResExtSetApplication Response = new ARES.AppResExtSetApplication();

                // Call AppReqExtSetApplication
                StatusInfo status = mcm.AppReqExtSetApplication(Request, ref Response);
                // Stops before the details request, since that request needs the number this one
                // returns.
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Set Application, Reason: " + GetFailureReason(status);

                    // Return bogus app number
                    return -1;
                }

                // Create AppReqExtSetApplicationDetails
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.AppReqExtSetApplicationDetails DetailsRequest = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.AppReqExtSetApplicationDetails();
                DetailsRequest.ApplicationRegistration = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.ApplicationRegistration();
                // The number from the first response is the only link between the two requests; it
                // stays a string until the final int.Parse.
                DetailsRequest.ApplicationRegistration.No = Response.ApplicationRegistration.No;
                DetailsRequest.DetailSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS.DetailSetting();
                DetailsRequest.DetailSetting.BrowserLauncher = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS.BrowserLauncher();
                DetailsRequest.DetailSetting.BrowserLauncher.ToolBarSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS.ToolBarSetting();
                DetailsRequest.DetailSetting.BrowserLauncher.ToolBarSetting.Type = ShowToolbar ? "2" : "1"; // 1 = Hidden, 2 = Shown
                DetailsRequest.DetailSetting.BrowserLauncher.StatusBarSetting = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS.StatusBarSetting();
                DetailsRequest.DetailSetting.BrowserLauncher.StatusBarSetting.Type = DetailsRequest.DetailSetting.BrowserLauncher.ToolBarSetting.Type; // Status Type MUST be the same as toolbar type
                DetailsRequest.DetailSetting.BrowserLauncher.URL = ServerAddress;
                DetailsRequest.FunctionVersion = SetupFV();
                DetailsRequest.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.OperatorInfo();
                DetailsRequest.OperatorInfo.AuthKey = AuthKey;

                // Create AppResExtSetApplicationDetails
                ADRES.AppResExtSetApplicationDetails DetailsResponse = new ADRES.AppResExtSetApplicationDetails();

                // Call AppReqExtSetApplicationDetails
                status = mcm.AppReqExtSetApplicationDetails(DetailsRequest, ref DetailsResponse);
                // A failure here also returns -1, so Register skips the icon and panel button
                // steps.
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Set Application Details, Reason: " + GetFailureReason(status);

                    // Return bogus app number
                    return -1;
                }

                // Return Application Number
                return int.Parse(Response.ApplicationRegistration.No);
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: Set Application Error, Reason: " + e.Message + "";

                // Return bogus app number
                return -1;
            }
        }

        // Perform Icon Registration using OpenAPI
        static void RegisterIcon(MainControlManager mcm, string IconPath, string AppID, int AppNo, string AuthKey, ref MyResult res)
        {
            try
            {
                // Create AppReqExtSetIcon
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.AppReqExtSetIcon Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.AppReqExtSetIcon();
                // Runs after RegisterApp, because both the registration ID and the number sent
                // below come from that step.
                Request.FunctionVersion = SetupFV();
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.OperatorInfo();
                Request.OperatorInfo.AuthKey = AuthKey;
                Request.IconType = "1"; // 1 = Icon on local panel for this application, 2 = Additional Icon
                Request.ApplicationLogoIcon = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.ApplicationLogoIcon();
                Request.ApplicationLogoIcon.Icon = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS.Icon();
                Request.ApplicationLogoIcon.Icon.ColorTone = "1";
                Request.ApplicationLogoIcon.Icon.PaletteNo = "1";
                Request.ApplicationLogoIcon.Icon.No = "1";
                // Only these declared fields describe the icon; the file content is sent as read
                // from disk.
                Request.ApplicationLogoIcon.Icon.Height = "48";
                Request.ApplicationLogoIcon.Icon.Width = "48";
                Request.ApplicationRegistration = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.ApplicationRegistration();
                Request.ApplicationRegistration.ID = AppID; // Must be specified to place icon on the correct host
                Request.ApplicationRegistration.No = AppNo.ToString(); // Must be specified to place icon on the correct host
                // Example: an icon path ending in launch.ico gives "launch".
                Request.FileName = System.IO.Path.GetFileNameWithoutExtension(IconPath); // Must contain the same filename as the icon
                // FileMode.Open throws if the file vanished after the earlier existence checks;
                // the catch reports that as an icon error.
                Request.FileStream = System.IO.File.Open(IconPath, System.IO.FileMode.Open);
                Request.theSignedForm = DRADEVIO.OpenAPISDK.CommonLibrary.ContentIDCreater.CreateContentID(mcm.AddressInfo.IPAddress);

                // Create AppResExtSetIcon
                AIRES.AppResExtSetIcon Response = new AIRES.AppResExtSetIcon();

                // Call AppReqExtSetIcon, then close the icon file
                StatusInfo status;
                // The using block disposes the stream as soon as the request returns, whether it
                // succeeded or threw.
                using (Request.FileStream)
                {
                    status = mcm.AppReqExtSetIcon(Request, ref Response);
                }
                // Checked after the stream is closed; status is always assigned by this point,
                // because a throwing call skips to the catch.
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Icon Registration Error, Reason: " + GetFailureReason(status);
                }
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: Icon Registration Error, Reason: " + e.Message + "";
            }
        }

        // Perform Logout using OpenAPI
        static void Logout(MainControlManager mcm, string AuthKey, ref MyResult res)
        {
            try
            {
                // Create AppReqExtLogout Request
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS.AppReqExtLogout Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS.AppReqExtLogout();
                // Releases the session identified by AuthKey; Delete and Register call this after
                // every successful login.
                Request.FunctionVersion = SetupFV();
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS.OperatorInfo();
                Request.OperatorInfo.AuthKey = AuthKey;

                // Create AppResExtLogout
                AARES.AppResExtLogout Response = new AARES.AppResExtLogout();

                // Call AppReqExtLogout
                StatusInfo status = mcm.AppReqExtLogout(Request, ref Response);
                // A failed logout is reported like any other step, overwriting the earlier
                // message.
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Logout Error" + GetFailureReason(status);
                }
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: Logout Error, Reason: " + e.Message + "";
            }
        }

        // Get Application List using OpenAPI
        static OpenAPIAppList GetAppList(MainControlManager mcm, ref MyResult res)
        {
            // Starts empty, so callers get an empty list rather than null after a failure; an
            // exception part-way through the loop leaves a partial list.
            OpenAPIAppList retVal = new OpenAPIAppList();
            try
            {
                // Create AppReqExtGetApplicationList
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList();
                // Same request as in GetAppNumber, but every entry is kept instead of a single
                // number.
                Request.FunctionVersion = SetupFV();

                // Create AppResExtGetApplicationList
                AGARES.AppResExtGetApplicationList Response = new AGARES.AppResExtGetApplicationList();

                // Call AppReqExtGetApplicationList
                StatusInfo status = mcm.AppReqExtGetApplicationList(Request, ref Response);
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: GetAppList Error, Reason " + GetFailureReason(status);
                }
                else if (Response.ApplicationRegistrationList.ArraySize != "0")
                {   // Read response apps and store in the OpenAPIAppList
                    // Reached only when ArraySize is not "0"; a size of "0" skips the loop and
                    // leaves the list empty.
                    bool appearsOnPanel;
                    foreach (AGARES.ApplicationRegistration AppReg in Response.ApplicationRegistrationList.ApplicationRegistration)
                    {
                        // Check if app appears on panel
                        appearsOnPanel = true; 
                        // Registrations whose application type is one of these six values are
                        // marked as not appearing on the panel, and every other type counts as
                        // visible. Example: entries of types "6" and "11" give one hidden and one
                        // visible app.
                        if (
                            (AppReg.FunctionVersion.ApplicationType == "4") ||
                            (AppReg.FunctionVersion.ApplicationType == "5") ||
                            (AppReg.FunctionVersion.ApplicationType == "6") ||
                            (AppReg.FunctionVersion.ApplicationType == "7") ||
                            (AppReg.FunctionVersion.ApplicationType == "10") ||
                            (AppReg.FunctionVersion.ApplicationType == "200")
                            )
                        {
                            appearsOnPanel = false;
                        }

                        // Create OpenAPIApp object
                        OpenAPIApp app = new OpenAPIApp(int.Parse(AppReg.No), AppReg.Name, appearsOnPanel);

                        // Add OpenAPIApp to OpenAPIAppList
                        retVal.Add(app);
                    }
                }
            }
            catch (Exception e)
            {   // Call error
                // Any exception, including an int.Parse failure on a registration number, is
                // reported as a list error.
                res.Success = false;
                res.ErrorMessage = "Error exit: GetAppList Error, Reason: " + e.Message + "";
            }

            return retVal;
        }

        // Perform Login using OpenAPI
        static string Login(MainControlManager mcm, string MFPPassword, ref MyResult res)
        {
            // Logs in as the Admin user with the MFP password and returns the AuthKey that
            // SetPanelButton, DeleteApp, RegisterApp, RegisterIcon and Logout place in their
            // OperatorInfo. On failure it returns an empty string with res failed, and the callers
            // stop before using it.
            try
            {
                // Create AppReqExtLogin Request
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS.AppReqExtLogin Request = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS.AppReqExtLogin();
                // Sends the same lock flag as CreateMCM's login setting; the callers warn that a
                // failed logout may leave the MFP locked, and this is why they always attempt
                // Logout after a successful login.
                Request.DeviceLock = "1";
                Request.FunctionVersion = SetupFV();
                Request.OperatorInfo = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS.OperatorInfo();
                Request.OperatorInfo.UserName = "Admin";
                Request.OperatorInfo.UserPassword = MFPPassword;

                // Create AppResExtLogin Response
                ALRES.AppResExtLogin Response = new ALRES.AppResExtLogin();

                // Call AppReqExtLogin
                StatusInfo status = mcm.AppReqExtLogin(Request, ref Response);
                if (status.TotalStatus != "1")
                {   // Failure
                    // Discover Failure Reason
                    res.Success = false;
                    res.ErrorMessage = "Error exit: Login Error" + GetFailureReason(status);
                    // The empty key is never sent, because res is now failed and the callers skip
                    // every step that needs it.
                    return string.Empty;
                }

                // Return AuthKey
                return Response.OperatorInfo.AuthKey;
            }
            catch (Exception e)
            {   // Call error
                res.Success = false;
                res.ErrorMessage = "Error exit: Login Error, Reason: " + e.Message + "";
                return string.Empty;
            }
        }

        // Setup FunctionVersion
        static CFV.FunctionVersion SetupFV()
        {
            // Create Function Version
            CFV.FunctionVersion FV = new CFV.FunctionVersion();
            // Builds a new object on each call, so requests never share an instance; the values
            // match the function version set in CreateMCM.
            FV.ApplicationType = "6";
            FV.Major = "2";
            FV.Minor = "0";
            FV.Special = string.Empty;

            // Return Function Version
            return FV;
        }

        // Gets the error description for a failed OpenAPI call
        static string GetFailureReason(StatusInfo status)
        {
            // Tries four sources in turn, each nested in the previous one's catch: the error info
            // description, the fault details, the fault description, then the fault string. A
            // source is skipped when any link in its path is null, the error list is empty, or its
            // text is empty, since each of those throws into the next catch. Only the first error
            // entry is read; if no source yields text, "Unknown Error" is returned.
            string retVal = "Unknown Error";
            try
            {   // Try to read error description
                if (status.ErrorInfoList.StatusErrorInfo[0].Result.ErrorInfo.Description == string.Empty)
                {
                    // Throwing on an empty description sends an empty string down the same
                    // fallback path as a missing one.
                    throw new Exception();
                }
                retVal = "Error Description: " + status.ErrorInfoList.StatusErrorInfo[0].Result.ErrorInfo.Description;
            }
            catch
            {
                try
                {   // Try to read Fault Details
                    if (status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.ErrorDetails == string.Empty)
                    {
                        throw new Exception();
                    }
                    retVal = "Fault Details: " + status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.ErrorDetails;
                    // FaultRequest is optional: a non-empty value is appended after a comma, and
                    // any failure reading it is swallowed so the details already found are kept.
                    // Example: details "X" and request "Y" give "Fault Details: X, Y".
                    try
                    {
                        if (status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.FaultRequest != string.Empty)
                        {
                            retVal += ", " + status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.FaultRequest;
                        }
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    try
                    {   // Try to read Fault Description
                        // Reached only when the fault details were missing or empty; FaultRequest
                        // is appended by the same rule as above.
                        if (status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.ErrorDescription == string.Empty)
                        {
                            throw new Exception();
                        }
                        retVal = "Fault Description: " + status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.ErrorDescription;
                        try
                        {
                            if (status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.FaultRequest != string.Empty)
                            {
                                retVal += ", " + status.ErrorInfoList.StatusErrorInfo[0].Fault.detail.Result.FaultRequest;
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                        try
                        {   // Try to read Fault String
                            // The last fallback does not throw on an empty string; it simply
                            // leaves "Unknown Error" in place.
                            if (status.ErrorInfoList.StatusErrorInfo[0].Fault.faultstring != string.Empty)
                            {
                                retVal = "Fault String: " + status.ErrorInfoList.StatusErrorInfo[0].Fault.faultstring;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
