/*
 * Builds one labelled text box per setting and fills the boxes from Set and the user settings on
 * Load. On Save it requires text in every non-optional box before writing the values back. Values
 * move by reflection, so LocalApplicationSetting needs a string property for each name in
 * AppValues and OptionalValues, plus a Company property that accepts CompanyInfo. The caller must
 * assign Set before the form loads and can read Finalized afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ETS_BusinessModel.Classes;
using Newtonsoft.Json;
using mpp = DesktopCMS_Pro.Properties;

namespace DesktopCMS_Pro.Forms
{
    /// <summary>
    /// Asks for every value that Program.CheckSettingsValues requires and saves them to
    /// lib\settings\AppSettings.json and the user settings.
    /// </summary>
    public class FirstRunForm : XtraForm
    {
        // Values of LocalApplicationSetting, LicenseKey of its Company, and the user settings.
        private static readonly string[] AppValues = { "Server", "Database", "Uid", "Password", "CompanyName", "URL", "CompanyLogoURL", "BarcodePrefix", "FileExtention" };
        /// <summary>
        /// These names are read and written through Settings.Default, so each must exist there as a
        /// string setting.
        /// </summary>
        private static readonly string[] UserValues = { "Language", "DashboardLocation", "OrderLocation" };
        private static readonly string[] OptionalValues = { "MailChimpApi", "PrestashopApiKey" };
        /// <summary>
        /// LicenseKey gets a box here although no name array lists it.
        /// </summary>
        private readonly Dictionary<string, TextEdit> fields = new Dictionary<string, TextEdit>();
        private LabelControl lbError;

        public LocalApplicationSetting Set { get; set; }

        public bool Finalized { get; private set; }

        public FirstRunForm()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(10) };
            // Boxes appear in this order: connection and company values, LicenseKey, user values,
            // then the optional keys.
            foreach (var name in AppValues.Concat(new[] { "LicenseKey" }).Concat(UserValues).Concat(OptionalValues))
            {
                var tb = new TextEdit { Name = "tb" + name, Width = 320, UseSystemPasswordChar = name == "Password" };
                table.Controls.Add(new LabelControl { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(tb);
                fields[name] = tb;
            }
            lbError = new LabelControl { Name = "lbError", AutoSize = true, ForeColor = Color.Red };
            var btSave = new SimpleButton { Name = "btSave", Text = "Save" };
            btSave.Click += btSave_Click;
            table.Controls.Add(btSave);
            table.Controls.Add(lbError);
            Controls.Add(table);
            ClientSize = new Size(480, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FirstRunForm";
            Text = "First run settings";
            Load += FirstRunForm_Load;
        }

        private void FirstRunForm_Load(object sender, EventArgs e)
        {
            // Reflection reads the properties through this object, so a null Set makes these calls
            // throw.
            object set = Set;
            foreach (var name in AppValues.Concat(OptionalValues))
                fields[name].Text = (string)typeof(LocalApplicationSetting).GetProperty(name).GetValue(set);
            fields["LicenseKey"].Text = Set.Company?.LicenseKey;
            foreach (var name in UserValues)
                fields[name].Text = (string)mpp.Settings.Default[name];
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Optional keys may stay empty. For the rest, the first empty box found stops the save
            // and its name appears in the error label, and nothing is written.
            var empty = fields.Keys.Except(OptionalValues).FirstOrDefault(name => string.IsNullOrEmpty(fields[name].Text));
            if (empty != null)
            {
                lbError.Text = empty + " is required";
                return;
            }
            // Working through an object and casting back afterwards lets the reflected writes
            // reach Set whether LocalApplicationSetting is a class or a struct.
            object set = Set;
            foreach (var name in AppValues.Concat(OptionalValues))
                typeof(LocalApplicationSetting).GetProperty(name).SetValue(set, fields[name].Text);
            // The license key goes in as a new CompanyInfo, replacing any Company that Set held.
            typeof(LocalApplicationSetting).GetProperty("Company").SetValue(set, new CompanyInfo { LicenseKey = fields["LicenseKey"].Text });
            Set = (LocalApplicationSetting)set;
            // Both paths are relative to the working directory, and the folder is created first so
            // that a missing folder does not stop the write.
            Directory.CreateDirectory(Path.Combine("lib", "settings"));
            File.WriteAllText(@"lib\settings\AppSettings.json", JsonConvert.SerializeObject(Set, Formatting.Indented));
            foreach (var name in UserValues)
                mpp.Settings.Default[name] = fields[name].Text;
            mpp.Settings.Default.Save();
            // Finalized becomes true only here, after both stores are written; closing the form
            // any other way leaves it false.
            Finalized = true;
            Close();
        }
    }
}
