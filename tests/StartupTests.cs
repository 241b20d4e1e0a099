using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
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
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cms-start-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.CurrentDirectory;

        public StartupTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
        }

        private static (bool SettingRequired, bool DirectoryRequired) Check()
        {
            return ((bool, bool))Ui.Call(typeof(Program), "CheckSettingsValues");
        }

        private static FirstRunForm FillFirstRun(string empty = null)
        {
            var form = new FirstRunForm { Set = AppUtil.AppSetting };
            form.Show();
            foreach (var box in form.Controls.Find("tbServer", true)[0].Parent.Controls.OfType<DevExpress.XtraEditors.TextEdit>())
                box.Text = box.Name == "tb" + empty ? "" : box.Name == "tbDashboardLocation" || box.Name == "tbOrderLocation" ? Path.GetTempPath() : box.Name.Substring(2) + "-value";
            Ui.Find<Control>(form, "tbLanguage").Text = empty == "Language" ? "" : "en-US";
            Ui.Find<Button>(form, "btSave").PerformClick();
            return form;
        }

        [Fact]
        public void FirstRunAsksForEverySettingAndSavesThem()
        {
            AppUtil.AppSetting = default(LocalApplicationSetting);
            Assert.Equal((true, true), Check());
            Ui.Run(() =>
            {
                var form = FillFirstRun();
                Assert.True(form.Finalized);
                Assert.Equal("LicenseKey-value", form.Set.Company.LicenseKey);
            });
            var saved = JsonConvert.DeserializeObject<LocalApplicationSetting>(File.ReadAllText(@"lib\settings\AppSettings.json"));
            Assert.Equal("Server-value", saved.Server);
            Assert.Equal("en-US", mpp.Settings.Default.Language);
            Assert.Equal((false, false), Check());
        }

        [Fact]
        public void FirstRunRefusesAnEmptyRequiredValueButNotAnEmptyApiKey()
        {
            Ui.Run(() =>
            {
                var refused = FillFirstRun("Uid");
                Assert.False(refused.Finalized);
                Assert.Equal("Uid is required", Ui.Find<Control>(refused, "lbError").Text);
                Assert.False(File.Exists(@"lib\settings\AppSettings.json"));
                refused.Close();
                Assert.True(FillFirstRun("MailChimpApi").Finalized);
            });
        }

        [Fact]
        public void CheckSettingsValuesAsksForAnEmptyValueAndForMissingFolders()
        {
            Directory.CreateDirectory(Path.Combine("lib", "settings"));
            var set = new LocalApplicationSetting { Server = "s", Database = "d", Uid = "u", Password = "p", CompanyName = "c", Company = new CompanyInfo { LicenseKey = "k" }, URL = "u", CompanyLogoURL = "l", BarcodePrefix = "b", FileExtention = "f" };
            mpp.Settings.Default.Language = "en-US";
            mpp.Settings.Default.DashboardLocation = Path.Combine(dir, "missing");
            mpp.Settings.Default.OrderLocation = dir;
            File.WriteAllText(@"lib\settings\AppSettings.json", JsonConvert.SerializeObject(set));
            Assert.Equal((false, true), Check());
            set.BarcodePrefix = "";
            File.WriteAllText(@"lib\settings\AppSettings.json", JsonConvert.SerializeObject(set));
            Assert.Equal((true, true), Check());
        }

        [Fact]
        public void LoadSettingsFillsTheProgramAndConnectsToTheDatabase()
        {
            Db.Reset();
            var layouts = new Dictionary<string, List<DTableLayout>> { ["ReciveOrderForm"] = new List<DTableLayout> { new DTableLayout { Name = "gridControl1", GridViews = new List<DGridLayout>() } } };
            File.WriteAllText(Application.LocalUserAppDataPath + "\\Layouts.json", JsonConvert.SerializeObject(layouts));
            AppUtil.AppSetting = new LocalApplicationSetting { Server = "localhost", Database = "cms_test", Uid = "cms", Password = "cms", URL = "https://shop.example", Company = new CompanyInfo { LicenseKey = "KEY-1" } };
            mpp.Settings.Default.DashboardLocation = dir;
            Ui.Call(typeof(Program), "LoadSettings");
            InitClass.InitializeDatasource();
            Assert.Equal("https://shop.example", GlobalClass.ShopURL);
            Assert.Equal("KEY-1", GlobalClass.Company.LicenseKey);
            Assert.Equal(dir, GlobalClass.DashboardLocation);
            Assert.Equal("gridControl1", ((List<DTableLayout>)GlobalClass.TableLayouts["ReciveOrderForm"])[0].Name);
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
                Assert.True(licence.Wait(10000));
                Assert.False(licence.Result.isSuccess);
                Assert.Contains("refused", licence.Result.data);

                GlobalClass.TableLayouts = new Hashtable { ["PurchaseOrderForm"] = new List<DTableLayout>() };
                Ui.Call(typeof(Program), "Application_ApplicationExit", null, null, EventArgs.Empty);
            });
            Assert.Contains("PurchaseOrderForm", File.ReadAllText(Application.LocalUserAppDataPath + "\\Layouts.json"));
            Assert.Contains("[Information] Active Terminal Deleted:Licence refused", File.ReadAllText(LogFile()));
            GlobalClass.TableLayouts = new Hashtable();
        }

        internal static string LogFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DesktopCMS_Pro", "log.txt");
        }

        [Fact]
        public void LogWritesLevelsMessagesAndExceptionsAndTheFirstChanceHandlerLogsWarnings()
        {
            var mark = Guid.NewGuid().ToString("N");
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Notification, "note " + mark, null, null, null);
            GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Error, "fail " + mark, null, null, new InvalidOperationException("boom " + mark));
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
