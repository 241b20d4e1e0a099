/*
 * Builds a fixed sign-in dialog whose result tells the caller what happened: OK after a successful
 * sign-in, Cancel from the Cancel button or Escape. Enter presses Sign in through AcceptButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;

namespace DesktopCMS_Pro.Forms
{
    /// <summary>
    /// Signs an employee in from the database and sets SharedVariables.employee; Cancel ends the sign-in.
    /// </summary>
    public class LoginForm : XtraForm
    {
        private TextEdit tbName;
        private TextEdit tbPassword;
        private LabelControl lbError;
        private SimpleButton btLogin;
        private SimpleButton btCancel;

        public LoginForm()
        {
            tbName = new TextEdit { Name = "tbName", Location = new Point(100, 15), Width = 180 };
            tbPassword = new TextEdit { Name = "tbPassword", Location = new Point(100, 45), Width = 180, UseSystemPasswordChar = true };
            lbError = new LabelControl { Name = "lbError", Location = new Point(15, 75), AutoSize = true, ForeColor = Color.Red };
            btLogin = new SimpleButton { Name = "btLogin", Text = "Sign in", Location = new Point(100, 100) };
            // A button whose DialogResult is Cancel closes a modal form with that result without
            // any handler.
            btCancel = new SimpleButton { Name = "btCancel", Text = "Cancel", Location = new Point(190, 100), DialogResult = DialogResult.Cancel };
            btLogin.Click += btLogin_Click;
            Controls.AddRange(new Control[] {
                new LabelControl { Text = "Name", Location = new Point(15, 18), AutoSize = true }, tbName,
                new LabelControl { Text = "Password", Location = new Point(15, 48), AutoSize = true }, tbPassword,
                lbError, btLogin, btCancel });
            AcceptButton = btLogin;
            CancelButton = btCancel;
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "LoginForm";
            Text = "Sign in";
        }

        private void btLogin_Click(object sender, EventArgs e)
        {
            // The name and password go to Employees.SignIn exactly as typed, with no trimming, so
            // stray spaces count toward the match.
            var employee = Employees.SignIn(tbName.Text, tbPassword.Text);
            if (employee is null)
            {
                // On failure the dialog stays open with both boxes unchanged, so the user can
                // retry.
                lbError.Text = "Wrong name or password";
                return;
            }
            // The employee is stored globally before the result is set, so it is in place when the
            // caller regains control.
            SharedVariables.employee = employee;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
