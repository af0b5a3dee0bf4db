using System;
using System.Configuration;
using System.Windows.Forms;

namespace woot
{
    /// <summary>
    /// Edits the settings in place: OK saves them, Cancel reads the saved values back.
    /// </summary>
    class frmOptions : Form
    {
        internal Button btnOK = new Button();
        internal Button btnCancel = new Button();

        public frmOptions()
        {
            Text = "Options";
            ClientSize = new System.Drawing.Size(400, 420);
            PropertyGrid grdSettings = new PropertyGrid();
            grdSettings.Dock = DockStyle.Fill;
            grdSettings.SelectedObject = Properties.Settings.Default;

            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 34;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            Controls.Add(grdSettings);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormClosed += delegate
            {
                if (DialogResult == DialogResult.OK)
                {
                    // Mono saves a setting that still holds its default as an empty value, so each
                    // setting is given its own value first.
                    foreach (SettingsProperty objProperty in Properties.Settings.Default.Properties)
                        Properties.Settings.Default[objProperty.Name] = Properties.Settings.Default[objProperty.Name];
                    Properties.Settings.Default.Save();
                }
                else
                    Properties.Settings.Default.Reload();
            };
        }
    }
}
