/*
 * Shows device names in a list box and lets the user pick one. The constructor fills the list from
 * the caller's id-to-name dictionary itself, not a copy. The search-update handler edits that same
 * dictionary and redraws the whole list, moving itself onto the UI thread when called from another
 * thread. The OK button stores the chosen name in SelectedString.
 */
using System;
using System.Collections.Generic;
using io.DT305;
using System.Windows.Forms;

namespace DT305Demo
{
    public partial class OptionsForm : Form
    {
        private readonly Dictionary<string, string> _options;

        public OptionsForm(Dictionary<string, string> options)
        {
            InitializeComponent();

            _options = options;
            ShowOptions();
        }

        /// <summary>
        /// The selected name once OK is pressed, else "".
        /// </summary>
        public string SelectedString { get; private set; } = "";

        public void OptionsForm_SearchingDeviceStatusUpdated(EDeviceInfoChangedType type, string id, string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SearchingDeviceStatusUpdatedHandler(OptionsForm_SearchingDeviceStatusUpdated), type, id, name);
                return;
            }

            if (type == EDeviceInfoChangedType.Remove)
                _options.Remove(id);
            else
                _options[id] = name;

            ShowOptions();
        }

        private void ShowOptions()
        {
            lstOptions.Items.Clear();
            foreach (var name in _options.Values)
                lstOptions.Items.Add(name);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedItem is null, so the result is the empty string.
            SelectedString = lstOptions.SelectedItem as string ?? "";
        }
    }
}
