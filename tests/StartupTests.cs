/*
 * Tests the program's start-up path: the first-run settings form, the check that decides whether
 * settings must be asked for, loading settings into the shared globals, the licence call, and the
 * exit and logging handlers. Each test sets a fresh temporary folder as the process's current
 * directory, so the relative path lib\settings\AppSettings.json is created there. Private members
 * of Program are reached through Ui.Call. The full start runs the program in a separate
 * application domain while a timer in that domain answers its forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using ErrorLogging;
using ETS_BusinessModel.Classes;
using ETS_DataSource;
using Newtonsoft.Json;
using Xunit;
using mpp = DesktopCMS_Pro.Properties;

namespace DesktopCMS_Pro.Tests
{
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own folder and never sees
        /// another test's settings file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cms-start-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.CurrentDirectory;

        public StartupTests()
        {
            Directory.CreateDirectory(dir);
            // The current directory is process-wide, so the program's domain started below also
            // writes its settings into this folder.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Only the directory is restored; the temporary folder stays on disk.
            Environment.CurrentDirectory = oldDir;
        }

        private static (bool SettingRequired, bool DirectoryRequired) Check()
        {
            // The private method returns a pair: whether a setting must be asked for, and whether
            // a folder must.
            return ((bool, bool))Ui.Call(typeof(Program), "CheckSettingsValues");
        }

        private static FirstRunForm FillFirstRun(string empty = null)
        {
            var form = new FirstRunForm { Set = AppUtil.AppSetting };
            form.Show();
            Fill(form, empty);
            return form;
        }

        private static void Fill(FirstRunForm form, string empty = null)
        {
            var values = new Dictionary<string, string> { ["Server"] = "localhost", ["Database"] = "cms_test", ["Uid"] = "cms", ["Password"] = "cms", ["Language"] = "en-US", ["DashboardLocation"] = Environment.CurrentDirectory, ["OrderLocation"] = Environment.CurrentDirectory };
            foreach (var box in form.Controls.Find("tbServer", true)[0].Parent.Controls.OfType<DevExpress.XtraEditors.TextEdit>())
            {
                // Dropping the first two characters turns tbServer into the key Server.
                var name = box.Name.Substring(2);
                // The edit named by empty is left blank. Names missing from the dictionary get
                // their own name plus "-value", so tbURL becomes URL-value, which the full-start
                // test reads back as the shop URL.
                box.Text = name == empty ? "" : values.TryGetValue(name, out var value) ? value : name + "-value";
            }
            Ui.Find<Button>(form, "btSave").PerformClick();
        }

        /// <summary>Plays the user inside the program's domain: fills the first-run form, then keeps and closes the message box.</summary>
        private static void PlayFirstRunUser()
        {
            // Created inside the program's domain before Main runs, so the timer ticks in Main's
            // message loop on the same thread. It never stops, so it handles every form Main
            // shows.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                if (form is FirstRunForm firstRun)
                {
                    // Each domain has its own settings, and the licence address was set only in
                    // the test domain, so it is copied across through domain data before the form
                    // saves.
                    mpp.Settings.Default["LicenceApiLink"] = AppDomain.CurrentDomain.GetData("licence");
                    Fill(firstRun);
                }
                else if (form != null)
                {
                    // Any other visible form is taken to be the message box. Its text is passed
                    // back through domain data and the form is closed so Main can continue.
                    AppDomain.CurrentDomain.SetData("message", Ui.Field(form, "msgbox_text"));
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Reads the settings back from disk in the program's domain, as its next start does, and lets its log go.</summary>
        private static void ReadSettingsAgain()
        {
            DLog.Logger.CloseAndFlush();
            // Flushing releases the log file. Reloading drops in-memory values, so what is read
            // here is what the first-run form saved to disk.
            mpp.Settings.Default.Reload();
            AppDomain.CurrentDomain.SetData("saved", new[] { mpp.Settings.Default.Language, mpp.Settings.Default.DashboardLocation, mpp.Settings.Default.OrderLocation, GlobalClass.ShopURL, Check().ToString() });
        }

        [Fact]
        public void MainAsksForEverySettingOnFirstRunSavesThemAndGoesOnToTheLicence()
        {
            // The test domain's log is flushed and closed before the program's domain writes to
            // the same file.
            Licence.Start();
            DLog.Logger.CloseAndFlush();
            // Main runs in a domain of its own, where the settings are saved beside the program's own config, as when it is started.
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // The application base and config file match a normal start, so the program reads and
            // saves its settings beside that config.
            var program = AppDomain.CreateDomain("Program", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "DesktopCMS_Pro.exe.config") });
            program.SetData("licence", mpp.Settings.Default.LicenceApiLink);
            Exception error = null;
            // Main needs an STA thread of its own. Because the thread is a background thread, a
            // hang cannot keep the process alive, and the 30-second join turns a hang into a
            // failure.
            var thread = new Thread(() =>
            {
                try
                {
                    program.DoCallBack(PlayFirstRunUser);
                    program.ExecuteAssembly(Path.Combine(bin, "DesktopCMS_Pro.exe"));
                    program.DoCallBack(ReadSettingsAgain);
                }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000));
            Assert.Null(error);
            Assert.Equal("localhost", JsonConvert.DeserializeObject<LocalApplicationSetting>(File.ReadAllText(@"lib\settings\AppSettings.json")).Server);
            // Language and both folders come from the first-run values, the shop URL comes from
            // the URL-value filler, and the check now asks for nothing.
            Assert.Equal(new[] { "en-US", dir, dir, "URL-value", "(False, False)" }, (string[])program.GetData("saved"));
            // The message box the timer closed held the licence service's refusal.
            Assert.Contains("refused", (string)program.GetData("message"));
        }

        [Fact]
        public void FirstRunRefusesAnEmptyRequiredValueButNotAnEmptyApiKey()
        {
            Ui.Run(() =>
            {
                // A blank Uid keeps the form open, shows a named error and writes no settings
                // file.
                var refused = FillFirstRun("Uid");
                Assert.False(refused.Finalized);
                Assert.Equal("Uid is required", Ui.Find<Control>(refused, "lbError").Text);
                Assert.False(File.Exists(@"lib\settings\AppSettings.json"));
                refused.Close();
                // A blank MailChimpApi is accepted and the form finishes.
                Assert.True(FillFirstRun("MailChimpApi").Finalized);
            });
        }

        [Fact]
        public void CheckSettingsValuesAsksForAnEmptyValueAndForMissingFolders()
        {
            Directory.CreateDirectory(Path.Combine("lib", "settings"));
            // Every value the check needs is filled in; only the dashboard folder is missing on
            // disk.
            var set = new LocalApplicationSetting { Server = "s", Database = "d", Uid = "u", Password = "p", CompanyName = "c", Company = new CompanyInfo { LicenseKey = "k" }, URL = "u", CompanyLogoURL = "l", BarcodePrefix = "b", FileExtention = "f" };
            mpp.Settings.Default.Language = "en-US";
            mpp.Settings.Default.DashboardLocation = Path.Combine(dir, "missing");
            mpp.Settings.Default.OrderLocation = dir;
            File.WriteAllText(@"lib\settings\AppSettings.json", JsonConvert.SerializeObject(set));
            Assert.Equal((false, true), Check());
            // Emptying one required value also sets the first flag, giving (true, true), while the
            // folder flag stays set.
            set.BarcodePrefix = "";
            File.WriteAllText(@"lib\settings\AppSettings.json", JsonConvert.SerializeObject(set));
            Assert.Equal((true, true), Check());
        }

        [Fact]
        public void LoadSettingsFillsTheProgramAndConnectsToTheDatabase()
        {
            Db.Reset();
            var layouts = new Dictionary<string, List<DTableLayout>> { ["ReciveOrderForm"] = new List<DTableLayout> { new DTableLayout { Name = "gridControl1", GridViews = new List<DGridLayout>() } } };
            // Layouts are stored as JSON keyed by form name in the per-user application data
            // folder.
            File.WriteAllText(Application.LocalUserAppDataPath + "\\Layouts.json", JsonConvert.SerializeObject(layouts));
            AppUtil.AppSetting = new LocalApplicationSetting { Server = "localhost", Database = "cms_test", Uid = "cms", Password = "cms", URL = "https://shop.example", Company = new CompanyInfo { LicenseKey = "KEY-1" } };
            mpp.Settings.Default.DashboardLocation = dir;
            // Reflection reaches the private LoadSettings. The assertions show it copies
            // AppSetting, the user settings and Layouts.json into GlobalClass, and
            // InitializeDatasource then connects.
            Ui.Call(typeof(Program), "LoadSettings");
            InitClass.InitializeDatasource();
            Assert.Equal("https://shop.example", GlobalClass.ShopURL);
            Assert.Equal("KEY-1", GlobalClass.Company.LicenseKey);
            Assert.Equal(dir, GlobalClass.DashboardLocation);
            Assert.Equal("gridControl1", ((List<DTableLayout>)GlobalClass.TableLayouts["ReciveOrderForm"])[0].Name);
            // Counting rows from the freshly reset data shows the connection reached the test
            // database.
            Assert.Equal(3L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM supplier")));
            GlobalClass.TableLayouts = new Hashtable();
        }

        [Fact]
        public void LicenceIsRefusedThroughTheStandInAndExitSavesLayoutsAndFlushesTheLog()
        {
            Licence.Start();
            Ui.Run(() =>
            {
                // On the UI thread, as Main waits for it after the first-run form.
                var licence = Program.CheckLicence();
                // CheckLicence returns a task, which is waited on with a 10-second limit so a
                // silent service fails the test instead of blocking it.
                Assert.True(licence.Wait(10000));
                Assert.False(licence.Result.isSuccess);
                Assert.Contains("refused", licence.Result.data);

                GlobalClass.TableLayouts = new Hashtable { ["PurchaseOrderForm"] = new List<DTableLayout>() };
                // Called like an event handler with a null sender. It writes the in-memory layouts
                // to Layouts.json and flushes the log.
                Ui.Call(typeof(Program), "Application_ApplicationExit", null, null, EventArgs.Empty);
            });
            Assert.Contains("PurchaseOrderForm", File.ReadAllText(Application.LocalUserAppDataPath + "\\Layouts.json"));
            Assert.Contains("[Information] Active Terminal Deleted:Licence refused", File.ReadAllText(LogFile()));
            GlobalClass.TableLayouts = new Hashtable();
        }

        internal static string LogFile()
        {
            // Every run appends to the same log.txt under the roaming application data folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DesktopCMS_Pro", "log.txt");
        }

        [Fact]
        public void LogWritesLevelsMessagesAndExceptionsAndTheFirstChanceHandlerLogsWarnings()
        {
            // A unique mark separates this run's lines from older ones in the shared log.
            var mark = Guid.NewGuid().ToString("N");
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Notification, "note " + mark, null, null, null);
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Error, "fail " + mark, null, null, new InvalidOperationException("boom " + mark));
            // The first-chance handler gets a warning exception and an ordinary one. Only the
            // warning is logged, at Warning level, with an empty message before the exception
            // text.
            Ui.Call(typeof(Program), "CurrentDomain_FirstChanceException", null, null, new FirstChanceExceptionEventArgs(new System.ComponentModel.WarningException("warn " + mark)));
            Ui.Call(typeof(Program), "CurrentDomain_FirstChanceException", null, null, new FirstChanceExceptionEventArgs(new InvalidOperationException("quiet " + mark)));
            DLog.Logger.CloseAndFlush();
            var log = File.ReadAllText(LogFile());
            Assert.Contains("[Notification] note " + mark, log);
            Assert.Contains("[Error] fail " + mark + " System.InvalidOperationException: boom " + mark, log);
            Assert.Contains("[Warning]  System.ComponentModel.WarningException: warn " + mark, log);
            Assert.DoesNotContain("quiet " + mark, log);
        }
    }
}
