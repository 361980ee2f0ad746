/*
 * Lets the user edit a PlanningTime either as one date-and-time period or as a repeating daily
 * time window limited to chosen weekdays, chosen months, or a yearly day-and-month range. The
 * constructor fills the pickers with the current time and fills the lists with day and month names
 * from the UI culture. OnLoad copies a PlanningTime set by the caller beforehand into the
 * controls. The radio handlers call SetControls so only the inputs of the chosen mode are enabled.
 * ButtonOK_Click checks the input, builds a new PlanningTime and closes the dialog with OK only
 * when every check passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2.Application;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Planning
{
	public class FormTime : Form
	{
		/// <summary>
		/// Captured once so that the names added to the lists and the names compared in
		/// ButtonOK_Click come from the same culture and match exactly.
		/// </summary>
		private readonly System.Globalization.CultureInfo culture;

		public FormTime()
		{
			InitializeComponent();
			// Must be set before the loops below, which read day and month names from it.
			culture = Thread.CurrentThread.CurrentUICulture;
			var now = DateTime.Now;
			dateTimePickerPeriodStartDate.Value = now;
			dateTimePickerPeriodStartTime.Value = now;
			dateTimePickerPeriodEndDate.Value = now;
			dateTimePickerPeriodEndTime.Value = now;
			dateTimePickerRepeatStartTime.Value = now;
			dateTimePickerRepeatEndTime.Value = now;

			// Enum.GetValues yields Sunday (0) through Saturday (6) in order, so each item's index
			// equals its DayOfWeek number; OnLoad relies on this when it checks items by stored
			// index.
			foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
			{
				checkedListBoxWeekdays.Items.Add(culture.DateTimeFormat.GetDayName(day));
			}

			// Month names are added for 1 to 12, so list and combo index i - 1 holds month i.
			for(var i = 1; i <= 12; i++)
			{
				checkedListBoxRepeatMonthly.Items.Add(culture.DateTimeFormat.GetMonthName(i));
				comboBoxStartDateMonth.Items.Add(culture.DateTimeFormat.GetMonthName(i));
				comboBoxEndDateMonth.Items.Add(culture.DateTimeFormat.GetMonthName(i));
			}

			// Today's day always lies within the designer's 1 to 31 range for these spinners.
			numericUpDownStartDateDay.Value = now.Day;
			numericUpDownEndDateDay.Value = now.Day;
			// Combo indexes are zero-based, so for example month 3 selects index 2.
			comboBoxStartDateMonth.SelectedIndex = now.Month - 1;
			comboBoxEndDateMonth.SelectedIndex = now.Month - 1;
		}


		/// <summary>
		/// Runs after the caller has set PlanningTime; when it is null the constructor's defaults
		/// stay. Checking radio buttons here raises CheckedChanged, which calls SetControls.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (PlanningTime != null)
			{
				if (PlanningTime.Type == PlanningTime.PlanningTimeType.Period)
				{
					radioButtonPeriod.Checked = true;
					// The same value goes to the date picker and the time picker; each shows only
					// its own part.
					dateTimePickerPeriodStartDate.Value = PlanningTime.PeriodStartDate;
					dateTimePickerPeriodStartTime.Value = PlanningTime.PeriodStartDate;
					dateTimePickerPeriodEndDate.Value = PlanningTime.PeriodEndDate;
					dateTimePickerPeriodEndTime.Value = PlanningTime.PeriodEndDate;
				}
				else
				{
					radioButtonRepeat.Checked = true;

					// A picker needs a full DateTime, so the stored time of day is put on today's
					// date; ButtonOK_Click reads back only TimeOfDay, so the date part is never
					// used.
					dateTimePickerRepeatStartTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
						PlanningTime.RepeatedlyStartTime.Hours, PlanningTime.RepeatedlyStartTime.Minutes,
						PlanningTime.RepeatedlyStartTime.Seconds);

					dateTimePickerRepeatEndTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
						PlanningTime.RepeatedlyEndTime.Hours, PlanningTime.RepeatedlyEndTime.Minutes,
						PlanningTime.RepeatedlyEndTime.Seconds);

					if (PlanningTime.RepeatedlyType == PlanningTime.PlanningTimeRepeatedlyType.Weekly)
					{
						radioButtonRepeatWeekly.Checked = true;
						// Stored values are weekday numbers used directly as list indexes, 0
						// meaning Sunday.
						foreach (var dayOfWeek in PlanningTime.RepeatedlyDayOfWeeks)
						{
							checkedListBoxWeekdays.SetItemChecked(dayOfWeek, true);
						}
					}

					if (PlanningTime.RepeatedlyType == PlanningTime.PlanningTimeRepeatedlyType.Monthly)
					{
						radioButtonRepeatMonthly.Checked = true;
						foreach (var month in PlanningTime.RepeatedlyMonths)
						{
							// Months are stored 1-based; for example month 12 checks item 11.
							checkedListBoxRepeatMonthly.SetItemChecked(month - 1, true);
						}
					}

					if (PlanningTime.RepeatedlyType == PlanningTime.PlanningTimeRepeatedlyType.Annually)
					{
						radioButtonRepeatAnnually.Checked = true;
						// NumericUpDown throws if the stored day lies outside the designer's 1 to
						// 31 range.
						numericUpDownStartDateDay.Value = PlanningTime.RepeatedlyStartDateDay;
						comboBoxStartDateMonth.SelectedIndex = PlanningTime.RepeatedlyStartDateMonth - 1;
						numericUpDownEndDateDay.Value = PlanningTime.RepeatedlyEndDateDay;
						comboBoxEndDateMonth.SelectedIndex = PlanningTime.RepeatedlyEndDateMonth - 1;
					}
				}
			}
		}

		/// <summary>
		/// Every mode radio uses the same handler body; the event fires on both checking and
		/// unchecking.
		/// </summary>
		private void radioButtonPeriod_CheckedChanged(object sender, EventArgs e)
		{
			SetControls();
		}

		private void radioButtonRepeat_CheckedChanged(object sender, EventArgs e)
		{
			SetControls();
		}

		private void radioButtonRepeatWeekly_CheckedChanged(object sender, EventArgs e)
		{
			SetControls();
		}

		private void radioButtonRepeatMonthly_CheckedChanged(object sender, EventArgs e)
		{
			SetControls();
		}

		private void radioButtonRepeatAnnually_CheckedChanged(object sender, EventArgs e)
		{
			SetControls();
		}

		/// <summary>
		/// Period pickers follow the Period radio; the repeat time pickers and the three sub-mode
		/// radios follow the Repeat radio; each detail list or day/month pair follows its own
		/// sub-mode radio.
		/// </summary>
		private void SetControls()
		{
			dateTimePickerPeriodStartDate.Enabled = radioButtonPeriod.Checked;
			dateTimePickerPeriodStartTime.Enabled = radioButtonPeriod.Checked;
			dateTimePickerPeriodEndDate.Enabled = radioButtonPeriod.Checked;
			dateTimePickerPeriodEndTime.Enabled = radioButtonPeriod.Checked;
			dateTimePickerRepeatStartTime.Enabled = radioButtonRepeat.Checked;
			dateTimePickerRepeatEndTime.Enabled = radioButtonRepeat.Checked;
			radioButtonRepeatWeekly.Enabled = radioButtonRepeat.Checked;
			checkedListBoxWeekdays.Enabled = radioButtonRepeatWeekly.Checked;
			radioButtonRepeatMonthly.Enabled = radioButtonRepeat.Checked;
			checkedListBoxRepeatMonthly.Enabled = radioButtonRepeatMonthly.Checked;
			radioButtonRepeatAnnually.Enabled = radioButtonRepeat.Checked;
			numericUpDownStartDateDay.Enabled = radioButtonRepeatAnnually.Checked;
			numericUpDownEndDateDay.Enabled = radioButtonRepeatAnnually.Checked;
			comboBoxStartDateMonth.Enabled = radioButtonRepeatAnnually.Checked;
			comboBoxEndDateMonth.Enabled = radioButtonRepeatAnnually.Checked;
		}

		/// <summary>
		/// Old error marks are cleared first so only this attempt's problems show. Every failed
		/// check returns without setting DialogResult, which keeps the dialog open.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			var validationMessage = LanguageMessages.GetString("Planning_ValidationError");
			errorProvider1.SetError(dateTimePickerPeriodStartTime, String.Empty);
			errorProvider1.SetError(dateTimePickerPeriodEndTime, String.Empty);
			errorProvider1.SetError(dateTimePickerRepeatEndTime, String.Empty);
			errorProvider1.SetError(checkedListBoxWeekdays, String.Empty);
			errorProvider1.SetError(checkedListBoxRepeatMonthly, String.Empty);
			errorProvider1.SetError(radioButtonRepeatWeekly, String.Empty);
			errorProvider1.SetError(radioButtonRepeatMonthly, String.Empty);
			errorProvider1.SetError(radioButtonRepeatAnnually, String.Empty);

			// Replaced before validation, so after a failed attempt the property holds the partly
			// filled new object instead of the value given at load.
			PlanningTime = new PlanningTime();

			if (radioButtonPeriod.Checked)
			{
				PlanningTime.Type = PlanningTime.PlanningTimeType.Period;
				// Joins the date picker's date with the time picker's hour, minute and second;
				// sub-second parts are dropped.
				PlanningTime.PeriodStartDate = new DateTime(dateTimePickerPeriodStartDate.Value.Year, dateTimePickerPeriodStartDate.Value.Month,
					dateTimePickerPeriodStartDate.Value.Day, dateTimePickerPeriodStartTime.Value.Hour, dateTimePickerPeriodStartTime.Value.Minute,
					dateTimePickerPeriodStartTime.Value.Second);
				PlanningTime.PeriodEndDate = new DateTime(dateTimePickerPeriodEndDate.Value.Year, dateTimePickerPeriodEndDate.Value.Month,
					dateTimePickerPeriodEndDate.Value.Day, dateTimePickerPeriodEndTime.Value.Hour, dateTimePickerPeriodEndTime.Value.Minute,
					dateTimePickerPeriodEndTime.Value.Second);
				// Equal start and end pass; only a start strictly later than the end is rejected.
				if (PlanningTime.PeriodStartDate > PlanningTime.PeriodEndDate)
				{
					errorProvider1.SetError(dateTimePickerPeriodStartTime, validationMessage);
					errorProvider1.SetError(dateTimePickerPeriodEndTime, validationMessage);
					return;
				}
			}
			else
			{
				PlanningTime.Type = PlanningTime.PlanningTimeType.Repeatedly;
				PlanningTime.RepeatedlyStartTime = dateTimePickerRepeatStartTime.Value.TimeOfDay;
				PlanningTime.RepeatedlyEndTime = dateTimePickerRepeatEndTime.Value.TimeOfDay;
				// Equal times pass, but a window crossing midnight, such as 22:00 to 02:00, is
				// rejected because end is less than start.
				if (PlanningTime.RepeatedlyEndTime < PlanningTime.RepeatedlyStartTime)
				{
					errorProvider1.SetError(dateTimePickerRepeatEndTime, validationMessage);
					return;
				}

				// A Repeat choice with no sub-mode selected marks all three sub-mode radios.
				if (!radioButtonRepeatWeekly.Checked && !radioButtonRepeatMonthly.Checked && !radioButtonRepeatAnnually.Checked)
				{
					errorProvider1.SetError(radioButtonRepeatWeekly, validationMessage);
					errorProvider1.SetError(radioButtonRepeatMonthly, validationMessage);
					errorProvider1.SetError(radioButtonRepeatAnnually, validationMessage);
					return;
				}

				if (radioButtonRepeatWeekly.Checked)
				{
					PlanningTime.RepeatedlyType = PlanningTime.PlanningTimeRepeatedlyType.Weekly;
					var dayOfWeeks = new List<int>();
					// Each checked name is matched against the culture's day names and the item's
					// list index is stored; since items were added in enum order, that index
					// equals the DayOfWeek number.
					foreach (var checkedDay in checkedListBoxWeekdays.CheckedItems)
					{
						var checkedDayString = checkedDay.ToString();
						foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
						{
							var dayName = culture.DateTimeFormat.GetDayName(day);
							if (checkedDayString == dayName)
							{
								dayOfWeeks.Add(checkedListBoxWeekdays.Items.IndexOf(checkedDay));
							}
						}
					}
					PlanningTime.RepeatedlyDayOfWeeks = dayOfWeeks;
					// An empty weekday selection is an error for weekly repetition.
					if (PlanningTime.RepeatedlyDayOfWeeks.Count == 0)
					{
						errorProvider1.SetError(checkedListBoxWeekdays, validationMessage);
						return;
					}
				}

				if (radioButtonRepeatMonthly.Checked)
				{
					PlanningTime.RepeatedlyType = PlanningTime.PlanningTimeRepeatedlyType.Monthly;
					var months = new List<int>();
					// Each checked name is matched to its month number, so checking the third item
					// stores 3.
					foreach (var checkedMonth in checkedListBoxRepeatMonthly.CheckedItems)
					{
						var checkedMonthString = checkedMonth.ToString();
						for (var i = 1; i <= 12; i++)
						{
							var monthName = culture.DateTimeFormat.GetMonthName(i);
							if (checkedMonthString == monthName)
							{
								months.Add(i);
							}
						}
					}
					PlanningTime.RepeatedlyMonths = months;
					if (PlanningTime.RepeatedlyMonths.Count == 0)
					{
						errorProvider1.SetError(checkedListBoxRepeatMonthly, validationMessage);
						return;
					}
				}

				// Days and months are copied as shown, with the combo index turned into a 1-based
				// month; this branch adds no further check.
				if (radioButtonRepeatAnnually.Checked)
				{
					PlanningTime.RepeatedlyType = PlanningTime.PlanningTimeRepeatedlyType.Annually;
					PlanningTime.RepeatedlyStartDateDay = (int)numericUpDownStartDateDay.Value;
					PlanningTime.RepeatedlyStartDateMonth = comboBoxStartDateMonth.SelectedIndex + 1;
					PlanningTime.RepeatedlyEndDateDay = (int)numericUpDownEndDateDay.Value;
					PlanningTime.RepeatedlyEndDateMonth = comboBoxEndDateMonth.SelectedIndex + 1;
				}
			}

			// Setting DialogResult on a modal form closes it; only reached after every check for
			// the chosen mode passed.
			DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Read by OnLoad to fill the controls and replaced by ButtonOK_Click; the caller reads it
		/// after an OK result.
		/// </summary>
		public PlanningTime PlanningTime { get; set; }


		/// <summary>
		/// The designer also gives ButtonCancel a Cancel DialogResult, so this handler sets the
		/// same outcome.
		/// </summary>
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds errorProvider1, so disposing it also releases the error provider.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTime));
			radioButtonPeriod = new RadioButton();
			label1 = new Label();
			dateTimePickerPeriodStartDate = new DateTimePicker();
			dateTimePickerPeriodStartTime = new DateTimePicker();
			dateTimePickerPeriodEndTime = new DateTimePicker();
			dateTimePickerPeriodEndDate = new DateTimePicker();
			label2 = new Label();
			radioButtonRepeat = new RadioButton();
			dateTimePickerRepeatEndTime = new DateTimePicker();
			dateTimePickerRepeatStartTime = new DateTimePicker();
			label3 = new Label();
			label4 = new Label();
			checkedListBoxWeekdays = new CheckedListBox();
			checkedListBoxRepeatMonthly = new CheckedListBox();
			radioButtonRepeatWeekly = new RadioButton();
			radioButtonRepeatMonthly = new RadioButton();
			radioButtonRepeatAnnually = new RadioButton();
			numericUpDownStartDateDay = new NumericUpDown();
			comboBoxStartDateMonth = new ComboBox();
			label5 = new Label();
			comboBoxEndDateMonth = new ComboBox();
			numericUpDownEndDateDay = new NumericUpDown();
			ButtonCancel = new Button();
			ButtonOK = new Button();
			panel1 = new Panel();
			label6 = new Label();
			label7 = new Label();
			errorProvider1 = new ErrorProvider(components);
			((ISupportInitialize)numericUpDownStartDateDay).BeginInit();
			((ISupportInitialize)numericUpDownEndDateDay).BeginInit();
			panel1.SuspendLayout();
			((ISupportInitialize)(errorProvider1)).BeginInit();
			SuspendLayout();
			// 
			// radioButtonPeriod
			// 
			resources.ApplyResources(radioButtonPeriod, "radioButtonPeriod");
			errorProvider1.SetError(radioButtonPeriod, resources.GetString("radioButtonPeriod.Error"));
			errorProvider1.SetIconAlignment(radioButtonPeriod, ((ErrorIconAlignment)(resources.GetObject("radioButtonPeriod.IconAlignment"))));
			errorProvider1.SetIconPadding(radioButtonPeriod, ((int)(resources.GetObject("radioButtonPeriod.IconPadding"))));
			radioButtonPeriod.Name = "radioButtonPeriod";
			radioButtonPeriod.TabStop = true;
			radioButtonPeriod.UseVisualStyleBackColor = true;
			radioButtonPeriod.CheckedChanged += radioButtonPeriod_CheckedChanged;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			errorProvider1.SetError(label1, resources.GetString("label1.Error"));
			errorProvider1.SetIconAlignment(label1, ((ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			errorProvider1.SetIconPadding(label1, ((int)(resources.GetObject("label1.IconPadding"))));
			label1.Name = "label1";
			// 
			// dateTimePickerPeriodStartDate
			// 
			resources.ApplyResources(dateTimePickerPeriodStartDate, "dateTimePickerPeriodStartDate");
			errorProvider1.SetError(dateTimePickerPeriodStartDate, resources.GetString("dateTimePickerPeriodStartDate.Error"));
			errorProvider1.SetIconAlignment(dateTimePickerPeriodStartDate, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerPeriodStartDate.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerPeriodStartDate, ((int)(resources.GetObject("dateTimePickerPeriodStartDate.IconPadding"))));
			dateTimePickerPeriodStartDate.Name = "dateTimePickerPeriodStartDate";
			// 
			// dateTimePickerPeriodStartTime
			// 
			resources.ApplyResources(dateTimePickerPeriodStartTime, "dateTimePickerPeriodStartTime");
			errorProvider1.SetError(dateTimePickerPeriodStartTime, resources.GetString("dateTimePickerPeriodStartTime.Error"));
			dateTimePickerPeriodStartTime.Format = DateTimePickerFormat.Time;
			errorProvider1.SetIconAlignment(dateTimePickerPeriodStartTime, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerPeriodStartTime.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerPeriodStartTime, ((int)(resources.GetObject("dateTimePickerPeriodStartTime.IconPadding"))));
			dateTimePickerPeriodStartTime.Name = "dateTimePickerPeriodStartTime";
			dateTimePickerPeriodStartTime.ShowUpDown = true;
			// 
			// dateTimePickerPeriodEndTime
			// 
			resources.ApplyResources(dateTimePickerPeriodEndTime, "dateTimePickerPeriodEndTime");
			errorProvider1.SetError(dateTimePickerPeriodEndTime, resources.GetString("dateTimePickerPeriodEndTime.Error"));
			dateTimePickerPeriodEndTime.Format = DateTimePickerFormat.Time;
			errorProvider1.SetIconAlignment(dateTimePickerPeriodEndTime, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerPeriodEndTime.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerPeriodEndTime, ((int)(resources.GetObject("dateTimePickerPeriodEndTime.IconPadding"))));
			dateTimePickerPeriodEndTime.Name = "dateTimePickerPeriodEndTime";
			dateTimePickerPeriodEndTime.ShowUpDown = true;
			// 
			// dateTimePickerPeriodEndDate
			// 
			resources.ApplyResources(dateTimePickerPeriodEndDate, "dateTimePickerPeriodEndDate");
			errorProvider1.SetError(dateTimePickerPeriodEndDate, resources.GetString("dateTimePickerPeriodEndDate.Error"));
			errorProvider1.SetIconAlignment(dateTimePickerPeriodEndDate, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerPeriodEndDate.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerPeriodEndDate, ((int)(resources.GetObject("dateTimePickerPeriodEndDate.IconPadding"))));
			dateTimePickerPeriodEndDate.Name = "dateTimePickerPeriodEndDate";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			errorProvider1.SetError(label2, resources.GetString("label2.Error"));
			errorProvider1.SetIconAlignment(label2, ((ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			errorProvider1.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
			label2.Name = "label2";
			// 
			// radioButtonRepeat
			// 
			resources.ApplyResources(radioButtonRepeat, "radioButtonRepeat");
			errorProvider1.SetError(radioButtonRepeat, resources.GetString("radioButtonRepeat.Error"));
			errorProvider1.SetIconAlignment(radioButtonRepeat, ((ErrorIconAlignment)(resources.GetObject("radioButtonRepeat.IconAlignment"))));
			errorProvider1.SetIconPadding(radioButtonRepeat, ((int)(resources.GetObject("radioButtonRepeat.IconPadding"))));
			radioButtonRepeat.Name = "radioButtonRepeat";
			radioButtonRepeat.TabStop = true;
			radioButtonRepeat.UseVisualStyleBackColor = true;
			radioButtonRepeat.CheckedChanged += radioButtonRepeat_CheckedChanged;
			// 
			// dateTimePickerRepeatEndTime
			// 
			resources.ApplyResources(dateTimePickerRepeatEndTime, "dateTimePickerRepeatEndTime");
			errorProvider1.SetError(dateTimePickerRepeatEndTime, resources.GetString("dateTimePickerRepeatEndTime.Error"));
			dateTimePickerRepeatEndTime.Format = DateTimePickerFormat.Time;
			errorProvider1.SetIconAlignment(dateTimePickerRepeatEndTime, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerRepeatEndTime.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerRepeatEndTime, ((int)(resources.GetObject("dateTimePickerRepeatEndTime.IconPadding"))));
			dateTimePickerRepeatEndTime.Name = "dateTimePickerRepeatEndTime";
			dateTimePickerRepeatEndTime.ShowUpDown = true;
			// 
			// dateTimePickerRepeatStartTime
			// 
			resources.ApplyResources(dateTimePickerRepeatStartTime, "dateTimePickerRepeatStartTime");
			errorProvider1.SetError(dateTimePickerRepeatStartTime, resources.GetString("dateTimePickerRepeatStartTime.Error"));
			dateTimePickerRepeatStartTime.Format = DateTimePickerFormat.Time;
			errorProvider1.SetIconAlignment(dateTimePickerRepeatStartTime, ((ErrorIconAlignment)(resources.GetObject("dateTimePickerRepeatStartTime.IconAlignment"))));
			errorProvider1.SetIconPadding(dateTimePickerRepeatStartTime, ((int)(resources.GetObject("dateTimePickerRepeatStartTime.IconPadding"))));
			dateTimePickerRepeatStartTime.Name = "dateTimePickerRepeatStartTime";
			dateTimePickerRepeatStartTime.ShowUpDown = true;
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			errorProvider1.SetError(label3, resources.GetString("label3.Error"));
			errorProvider1.SetIconAlignment(label3, ((ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			errorProvider1.SetIconPadding(label3, ((int)(resources.GetObject("label3.IconPadding"))));
			label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			errorProvider1.SetError(label4, resources.GetString("label4.Error"));
			errorProvider1.SetIconAlignment(label4, ((ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			errorProvider1.SetIconPadding(label4, ((int)(resources.GetObject("label4.IconPadding"))));
			label4.Name = "label4";
			// 
			// checkedListBoxWeekdays
			// 
			resources.ApplyResources(checkedListBoxWeekdays, "checkedListBoxWeekdays");
			errorProvider1.SetError(checkedListBoxWeekdays, resources.GetString("checkedListBoxWeekdays.Error"));
			checkedListBoxWeekdays.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(checkedListBoxWeekdays, ((ErrorIconAlignment)(resources.GetObject("checkedListBoxWeekdays.IconAlignment"))));
			errorProvider1.SetIconPadding(checkedListBoxWeekdays, ((int)(resources.GetObject("checkedListBoxWeekdays.IconPadding"))));
			checkedListBoxWeekdays.Name = "checkedListBoxWeekdays";
			// 
			// checkedListBoxRepeatMonthly
			// 
			resources.ApplyResources(checkedListBoxRepeatMonthly, "checkedListBoxRepeatMonthly");
			errorProvider1.SetError(checkedListBoxRepeatMonthly, resources.GetString("checkedListBoxRepeatMonthly.Error"));
			checkedListBoxRepeatMonthly.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(checkedListBoxRepeatMonthly, ((ErrorIconAlignment)(resources.GetObject("checkedListBoxRepeatMonthly.IconAlignment"))));
			errorProvider1.SetIconPadding(checkedListBoxRepeatMonthly, ((int)(resources.GetObject("checkedListBoxRepeatMonthly.IconPadding"))));
			checkedListBoxRepeatMonthly.Name = "checkedListBoxRepeatMonthly";
			// 
			// radioButtonRepeatWeekly
			// 
			resources.ApplyResources(radioButtonRepeatWeekly, "radioButtonRepeatWeekly");
			errorProvider1.SetError(radioButtonRepeatWeekly, resources.GetString("radioButtonRepeatWeekly.Error"));
			errorProvider1.SetIconAlignment(radioButtonRepeatWeekly, ((ErrorIconAlignment)(resources.GetObject("radioButtonRepeatWeekly.IconAlignment"))));
			errorProvider1.SetIconPadding(radioButtonRepeatWeekly, ((int)(resources.GetObject("radioButtonRepeatWeekly.IconPadding"))));
			radioButtonRepeatWeekly.Name = "radioButtonRepeatWeekly";
			radioButtonRepeatWeekly.TabStop = true;
			radioButtonRepeatWeekly.UseVisualStyleBackColor = true;
			radioButtonRepeatWeekly.CheckedChanged += radioButtonRepeatWeekly_CheckedChanged;
			// 
			// radioButtonRepeatMonthly
			// 
			resources.ApplyResources(radioButtonRepeatMonthly, "radioButtonRepeatMonthly");
			errorProvider1.SetError(radioButtonRepeatMonthly, resources.GetString("radioButtonRepeatMonthly.Error"));
			errorProvider1.SetIconAlignment(radioButtonRepeatMonthly, ((ErrorIconAlignment)(resources.GetObject("radioButtonRepeatMonthly.IconAlignment"))));
			errorProvider1.SetIconPadding(radioButtonRepeatMonthly, ((int)(resources.GetObject("radioButtonRepeatMonthly.IconPadding"))));
			radioButtonRepeatMonthly.Name = "radioButtonRepeatMonthly";
			radioButtonRepeatMonthly.TabStop = true;
			radioButtonRepeatMonthly.UseVisualStyleBackColor = true;
			radioButtonRepeatMonthly.CheckedChanged += radioButtonRepeatMonthly_CheckedChanged;
			// 
			// radioButtonRepeatAnnually
			// 
			resources.ApplyResources(radioButtonRepeatAnnually, "radioButtonRepeatAnnually");
			errorProvider1.SetError(radioButtonRepeatAnnually, resources.GetString("radioButtonRepeatAnnually.Error"));
			errorProvider1.SetIconAlignment(radioButtonRepeatAnnually, ((ErrorIconAlignment)(resources.GetObject("radioButtonRepeatAnnually.IconAlignment"))));
			errorProvider1.SetIconPadding(radioButtonRepeatAnnually, ((int)(resources.GetObject("radioButtonRepeatAnnually.IconPadding"))));
			radioButtonRepeatAnnually.Name = "radioButtonRepeatAnnually";
			radioButtonRepeatAnnually.TabStop = true;
			radioButtonRepeatAnnually.UseVisualStyleBackColor = true;
			radioButtonRepeatAnnually.CheckedChanged += radioButtonRepeatAnnually_CheckedChanged;
			// 
			// numericUpDownStartDateDay
			// 
			resources.ApplyResources(numericUpDownStartDateDay, "numericUpDownStartDateDay");
			errorProvider1.SetError(numericUpDownStartDateDay, resources.GetString("numericUpDownStartDateDay.Error"));
			errorProvider1.SetIconAlignment(numericUpDownStartDateDay, ((ErrorIconAlignment)(resources.GetObject("numericUpDownStartDateDay.IconAlignment"))));
			errorProvider1.SetIconPadding(numericUpDownStartDateDay, ((int)(resources.GetObject("numericUpDownStartDateDay.IconPadding"))));
			numericUpDownStartDateDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
			numericUpDownStartDateDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			numericUpDownStartDateDay.Name = "numericUpDownStartDateDay";
			numericUpDownStartDateDay.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// comboBoxStartDateMonth
			// 
			resources.ApplyResources(comboBoxStartDateMonth, "comboBoxStartDateMonth");
			comboBoxStartDateMonth.DropDownStyle = ComboBoxStyle.DropDownList;
			errorProvider1.SetError(comboBoxStartDateMonth, resources.GetString("comboBoxStartDateMonth.Error"));
			comboBoxStartDateMonth.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(comboBoxStartDateMonth, ((ErrorIconAlignment)(resources.GetObject("comboBoxStartDateMonth.IconAlignment"))));
			errorProvider1.SetIconPadding(comboBoxStartDateMonth, ((int)(resources.GetObject("comboBoxStartDateMonth.IconPadding"))));
			comboBoxStartDateMonth.Name = "comboBoxStartDateMonth";
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			errorProvider1.SetError(label5, resources.GetString("label5.Error"));
			errorProvider1.SetIconAlignment(label5, ((ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			errorProvider1.SetIconPadding(label5, ((int)(resources.GetObject("label5.IconPadding"))));
			label5.Name = "label5";
			// 
			// comboBoxEndDateMonth
			// 
			resources.ApplyResources(comboBoxEndDateMonth, "comboBoxEndDateMonth");
			comboBoxEndDateMonth.DropDownStyle = ComboBoxStyle.DropDownList;
			errorProvider1.SetError(comboBoxEndDateMonth, resources.GetString("comboBoxEndDateMonth.Error"));
			comboBoxEndDateMonth.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(comboBoxEndDateMonth, ((ErrorIconAlignment)(resources.GetObject("comboBoxEndDateMonth.IconAlignment"))));
			errorProvider1.SetIconPadding(comboBoxEndDateMonth, ((int)(resources.GetObject("comboBoxEndDateMonth.IconPadding"))));
			comboBoxEndDateMonth.Name = "comboBoxEndDateMonth";
			// 
			// numericUpDownEndDateDay
			// 
			resources.ApplyResources(numericUpDownEndDateDay, "numericUpDownEndDateDay");
			errorProvider1.SetError(numericUpDownEndDateDay, resources.GetString("numericUpDownEndDateDay.Error"));
			errorProvider1.SetIconAlignment(numericUpDownEndDateDay, ((ErrorIconAlignment)(resources.GetObject("numericUpDownEndDateDay.IconAlignment"))));
			errorProvider1.SetIconPadding(numericUpDownEndDateDay, ((int)(resources.GetObject("numericUpDownEndDateDay.IconPadding"))));
			numericUpDownEndDateDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
			numericUpDownEndDateDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			numericUpDownEndDateDay.Name = "numericUpDownEndDateDay";
			numericUpDownEndDateDay.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// ButtonCancel
			// 
			resources.ApplyResources(ButtonCancel, "ButtonCancel");
			ButtonCancel.DialogResult = DialogResult.Cancel;
			errorProvider1.SetError(ButtonCancel, resources.GetString("ButtonCancel.Error"));
			errorProvider1.SetIconAlignment(ButtonCancel, ((ErrorIconAlignment)(resources.GetObject("ButtonCancel.IconAlignment"))));
			errorProvider1.SetIconPadding(ButtonCancel, ((int)(resources.GetObject("ButtonCancel.IconPadding"))));
			ButtonCancel.Name = "ButtonCancel";
			ButtonCancel.UseVisualStyleBackColor = true;
			ButtonCancel.Click += ButtonCancel_Click;
			// 
			// ButtonOK
			// 
			resources.ApplyResources(ButtonOK, "ButtonOK");
			errorProvider1.SetError(ButtonOK, resources.GetString("ButtonOK.Error"));
			errorProvider1.SetIconAlignment(ButtonOK, ((ErrorIconAlignment)(resources.GetObject("ButtonOK.IconAlignment"))));
			errorProvider1.SetIconPadding(ButtonOK, ((int)(resources.GetObject("ButtonOK.IconPadding"))));
			ButtonOK.Name = "ButtonOK";
			ButtonOK.Click += ButtonOK_Click;
			// 
			// panel1
			// 
			resources.ApplyResources(panel1, "panel1");
			panel1.Controls.Add(label6);
			panel1.Controls.Add(radioButtonRepeatWeekly);
			panel1.Controls.Add(checkedListBoxWeekdays);
			panel1.Controls.Add(checkedListBoxRepeatMonthly);
			panel1.Controls.Add(comboBoxEndDateMonth);
			panel1.Controls.Add(radioButtonRepeatMonthly);
			panel1.Controls.Add(numericUpDownEndDateDay);
			panel1.Controls.Add(radioButtonRepeatAnnually);
			panel1.Controls.Add(label5);
			panel1.Controls.Add(numericUpDownStartDateDay);
			panel1.Controls.Add(comboBoxStartDateMonth);
			errorProvider1.SetError(panel1, resources.GetString("panel1.Error"));
			errorProvider1.SetIconAlignment(panel1, ((ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			errorProvider1.SetIconPadding(panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			panel1.Name = "panel1";
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			errorProvider1.SetError(label6, resources.GetString("label6.Error"));
			errorProvider1.SetIconAlignment(label6, ((ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			errorProvider1.SetIconPadding(label6, ((int)(resources.GetObject("label6.IconPadding"))));
			label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			errorProvider1.SetError(label7, resources.GetString("label7.Error"));
			errorProvider1.SetIconAlignment(label7, ((ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
			errorProvider1.SetIconPadding(label7, ((int)(resources.GetObject("label7.IconPadding"))));
			label7.Name = "label7";
			// 
			// errorProvider1
			// 
			errorProvider1.ContainerControl = this;
			resources.ApplyResources(errorProvider1, "errorProvider1");
			// 
			// FormTime
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label7);
			Controls.Add(panel1);
			Controls.Add(ButtonCancel);
			Controls.Add(ButtonOK);
			Controls.Add(label3);
			Controls.Add(dateTimePickerRepeatEndTime);
			Controls.Add(dateTimePickerRepeatStartTime);
			Controls.Add(radioButtonRepeat);
			Controls.Add(dateTimePickerPeriodEndTime);
			Controls.Add(dateTimePickerPeriodEndDate);
			Controls.Add(label2);
			Controls.Add(dateTimePickerPeriodStartTime);
			Controls.Add(dateTimePickerPeriodStartDate);
			Controls.Add(label1);
			Controls.Add(radioButtonPeriod);
			Controls.Add(label4);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormTime";
			ShowIcon = false;
			((ISupportInitialize)numericUpDownStartDateDay).EndInit();
			((ISupportInitialize)numericUpDownEndDateDay).EndInit();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((ISupportInitialize)errorProvider1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private RadioButton radioButtonPeriod;
		private Label label1;
		private DateTimePicker dateTimePickerPeriodStartDate;
		private DateTimePicker dateTimePickerPeriodStartTime;
		private DateTimePicker dateTimePickerPeriodEndTime;
		private DateTimePicker dateTimePickerPeriodEndDate;
		private Label label2;
		private RadioButton radioButtonRepeat;
		private DateTimePicker dateTimePickerRepeatEndTime;
		private DateTimePicker dateTimePickerRepeatStartTime;
		private Label label3;
		private Label label4;
		/// <summary>
		/// Item index equals the DayOfWeek number.
		/// </summary>
		private CheckedListBox checkedListBoxWeekdays;
		/// <summary>
		/// Item index equals month number minus one.
		/// </summary>
		private CheckedListBox checkedListBoxRepeatMonthly;
		private RadioButton radioButtonRepeatWeekly;
		private RadioButton radioButtonRepeatMonthly;
		private RadioButton radioButtonRepeatAnnually;
		/// <summary>
		/// The designer limits this and numericUpDownEndDateDay to 1 through 31.
		/// </summary>
		private NumericUpDown numericUpDownStartDateDay;
		private ComboBox comboBoxStartDateMonth;
		private Label label5;
		private ComboBox comboBoxEndDateMonth;
		private NumericUpDown numericUpDownEndDateDay;
		private Button ButtonCancel;
		private Button ButtonOK;
		/// <summary>
		/// Holds the three sub-mode radios, which puts them in a radio group separate from Period
		/// and Repeat.
		/// </summary>
		private Panel panel1;
		private Label label6;
		private Label label7;
		/// <summary>
		/// Shows the validation message beside each control that fails a check in ButtonOK_Click.
		/// </summary>
		private ErrorProvider errorProvider1;
	}
}
