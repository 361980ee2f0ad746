/*
 * Lets the user edit a list of API call entries taken from user settings, changing them only in
 * memory until OK writes them back. Entries live in _apiCalls and are shown sorted by Position.
 * Every edit changes the list or the positions and then calls RefreshApiList, which rebuilds the
 * list box and resets which link labels are enabled. Cancel just closes, so unsaved edits are
 * dropped.
 */
using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
    public partial class FormApi : Form
    {
        /// <summary>
        /// Working copy of the entries; the order of this list does not matter, because display and
        /// save order both come from Position.
        /// </summary>
        private readonly List<ApiCall> _apiCalls;

        public FormApi()
        {
            InitializeComponent();
            _apiCalls = new List<ApiCall>();
            foreach (var dataString in UserSettingsVars.ApiCalls)
                _apiCalls.Add(new ApiCall(dataString));
            RefreshApiList();
        }

        //
        // Called methods:
        //
        private void RefreshApiList()
        {
            ListBoxApiUrls.Items.Clear();
            foreach (var a in _apiCalls.OrderBy(a => a.Position))
                ListBoxApiUrls.Items.Add(a);
            // Items.Clear drops the selection, so this call disables Remove, Change, Up and Down
            // until the user selects an entry again.
            ListBoxApi_SelectedIndexChanged(null, null);
            // Add stays enabled while there are at most 6 entries, so a seventh can still be
            // added; at 7 entries Add turns off.
            LinkLabelAdd.Enabled = _apiCalls.Count <= 6;
        }

        //
        // Event handlers:
        //
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Saved in Position order, so the array order matches the order shown in the list.
            UserSettingsVars.ApiCalls = _apiCalls.OrderBy(a => a.Position).Select(a => a.ToDataString()).ToArray();
            ApplicationMethods.SaveUserSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ListBoxApi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ListBoxApiUrls.SelectedIndex == -1)
                LinkLabelRemove.Enabled = false;
            else
                LinkLabelRemove.Enabled = true;

            linkLabelChange.Enabled = LinkLabelRemove.Enabled;
            linkLabelUp.Enabled = ListBoxApiUrls.SelectedIndex > 0;
            linkLabelDown.Enabled =
                ((ListBoxApiUrls.SelectedIndex >= 0)
                && (ListBoxApiUrls.SelectedIndex < (ListBoxApiUrls.Items.Count - 1)));
        }

        private void LinkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var form = new FormApiUrl(new ApiCall())
                {StartPosition = FormStartPosition.CenterParent};
            form.ShowDialog(this);
            if (form.DialogResult == DialogResult.OK)
            {
                // Renumbers the existing entries 0..n-1 in their current order and gives the new
                // entry n; e.g. positions 2, 5, 9 become 0, 1, 2 and the new entry gets 3.
                var position = 0;
                foreach (var c in _apiCalls.OrderBy(a => a.Position))
                    c.Position = position++;
                form.Api.Position = position;
                _apiCalls.Add(form.Api);
            }

            form.Dispose();
            RefreshApiList();
        }

        private void LinkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ListBoxApiUrls.SelectedIndex == -1)
                return;
            // The list box was filled with the objects from _apiCalls, so the selected item is one
            // of them; the loop below then closes the gap in positions.
            _apiCalls.Remove((ApiCall) ListBoxApiUrls.SelectedItem);
            var position = 0;
            foreach (var c in _apiCalls.OrderBy(a => a.Position))
                c.Position = position++;
            RefreshApiList();
        }

        private void linkLabelChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ListBoxApiUrls.SelectedIndex == -1)
                return;
            // The dialog result is not checked here; the list is refreshed either way so that it
            // shows any change made to the passed entry.
            var form = new FormApiUrl((ApiCall) ListBoxApiUrls.SelectedItem)
                {StartPosition = FormStartPosition.CenterParent};
            form.ShowDialog(this);
            form.Dispose();
            RefreshApiList();
        }

        private void linkLabelUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((ListBoxApiUrls.SelectedIndex == -1) || (ListBoxApiUrls.SelectedIndex == 0))
                return;
            var selected = (ApiCall) ListBoxApiUrls.SelectedItem;
            var previous = _apiCalls
                .Where(a => a.Position < selected.Position)
                .OrderBy(a => a.Position).LastOrDefault();
            // Swaps places with the nearest lower Position; e.g. selected 3 and previous 2 become
            // 2 and 3.
            selected.Position = previous.Position;
            previous.Position = selected.Position + 1;
            RefreshApiList();
        }

        private void linkLabelDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((ListBoxApiUrls.SelectedIndex == -1) || 
                (ListBoxApiUrls.SelectedIndex >= (ListBoxApiUrls.Items.Count - 1)))
                return;
            var selected = (ApiCall) ListBoxApiUrls.SelectedItem;
            var next = _apiCalls
                .Where(a => a.Position > selected.Position)
                .OrderBy(a => a.Position).FirstOrDefault();
            // Mirrors the move up: with selected 1 and next 2, selected becomes 2 and next becomes
            // 1.
            selected.Position = next.Position;
            next.Position = selected.Position - 1;
            RefreshApiList();
        }
    }
}
