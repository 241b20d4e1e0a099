/*
 * Starts the desktop client: it sets up logging and exception handlers, checks that the local
 * settings file and the two working directories are usable, and copies those settings into the
 * shared static classes. It then sets the culture and skins, asks a remote licence service whether
 * this machine may run, and opens the main window only if the service answers "success". On exit
 * it saves grid layouts, asks the same service to remove this terminal and flushes the log.
 * Startup order matters: LoadSettings must run before the data source is set up and before
 * CheckLicence, which reads the licence key from GlobalClass.Company.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using ETS_BusinessModel.Classes;
using Newtonsoft.Json;
using DesktopCMS_Pro.Forms;
using ETS_DataSource;
using mpp = DesktopCMS_Pro.Properties;
using ErrorLogging;
using ETS_BusinessModel;
using DevExpress.UserSkins;
using DevExpress.Skins;
using System.ComponentModel;

namespace DesktopCMS_Pro
{
    static class Program
    {
        /// <summary>
        /// Read from the saved application settings on each access; the licence key is added
        /// straight onto its end to form the request URL.
        /// </summary>
        private static string apiLink => mpp.Settings.Default.LicenceApiLink;
        private const string mediaType = "application/json";

        #region [Methods]
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            // Fires for every exception thrown anywhere in the process, including ones caught
            // later, so the handler below filters by type.
            AppDomain.CurrentDomain.FirstChanceException += new EventHandler<FirstChanceExceptionEventArgs>(CurrentDomain_FirstChanceException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Runs before any handler that depends on settings; besides its flags, it fills
            // AppUtil.AppSetting when the JSON file exists.
            var retVal = CheckSettingsValues();
            if (retVal.SettingRequired)
            {
                var firstRunFrm = new FirstRunForm();
                // The form edits the current settings object, and its result is copied back only
                // when the user finished the form.
                firstRunFrm.Set = AppUtil.AppSetting;
                firstRunFrm.ShowDialog();
                if (!firstRunFrm.Finalized)
                {
                    MessageBox.Show("Settings values are not saved");
                    Application.Exit();
                    return;
                }
                AppUtil.AppSetting = firstRunFrm.Set;
            }
            else if (retVal.DirectoryRequired)
            {
                var dialog = new FolderBrowserDialog();
                // Repeats until the user picks a folder that exists; cancelling throws before the
                // try block below, so it goes to the unhandled-exception handler.
                while (!Directory.Exists(mpp.Settings.Default.DashboardLocation))
                {

                    MessageBox.Show("Dashboard directory is not valid\n" + mpp.Settings.Default.DashboardLocation + "\nPlease Select a new Directory");
                    dialog.Description = "Please select directory location for dashboard";
                    // A new top-most form is used as the dialog owner so the folder picker appears
                    // above other windows while no main window exists.
                    var frm = new Form() { TopMost = true, Text = "Select Dashboard Directory" };
                    if (dialog.ShowDialog(frm) == DialogResult.Cancel)
                    {
                        throw new FileNotFoundException("Dashboard path not found");
                    }
                    mpp.Settings.Default.DashboardLocation = dialog.SelectedPath;
                }

                while (!Directory.Exists(mpp.Settings.Default.OrderLocation))
                {

                    MessageBox.Show("Order directory is not valid\n" + mpp.Settings.Default.OrderLocation + "\nPlease Select a new Directory");
                    dialog.Description = "Please select a new directory for order location";
                    var frm = new Form() { TopMost = true, Text = "Select Order Directory" };
                    if (dialog.ShowDialog(frm) == DialogResult.Cancel)
                    {
                        throw new FileNotFoundException("Order path not found");
                    }
                    mpp.Settings.Default.OrderLocation = dialog.SelectedPath;
                }
                // Saves only after both paths are valid, so a cancel leaves the stored paths
                // unchanged.
                mpp.Settings.Default.Save();
            }
            LoadSettings();
            InitClass.InitializeDatasource();
            // Registered here, so UI-thread exceptions raised earlier in Main are not routed to
            // this handler.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            var culture = new CultureInfo(mpp.Settings.Default.Language);
            // Forces two decimal places for general number formatting, whatever the chosen
            // language's default is.
            culture.NumberFormat.NumberDecimalDigits = 2;


            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            // The default-thread values make threads started later use the same culture, not only
            // the current UI thread.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Information, "Application start");

            try
            {
                var licence = CheckLicence();
                // Result blocks the UI thread until the licence call ends; a failed call arrives
                // wrapped in an AggregateException, whose message the catch logs and shows.
                if (licence.Result.isSuccess) Application.Run(new MainView());
                else MessageBox.Show(licence.Result.data);
            }
            catch (Exception ex)
            {
                GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Fatal, "", null, null, ex);
                MessageBox.Show(ex.Message);
            }
        }

        #region GETTER METHODOS

        /// <summary>
        /// Posts the machine and user name, for example "PC01/anna", to the licence URL and reads
        /// data.message from the JSON reply. The status code is not checked, so any reply with that
        /// field is parsed. isSuccess is true only when the message equals "success" ignoring case;
        /// the message itself is returned as data.
        /// </summary>
        public static async Task<(bool isSuccess, string data)> CheckLicence()
        {
            var remoteHttpClient = new HttpClient();
            var remoteRequestMessage = new HttpRequestMessage(HttpMethod.Post, apiLink + GlobalClass.Company.LicenseKey);
            var remotePayload = new StringContent(JsonConvert.SerializeObject(new PayLoad<string>(Environment.MachineName + "/" + Environment.UserName)), null, mediaType);
            remoteRequestMessage.Content = remotePayload;
            // Not resumed on the UI thread: Main blocks that thread on Result once a form has run.
            var apiResponse = await remoteHttpClient.SendAsync(remoteRequestMessage).ConfigureAwait(false);
            var result = await apiResponse.Content.ReadAsStringAsync();
            dynamic d = JsonConvert.DeserializeObject(result);
            return (d.data.message.ToString().ToLower() == "success", d.data.message);
        }

        /// <summary>
        /// Mirror of CheckLicence that sends a DELETE with the same URL and payload, but throws
        /// HttpRequestException on a non-success status before reading the body.
        /// </summary>
        private static async Task<(bool isSuccess, string data)> DeleteActiveTerminal()
        {
            var remoteHttpClient = new HttpClient();
            var remoteRequestMessage = new HttpRequestMessage(HttpMethod.Delete, apiLink + GlobalClass.Company.LicenseKey);
            var remotePayload = new StringContent(JsonConvert.SerializeObject(new PayLoad<string>(Environment.MachineName + "/" + Environment.UserName)), null, mediaType);
            remoteRequestMessage.Content = remotePayload;
            var apiResponse = await remoteHttpClient.SendAsync(remoteRequestMessage).ConfigureAwait(false);
            apiResponse.EnsureSuccessStatusCode();
            var result = await apiResponse.Content.ReadAsStringAsync();
            dynamic d = JsonConvert.DeserializeObject(result);
            return (d.data.message.ToString().ToLower() == "success", d.data.message);
        }

        #endregion

        /// <summary>
        /// Checks if all the setting values are provided
        /// </summary>
        private static (bool SettingRequired, bool DirectoryRequired) CheckSettingsValues()
        {
            var appSetting = @"lib\settings\AppSettings.json";
            // The path is relative, so it is resolved against the process's current directory; a
            // missing file demands both the form and the directory check.
            if (!File.Exists(appSetting))
                return (true, true);

            AppUtil.AppSetting = JsonConvert.DeserializeObject<LocalApplicationSetting>(File.ReadAllText(appSetting));

            bool cSettingRequired = false;
            bool cDirectoryRequired = false;
            // The non-short-circuit | evaluates every check, and any single null or empty value
            // makes the first-run form appear.
            cSettingRequired |=
            string.IsNullOrEmpty(AppUtil.AppSetting.URL) |
            string.IsNullOrEmpty(AppUtil.AppSetting.CompanyName) |
            string.IsNullOrEmpty(AppUtil.AppSetting.CompanyLogoURL) |
            string.IsNullOrEmpty(AppUtil.AppSetting.Company.LicenseKey) |
            string.IsNullOrEmpty(mpp.Settings.Default.Language) |
            string.IsNullOrEmpty(mpp.Settings.Default.DashboardLocation) |
            string.IsNullOrEmpty(mpp.Settings.Default.OrderLocation) |
            string.IsNullOrEmpty(AppUtil.AppSetting.FileExtention) |
            string.IsNullOrEmpty(AppUtil.AppSetting.BarcodePrefix) |
            string.IsNullOrEmpty(AppUtil.AppSetting.Server) |
            string.IsNullOrEmpty(AppUtil.AppSetting.Database) |
            string.IsNullOrEmpty(AppUtil.AppSetting.Uid) |
            string.IsNullOrEmpty(AppUtil.AppSetting.Password);

            // True when either the dashboard or the order folder no longer exists, for example
            // after a drive was removed.
            cDirectoryRequired |= !Directory.Exists(mpp.Settings.Default.DashboardLocation) |
            !Directory.Exists(mpp.Settings.Default.OrderLocation);

            return (cSettingRequired, cDirectoryRequired);
        }

        /// <summary>
        /// Loads all the settings in the gloabal class.
        /// </summary> 
        private static void LoadSettings()
        {
            // Database credentials must be in DBInit before Main calls
            // InitClass.InitializeDatasource.
            DBInit.Server = AppUtil.AppSetting.Server;
            DBInit.Database = AppUtil.AppSetting.Database;
            DBInit.Uid = AppUtil.AppSetting.Uid;
            DBInit.Password = AppUtil.AppSetting.Password;
            GlobalClass.ShipMondo = AppUtil.AppSetting.ShipMondo;
            GlobalClass.ShipmondoPrinter = AppUtil.AppSetting.ShipMondoPrinter;
            GlobalClass.Company = AppUtil.AppSetting.Company;
            GlobalClass.ShopURL = AppUtil.AppSetting.URL;
            GlobalClass.CompanyLogoURL = AppUtil.AppSetting.CompanyLogoURL;
            GlobalClass.DashboardLocation = mpp.Settings.Default.DashboardLocation;
            GlobalClass.BarcodePrefix = AppUtil.AppSetting.BarcodePrefix;
            GlobalClass.MailChimpApi = AppUtil.AppSetting.MailChimpApi;
            GlobalClass.PrestashopApiKey = AppUtil.AppSetting.PrestashopApiKey;
            GlobalClass.OrderLocation = mpp.Settings.Default.OrderLocation;
            GlobalClass.FileExtention = AppUtil.AppSetting.FileExtention;
            // Same file that Application_ApplicationExit writes, so grid layouts saved on one run
            // are restored on the next.
            var layoutDir = Application.LocalUserAppDataPath + "\\Layouts.json";
            // When the file is absent, TableLayouts keeps whatever value it already had.
            if (File.Exists(layoutDir))
                GlobalClass.TableLayouts = new Hashtable(JsonConvert.DeserializeObject<Dictionary<string, List<DTableLayout>>>(File.ReadAllText(layoutDir)));
        }

        #region EVENTS EXCEPTION
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Fatal, "", null, null, ex);
            // Logs the exception as fatal and then asks the application to close.
            Application.Exit();
        }
        static void CurrentDomain_FirstChanceException(object sender,
                      System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            // Compares only the short type name, so any exception type named WarningException is
            // logged as a warning; all other exceptions pass without logging here.
            switch (e.Exception.GetType().Name)
            {
                case "WarningException":
                    GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Warning, "", null, null, e.Exception);
                    break;
            }
        }
        /// <summary>
        /// Handles exceptions on the UI thread by logging them as errors and showing their message,
        /// letting the application keep running.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            GetErrorCode(e.Exception);
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Error, "", null, null, e.Exception);
            MessageBox.Show(e.Exception.Message);
        }
        /// <summary>
        /// Follows InnerException down to the innermost exception and returns its Win32 native
        /// code, or -1 when that exception is not a Win32Exception. Example: an exception wrapping
        /// Win32Exception with code 5 gives 5; an outer Win32Exception that has an inner exception
        /// is not itself checked.
        /// </summary>
        static int GetErrorCode(Exception e)
        {
            if (e.InnerException != null)
            {
                return (GetErrorCode(e.InnerException));
            }
            else
            {
                Win32Exception eX = e as Win32Exception;
                if (eX != null)

                    return (eX.NativeErrorCode);
            }
            return -1;
        }
        #endregion

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Written before the network call, so the layouts are already saved if removing the
            // terminal fails.
            File.WriteAllText(Application.LocalUserAppDataPath + "\\Layouts.json", JsonConvert.SerializeObject(GlobalClass.TableLayouts, Formatting.Indented));
            // Blocks on Result until the server answers, so closing waits for the DELETE request.
            Task<(bool isSuccess, string data)> retVal = DeleteActiveTerminal();
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Information, "Active Terminal Deleted:" + retVal.Result.data);
            // A logout entry is written only when an employee is set and has a positive id.
            if (!(SharedVariables.employee is null) && SharedVariables.employee.IdEmployee > 0)
            {
                GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Information, "Logged out");
            }
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Information, "Application Closed");
            // Last step, so every entry above reaches the log before it closes.
            DLog.Logger.CloseAndFlush();
        }
        #endregion
    }
}
