/*
 * Lets the user edit the planning mode and a list of planning times on an in-memory copy, which is
 * written back to the user settings only when OK is pressed. OnLoad fills the copy from
 * UserSettingsVars. The add, edit and remove handlers change that list, and each one then rebuilds
 * the list box through RefreshDataInControls. Cancel closes the form without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using BriveLio.CalroTia.Version1_2.Enums;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Planning
{
    public partial class FormCalendar : Form
    {
        /// <summary>
        /// Working copy of the planning times, built in OnLoad from the stored strings and turned
        /// back into strings by ToDataString in ButtonOK_Click.
        /// </summary>
        private List<PlanningTime> _planning = new List<PlanningTime>();

        public FormCalendar()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Index 0 is the default and only DontDetectBut selects index 1, so any other stored
            // type shows as index 0, which OK then saves as DetectExcept.
            comboBoxPlanningType.SelectedIndex = 0;
            if (UserSettingsVars.PlanningType == PlanningTypes.DontDetectBut)
            {
                comboBoxPlanningType.SelectedIndex = 1;
            }
            foreach (var planningString in UserSettingsVars.PlanningTimes)
            {
                _planning.Add(new PlanningTime(planningString));
            }

            RefreshDataInControls();
        }

        private void RefreshDataInControls()
        {
            listBox1.Items.Clear();
            foreach (var planningTime in _planning)
            {
                listBox1.Items.Add(planningTime);
            }

            // After the rebuild no item is selected, so the edit and remove links start disabled
            // until listBox1_SelectedIndexChanged turns them on.
            linkLabel1.Enabled = false;
            LinkLabelRemove.Enabled = false;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxPlanningType.SelectedIndex == 0)
            {
                UserSettingsVars.PlanningType = PlanningTypes.DetectExcept;
            }
            else
            {
                UserSettingsVars.PlanningType = PlanningTypes.DontDetectBut;
            }

            // Mode and times are written together and saved in one call before closing.
            UserSettingsVars.PlanningTimes = _planning.Select(time => time.ToDataString()).ToArray();
            ApplicationMethods.SaveUserSettings();

            Close();
        }

        private void LinkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormTime formTime = new FormTime())
            {
                formTime.ShowDialog(this);
                if (formTime.DialogResult == DialogResult.OK)
                {
                    _planning.Add(formTime.PlanningTime);
                    RefreshDataInControls();
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                using (FormTime formTime = new FormTime())
                {
                    var selected = (PlanningTime)listBox1.SelectedItem;
                    // The dialog edits a clone, so cancelling leaves the listed item untouched; on
                    // OK the original is removed and the edited copy is appended, which moves it
                    // to the end of the list.
                    formTime.PlanningTime = (PlanningTime)selected.Clone();
                    formTime.ShowDialog(this);
                    if (formTime.DialogResult == DialogResult.OK)
                    {
                        _planning.Remove(selected);
                        _planning.Add(formTime.PlanningTime);
                        RefreshDataInControls();
                    }
                }
            }
        }

        private void LinkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                var selected = (PlanningTime)listBox1.SelectedItem;
                _planning.Remove(selected);
                RefreshDataInControls();
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which keeps both the edit and remove
            // links disabled.
            linkLabel1.Enabled = listBox1.SelectedIndex > -1;
            LinkLabelRemove.Enabled = listBox1.SelectedIndex > -1;
        }
    }
}
