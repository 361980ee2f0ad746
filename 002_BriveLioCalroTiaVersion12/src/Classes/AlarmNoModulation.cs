/*
 * Raises and clears a silence alarm for one sound input. When no modulation is detected it logs
 * status lines, fires configured HTTP calls, starts a program, sends an email and sends an SMS.
 * When sound returns it does the same with the return-of-modulation texts. Alarm() and SoundBack()
 * are the entry points, and a bool flag makes each act only once per silence period; SoundBack()
 * and CancelAlarm() clear that flag. Each step reads its options from the shared user settings and
 * reports through AddMessage, which marshals to the status list view's UI thread and writes
 * non-empty lines to the log file. Email subjects, bodies and the computer description can be
 * overridden from application settings, and FormatMessage fills in their placeholders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BriveLio.CalroTia.Version1_2.Classes
{
    class AlarmNoModulation
    {
        /// <summary>
        /// One-shot timer for repeated alarm emails. Email() sets its interval and starts it. No
        /// synchronizing object is set, so its Elapsed handler runs on a thread-pool thread and
        /// calls Email() again.
        /// </summary>
        System.Timers.Timer pTmrEmailRepeater = new System.Timers.Timer();
        /// <summary>
        /// Status list that receives the messages. When it is null, AddMessage drops every message,
        /// so nothing reaches the log file either.
        /// </summary>
        ListView pListViewStatus;
        /// <summary>
        /// Read once at construction, so a later change of the input device setting does not show
        /// in this instance's messages, subjects or texts.
        /// </summary>
        string pSoundcardDescrip;
        /// <summary>
        /// True from the first Alarm() until SoundBack() or CancelAlarm(). It guards against double
        /// alarms and decides whether Email() re-arms the repeat timer.
        /// </summary>
        bool pAlarm;

        public AlarmNoModulation(ListView ListViewStatus)
        {
            pListViewStatus = ListViewStatus;
            pSoundcardDescrip = Application.Values.UserSettingsVars.SoundDeviceInput;
            // The handler is subscribed once here; the timer itself is only started from Email().
            this.pTmrEmailRepeater.Elapsed += new System.Timers.ElapsedEventHandler(pTmrEmailRepeater_Elapsed);
        }

        public void Alarm()
        {
            // A second call during the same silence returns here. Messages, API calls, the program
            // start, the first email and the SMS therefore happen once per silence period; later
            // emails come only from the timer.
            if (pAlarm)
            {
                return;
            }
            // Set before the notifications run, so Email() below sees the alarm as active and arms
            // the repeat timer.
            pAlarm = true;
            //Meldingen plaatsen
            string lStr = Application.LanguageMessages.GetString("Main_NoModulation");
            AddMessage(lStr);
            lStr = "... " + Application.LanguageMessages.GetString("Main_Since") + " " + Application.Values.RunTimeVars.SilenceSince.ToString("dddd d MMM yyyy, HH:mm:ss");
            AddMessage(lStr);
            lStr = "... " + Application.LanguageMessages.GetString("Main_Soundcard") + " " + pSoundcardDescrip + ".";
            AddMessage(lStr);
            // Each following step blocks: HTTP calls wait on .Result, and the email and SMS sends
            // return only when done. DoEvents lets the status list repaint between steps when this
            // runs on the UI thread.
            System.Windows.Forms.Application.DoEvents();
            // Order of actions: API calls first, then the external program, then email, then SMS.
            ApiCalls(true);
            System.Windows.Forms.Application.DoEvents();
            Run();
            System.Windows.Forms.Application.DoEvents();
            Email();
            System.Windows.Forms.Application.DoEvents();
            SMS();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Called when sound is detected again. pByPlanning switches to the ...ByPlanning status
        /// message and to the planning email subject, email body and SMS text.
        /// </summary>
        public void SoundBack(bool pByPlanning)
        {
            // Without an active alarm nothing is reported. After CancelAlarm(), the return of
            // sound therefore sends no email or SMS, makes no API call and starts no program.
            if (!pAlarm)
            {
                return;
            }
            // The flag is cleared before EmailModulation runs. Clearing it also stops Email() from
            // rescheduling, even if a repeat is already in progress, and a pending repeat is stopped.
            pAlarm = false;
            pTmrEmailRepeater.Stop();
            // A blank row separates the return report from the earlier lines.
            AddMessage("");
            string lStr = Application.LanguageMessages.GetString("AlarmNoMdoulation_ModulationBack");
            
            if(pByPlanning)
            {
                lStr = Application.LanguageMessages.GetString("AlarmNoMdoulation_ModulationBackByPlanning");
            }

            AddMessage(lStr);
            lStr = "... " + Application.LanguageMessages.GetString("Main_Detection") + ": " + Application.Values.RunTimeVars.ModulationSince.ToString("dddd d MMM yyyy, HH:mm:ss");
            AddMessage(lStr);
            lStr = "... " + Application.LanguageMessages.GetString("Main_Soundcard") + " " + pSoundcardDescrip + ".";
            AddMessage(lStr);
            // The duration counts whole days in the hours: 1 day 2h 5m 3s shows as "26h 05m 03s".
            lStr = "... " + Application.LanguageMessages.GetString("AlarmNoModulation_TotalTimeOfSilence") + ": " + (int)Application.Values.RunTimeVars.SilencePeriod.TotalHours + "h " + Application.Values.RunTimeVars.SilencePeriod.Minutes.ToString("00") + "m " + Application.Values.RunTimeVars.SilencePeriod.Seconds.ToString("00") + "s";
            AddMessage(lStr);
            // Same order as Alarm() (API calls, program, email, SMS), but without DoEvents between
            // the steps.
            ApiCalls(false);
            RunModulation();
            EmailModulation(pByPlanning);
            SMSModulation(pByPlanning);
            AddMessage("");
        }

        /// <summary>
        /// Stops the repeat timer and clears the alarm without sending any return notification. The
        /// cancel message is logged even when no alarm was active.
        /// </summary>
        public void CancelAlarm()
        {
            if (pTmrEmailRepeater.Enabled)
            {
                pTmrEmailRepeater.Enabled = false;
            }
            this.pAlarm = false;
            string lStr = Application.LanguageMessages.GetString("AlarmNoModulation_UserCancelAlarm");
            AddMessage(lStr);
            AddMessage("");
        }

        /// <summary>
        /// Read-only view of the flag: true between Alarm() and SoundBack() or CancelAlarm().
        /// </summary>
        public bool AlarmStatus
        {
            get
            {
                return pAlarm;
            }
        }

        /// <summary>
        /// Lets AddMessage hand itself to Control.Invoke when called off the UI thread.
        /// </summary>
        private delegate void AddMessageInvoke(string Message);

        private void AddMessage(string Message)
        {
            if (pListViewStatus == null)
            {
                return; 
            }
            // Invoke is synchronous, so a caller such as the timer thread waits until the UI
            // thread has added the item. The recursive call then takes the else branch.
            if (pListViewStatus.InvokeRequired)
            {
                AddMessageInvoke d = new AddMessageInvoke(AddMessage);
                System.Object[] lArgs = { Message };
                pListViewStatus.Invoke(d, lArgs);
            }
            else
            {
                // An empty message becomes only a blank list row and is not written to the log
                // file.
                if (Message == "")
                {
                    //Lege melding
                    pListViewStatus.Items.Add(new ListViewItem(""));
                }
                else
                {
                    //Volledig logbericht.
                    Logfiles.AddMessage(Message, false);
                    //Scherm.
                    ListViewItem lItem = new ListViewItem();
                    // Only the screen line gets the HH:mm:ss prefix, for example "[14:03:07] "
                    // followed by the message.
                    lItem.Text = "[" + DateTime.Now.ToString("HH:mm:ss") + "] " + Message;
                    // Any message containing the text ERROR is shown in dark red; the callers
                    // prefix their failures with it. The match is case-sensitive.
                    if (Message.Contains("ERROR"))
                    {
                        lItem.ForeColor = Color.DarkRed;
                    }
                    lItem.BackColor = Color.Transparent;
                    pListViewStatus.Items.Add(lItem);
                }
            }
        }

        /// <summary>
        /// Sends the silence alarm email and, when repeating is on and the alarm is still active,
        /// arms the timer for the next one. The first mail runs on the thread that called Alarm();
        /// repeats run on a timer thread.
        /// </summary>
        private void Email()
        {
            //Email verzenden bij detecteren van stilte?
            if (!Application.Values.UserSettingsVars.EmailBySilence)
            {
                return; 
            }
            // Configuration errors are logged as two ERROR lines and return before the repeat
            // timer is armed, so repeats stop as well.
            if (Application.Values.UserSettingsVars.EmailSMTPServer == "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_NoSMTPServer"));
                return; 
            }
            if (Application.Values.UserSettingsVars.EmailAddresses.Count < 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_NoEmailAddresses"));
                return;
            }  
            //SMTP-server instellen
            RTVSoftware.Lib.Classes.SMTPServer lSMTPServer = new RTVSoftware.Lib.Classes.SMTPServer();
            lSMTPServer.SMTP_Server = Application.Values.UserSettingsVars.EmailSMTPServer;
            lSMTPServer.SMTPPort = Application.Values.UserSettingsVars.EmailSMTPServerPort;
            lSMTPServer.EnableSsl = Application.Values.UserSettingsVars.EmailSMTPSsl;
            // Username and password are set only when authorisation is enabled; otherwise this
            // code leaves them unset.
            if(Application.Values.UserSettingsVars.EmailSMTPAutorisation)
            {
                lSMTPServer.SMTPUsername = Application.Values.UserSettingsVars.EmailSMTPUsername;
                lSMTPServer.SMTPPassword = Application.Values.UserSettingsVars.EmailSMTPPassword;
            }
            RTVSoftware.Lib.Classes.Email lEmail = new RTVSoftware.Lib.Classes.Email(lSMTPServer);
            RTVSoftware.Lib.Classes.EmailMessage lMessage = new RTVSoftware.Lib.Classes.EmailMessage();

            // Without a configured sender, the sender becomes the assembly title followed by the
            // first recipient address in angle brackets.
            if (!string.IsNullOrEmpty(Application.Values.UserSettingsVars.EmailAddressFrom))
                lMessage.From = Application.Values.UserSettingsVars.EmailAddressFrom;
            else
                lMessage.From = ReadAssemblyInfo.AssemblyTitle + " <" + Application.Values.UserSettingsVars.EmailAddresses[0].ToString() + ">";

            lMessage.Subject = EmailSubject(true, Application.Values.RunTimeVars.SilenceSince, pSoundcardDescrip);
            // Recipients are joined with ';'. The first is stored while Email is still null and
            // each later one is appended, so two addresses give "first;second".
            foreach (String lEmailAddress in Application.Values.UserSettingsVars.EmailAddresses)
            {
                if (lMessage.Email == null)
                {
                    lMessage.Email = lEmailAddress;
                }
                else
                {
                    lMessage.Email = lMessage.Email + ";" + lEmailAddress;
                }
            }

            // A body file named in the app settings takes precedence. A null result means no file
            // is configured or the file does not exist, and the localized text is built instead.
            string messageBody = EmailBodyFromFile(true, Application.Values.RunTimeVars.SilenceSince, pSoundcardDescrip);
            // Use old way
            if (messageBody == null)
            {
                // The localized format receives {0} assembly title, {1} sound card and {2} silence
                // start. Optional sentences are appended for repeat mails (with the interval in
                // minutes) and for the announced return mail.
                messageBody = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Email_SilenceText"), ReadAssemblyInfo.AssemblyTitle, pSoundcardDescrip, Application.Values.RunTimeVars.SilenceSince.ToString("dddd d MMM yyyy, HH:mm:ss"));
                if (Application.Values.UserSettingsVars.EmailRepeatSending)
                {
                    messageBody = messageBody + string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Email_SilenceTextRepeatEmail"), Application.Values.UserSettingsVars.EmailRepeateInterval.ToString());
                }
                if (Application.Values.UserSettingsVars.EmailSendWhenModulationBack)
                {
                    messageBody = messageBody + Application.LanguageMessages.GetString("AlarmNoModulation_Email_SilenceTextModBack");
                }
                // AddDescription returns an empty string when no ComputerDescription is
                // configured, so nothing is added then.
                messageBody = messageBody + AddDescription(messageBody, true);
            }
            lMessage.Message = messageBody;
            string lError = lEmail.SendEmail(lMessage);
            // SendEmail signals success with an empty string; any other text is its error and is
            // logged.
            if (lError != "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + lError);
            }
            else
            {
                AddMessage(Application.LanguageMessages.GetString("AlarmNoModulation_Email_Sended"));
            }
            //Herhaal e-mail?
            if (Application.Values.UserSettingsVars.EmailRepeatSending && pAlarm)
            {
                // The setting is in minutes: 15 gives 15 * 60 * 1000 = 900000 ms.
                pTmrEmailRepeater.Interval = Application.Values.UserSettingsVars.EmailRepeateInterval * 60 * 1000;
                // With AutoReset false the timer fires once. Each Email() call re-arms it, so
                // repeats continue only while pAlarm stays true.
                pTmrEmailRepeater.AutoReset = false;
                pTmrEmailRepeater.Start();
            }
        }

        private void pTmrEmailRepeater_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The handler runs on a thread-pool thread, so it sets that thread's UI culture from
            // the Language setting before Email() builds its localized texts.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.Values.UserSettingsVars.Language);
            Email();
        }

        /// <summary>
        /// Sends the return-of-modulation email once. Unlike Email(), it never arms the repeat
        /// timer.
        /// </summary>
        private void EmailModulation(bool pByPlanning)
        {
            //Email bij hervatten verzenden na stilte?
            if (!Application.Values.UserSettingsVars.EmailSendWhenModulationBack)
            {
                return; 
            }
            if (Application.Values.UserSettingsVars.EmailSMTPServer == "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_NoSMTPServer"));
                return; 
            }
            if (Application.Values.UserSettingsVars.EmailAddresses.Count < 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_NoEmailAddresses"));
                return;
            }
            
            // SMTP-server instellen
            RTVSoftware.Lib.Classes.SMTPServer lSMTPServer = new RTVSoftware.Lib.Classes.SMTPServer();
            lSMTPServer.SMTP_Server = Application.Values.UserSettingsVars.EmailSMTPServer;
            lSMTPServer.SMTPPort = Application.Values.UserSettingsVars.EmailSMTPServerPort;
            lSMTPServer.EnableSsl = Application.Values.UserSettingsVars.EmailSMTPSsl;
            if (Application.Values.UserSettingsVars.EmailSMTPAutorisation)
            {
                lSMTPServer.SMTPUsername = Application.Values.UserSettingsVars.EmailSMTPUsername;
                lSMTPServer.SMTPPassword = Application.Values.UserSettingsVars.EmailSMTPPassword;
            }
            RTVSoftware.Lib.Classes.Email lEmail = new RTVSoftware.Lib.Classes.Email(lSMTPServer);
            RTVSoftware.Lib.Classes.EmailMessage lMessage = new RTVSoftware.Lib.Classes.EmailMessage();

            if (!string.IsNullOrEmpty(Application.Values.UserSettingsVars.EmailAddressFrom))
                lMessage.From = Application.Values.UserSettingsVars.EmailAddressFrom;
            else
                lMessage.From = ReadAssemblyInfo.AssemblyTitle + "<" + Application.Values.UserSettingsVars.EmailAddresses[0].ToString() + ">";

            // Passing pByPlanning lets EmailSubject pick the planning subject when no subject is
            // configured.
            lMessage.Subject = EmailSubject(false, Application.Values.RunTimeVars.ModulationSince, pSoundcardDescrip, pByPlanning);
            foreach (String lEmailAddress in Application.Values.UserSettingsVars.EmailAddresses)
            {
                if (lMessage.Email == null)
                {
                    lMessage.Email = lEmailAddress;
                }
                else
                {
                    lMessage.Email = lMessage.Email + ";" + lEmailAddress;
                }
            }

            // The body file gets ModulationSince for %WHEN%, not the silence start.
            string messageBody = EmailBodyFromFile(false, Application.Values.RunTimeVars.ModulationSince, pSoundcardDescrip);
            if (messageBody == null)
            {
                if (pByPlanning)
                {
                    // The silence length is written as hours:minutes.seconds with days folded into
                    // the hours, so 1 day 2h 5m 3s becomes "26:05.03". The planning text has no
                    // detection time. The other text gets ModulationSince as {2} and the length as
                    // {3}.
                    messageBody = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Email_Planning"),
                        ReadAssemblyInfo.AssemblyTitle, pSoundcardDescrip, ((int)Application.Values.RunTimeVars.SilencePeriod.TotalHours).ToString() + ":"
                            + Application.Values.RunTimeVars.SilencePeriod.Minutes.ToString("00") + "." + Application.Values.RunTimeVars.SilencePeriod.Seconds.ToString("00"));
                }
                else
                {
                    messageBody = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Email_ModBackText"), ReadAssemblyInfo.AssemblyTitle,
                        pSoundcardDescrip, Application.Values.RunTimeVars.ModulationSince.ToString("dddd d MMM yyyy, HH:mm:ss"),
                            ((int)Application.Values.RunTimeVars.SilencePeriod.TotalHours).ToString() + ":" + Application.Values.RunTimeVars.SilencePeriod.Minutes.ToString("00")
                                + "." + Application.Values.RunTimeVars.SilencePeriod.Seconds.ToString("00"));
                }
                // This closing tag is appended only to the localized text, never to a body read
                // from file.
                messageBody = messageBody + "</ul>";
                messageBody = messageBody + AddDescription(messageBody, true);
            }
            lMessage.Message = messageBody;
            string lError = lEmail.SendEmail(lMessage);
            if (lError != "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Email_ErrorSendingEmail"));
                AddMessage("ERROR ... " + lError);
            }
            else
            {
                AddMessage(Application.LanguageMessages.GetString("AlarmNoModulation_Email_Sended"));
            }
        }

        /// <summary>
        /// Sends the silence SMS after confirming the SMS account has credit. Each failure is
        /// logged and ends the method.
        /// </summary>
        public void SMS()
        {
            //SMS versturen bij detecteren van stilte?
            if (!Application.Values.UserSettingsVars.SMSBySilence)
            {
                return; 
            }

            // Because of Trim, a token made only of spaces counts as missing.
            if (Application.Values.UserSettingsVars.MessageBirdApiToken.Trim().Length == 0)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_NoUserOrPassword"));
                return;
            }
            if (Application.Values.UserSettingsVars.SMSTelephoneNumbers.Count < 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_NoPhoneNumber"));
                return;
            }
            //SMS
            RTVSoftware.Lib.Classes.SMS.SMS lSMS = new RTVSoftware.Lib.Classes.SMS.SMS(Application.Values.UserSettingsVars.MessageBirdApiToken);
            //Controleren hoeveel tegoed er nog is
            RTVSoftware.Lib.Classes.SMS.Data.SMSSendResult lResult = lSMS.CheckOnCredit();
            // Only ErrorCode 1 is treated as success, both for the credit check and after sending.
            if (lResult.ErrorCode != 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                return;
            }
            Decimal lCredit;
            // The credit text is parsed with the current culture. If parsing fails, lCredit stays
            // 0 and the no-credit branch below is taken.
            Decimal.TryParse(lSMS.Credit, out lCredit);
            //Meer dan = 0.00 euro?
            if (lCredit <= 0)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("SMSSend_NoCredit"));
                return;
            }

            // SMS texts use a shorter d-MM-yy date than the emails.
            string lMessageStr = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_SMS_SilenceText"), Application.Values.RunTimeVars.SilenceSince.ToString("d-MM-yy, HH:mm:ss"), pSoundcardDescrip);
            // For SMS the computer description follows after a single space rather than on a new
            // line.
            lMessageStr = lMessageStr + AddDescription(lMessageStr, false);

            //Telefoonnummers toevoegen
            RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections.SMSTelNumberConfigColl lNumbers = new RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections.SMSTelNumberConfigColl();
            foreach (string lPhone in Application.Values.UserSettingsVars.SMSTelephoneNumbers)
            {
                RTVSoftware.Lib.Classes.SMS.Data.SMSTelNumber lTel = new RTVSoftware.Lib.Classes.SMS.Data.SMSTelNumber();
                lTel.Number = lPhone;
                lNumbers.Add(lTel);
            }
            //Verzenden
            lResult = lSMS.SendSMS(lMessageStr, ReadAssemblyInfo.AssemblyShortName, lNumbers);
            if (lResult.ErrorCode != 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + lResult.ErrorDescription);
            }
            else
            {
                AddMessage(Application.LanguageMessages.GetString("AlarmNoModulation_SMS_Send"));
            }

        }

        /// <summary>
        /// Uses the same checks and credit test as SMS(), but is gated by SMSByModulation. The text
        /// is chosen only after the numbers are collected.
        /// </summary>
        public void SMSModulation(bool pByPlanning)
        {
            //SMS versturen bij hervatten van modulatie?
            if (!Application.Values.UserSettingsVars.SMSByModulation)
            {
                return;
            }

            if (Application.Values.UserSettingsVars.MessageBirdApiToken.Trim().Length == 0)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_NoUserOrPassword"));
                return;
            }
            if (Application.Values.UserSettingsVars.SMSTelephoneNumbers.Count < 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_NoPhoneNumber"));
                return;
            }
            //SMS
            RTVSoftware.Lib.Classes.SMS.SMS lSMS = new RTVSoftware.Lib.Classes.SMS.SMS(Application.Values.UserSettingsVars.MessageBirdApiToken);
            //Controleren hoeveel tegoed er nog is
            RTVSoftware.Lib.Classes.SMS.Data.SMSSendResult result = lSMS.CheckOnCredit();
            if (result.ErrorCode != 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                return;
            }
            Decimal lCredit;
            Decimal.TryParse(lSMS.Credit, out lCredit);
            //Meer dan = 0.00 euro?
            if (lCredit <= 0)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("SMSSend_NoCredit"));
                return;
            }

            //Telefoonnummers toevoegen
            RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections.SMSTelNumberConfigColl lNumbers = new RTVSoftware.Lib.Classes.SMS.Data.ConfigurationCollections.SMSTelNumberConfigColl();
            foreach (string lPhone in Application.Values.UserSettingsVars.SMSTelephoneNumbers)
            {
                RTVSoftware.Lib.Classes.SMS.Data.SMSTelNumber lTel = new RTVSoftware.Lib.Classes.SMS.Data.SMSTelNumber();
                lTel.Number = lPhone;
                lNumbers.Add(lTel);
            }

            //Verzenden
            string lMessageStr = null;
            // The planning text has {0} sound card and {1} silence length. The other text has {0}
            // return time, {1} sound card and {2} length, in the same h:mm.ss form as
            // EmailModulation.
            if (pByPlanning)
            {
                lMessageStr = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_SMS_Planning"), pSoundcardDescrip,
                    ((int)Application.Values.RunTimeVars.SilencePeriod.TotalHours).ToString() + ":" + Application.Values.RunTimeVars.SilencePeriod.Minutes.ToString("00")
                        + "." + Application.Values.RunTimeVars.SilencePeriod.Seconds.ToString("00"));
            }
            else
            {
                lMessageStr = string.Format(Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ModBackText"), Application.Values.RunTimeVars.ModulationSince.ToString("d-MM-yy, HH:mm:ss"),
                    pSoundcardDescrip, ((int)Application.Values.RunTimeVars.SilencePeriod.TotalHours).ToString() + ":" + Application.Values.RunTimeVars.SilencePeriod.Minutes.ToString("00")
                        + "." + Application.Values.RunTimeVars.SilencePeriod.Seconds.ToString("00"));
            }
            lMessageStr = lMessageStr + AddDescription(lMessageStr, false);
            result = lSMS.SendSMS(lMessageStr, ReadAssemblyInfo.AssemblyShortName, lNumbers);
            if (result.ErrorCode != 1)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_SMS_ErrorSend"));
                AddMessage("ERROR ... " + result.ErrorDescription);
            }
            else
            {
                AddMessage(Application.LanguageMessages.GetString("AlarmNoModulation_SMS_Send"));
            }

        }

        /// <summary>
        /// Starts the configured program on silence and does not wait for it. A start failure is
        /// caught and logged together with the command.
        /// </summary>
        public void Run()
        {
            //Programma starten bij detectie stilte
            if (!Application.Values.UserSettingsVars.RunBySilence)
            {
                return; 
            }

            //De opdracht is leeg.
            if (Application.Values.UserSettingsVars.RunProgramBySilence == "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Run_NoExecutable"));
                return; 
            }
            //Run
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo lStartInfo = new System.Diagnostics.ProcessStartInfo();
                lStartInfo.FileName = Application.Values.UserSettingsVars.RunProgramBySilence;
                lStartInfo.Arguments = Application.Values.UserSettingsVars.RunProgramBySilenceArgs;
                p.StartInfo = lStartInfo;
                // Start() throws when the file cannot be started; the catch then logs the command
                // and the exception message.
                p.Start();
                // Dispose releases only this Process object; the started program keeps running.
                p.Dispose();
                AddMessage(String.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Run"), Application.Values.UserSettingsVars.RunProgramBySilence));
            }
            catch(Exception ex)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Run_Error"));
                AddMessage("ERROR Command: " + Application.Values.UserSettingsVars.RunProgramBySilence);
                AddMessage("ERROR " + ex.Message);
            }
        }

        /// <summary>
        /// Mirror of Run() for the return of sound, using the ByModulation program and arguments.
        /// </summary>
        public void RunModulation()
        {
            //Programma starten bij het hervatten van gedetecteerd geluid
            if (!Application.Values.UserSettingsVars.RunByModulation)
            {
                return;
            }

            //De opdracht is leeg.
            if (Application.Values.UserSettingsVars.RunProgramByModulation == "")
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Run_NoExecutable"));
                return;
            }
            //Run
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo lStartInfo = new System.Diagnostics.ProcessStartInfo();
                lStartInfo.FileName = Application.Values.UserSettingsVars.RunProgramByModulation;
                lStartInfo.Arguments = Application.Values.UserSettingsVars.RunProgramByModulationArgs;
                p.StartInfo = lStartInfo;
                p.Start();
                p.Dispose();
                AddMessage(String.Format(Application.LanguageMessages.GetString("AlarmNoModulation_Run"), Application.Values.UserSettingsVars.RunProgramByModulation));
            }
            catch (Exception ex)
            {
                AddMessage("ERROR " + Application.LanguageMessages.GetString("AlarmNoModulation_Run_Error"));
                AddMessage("ERROR Command: " + Application.Values.UserSettingsVars.RunProgramByModulation);
                AddMessage("ERROR " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the configured HTTP requests for the alarm (silence true) or for the return of
        /// sound (false). Each case is gated by its own setting.
        /// </summary>
        private void ApiCalls(bool silence)
        {
            if (silence && !Application.Values.UserSettingsVars.ApiCallBySilence)
            {
                return;
            }

            if (!silence && !Application.Values.UserSettingsVars.ApiCallByModulation)
            {
                return;
            }

            List<Application.ApiCall> apiCalls = new List<Application.ApiCall>();
            // Each stored string becomes an ApiCall, whose Url, Verb, Position, ByAlarm and
            // ByModulation are used below.
            foreach (string apiCall in Application.Values.UserSettingsVars.ApiCalls)
            {
                apiCalls.Add(new Application.ApiCall(apiCall));
            }

            // With no configured calls it returns before an HttpClient is created. The filter
            // below can still leave zero calls for this event.
            if (!apiCalls.Any())
            {
                return;
            }

            // Create a new client.
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            // Only calls flagged for this event run, in ascending Position: positions 3, 1, 2 run
            // in the order 1, 2, 3.
            foreach (Application.ApiCall call in silence ? apiCalls.Where(a => a.ByAlarm).OrderBy(a => a.Position).ToList() : apiCalls.Where(a => a.ByModulation).OrderBy(a => a.Position).ToList())
            {
                AddMessage("... " + Application.LanguageMessages.GetString("ApiCall_Start")
                    + ": " + call.Url + " [" + call.Verb.ToString() + "]...");

                System.Net.Http.HttpResponseMessage result = null;
                try
                {
                    // Make the call.
                    if (call.Verb == Application.ApiCall.HttpMethod.Get)
                    {
                        // Each request blocks on .Result, so the calls run one after another. The
                        // next starts only after the previous one answers or fails.
                        result = client.GetAsync(call.Url).Result;
                    }
                    else if (call.Verb == Application.ApiCall.HttpMethod.Post)
                    {
                        // POST and PUT are sent without a body.
                        result = client.PostAsync(call.Url, null).Result;
                    }
                    else if (call.Verb == Application.ApiCall.HttpMethod.Put)
                    {
                        result = client.PutAsync(call.Url, null).Result;
                    }
                    else if (call.Verb == Application.ApiCall.HttpMethod.Delete)
                    {
                        result = client.DeleteAsync(call.Url).Result;
                    }
                    AddMessage("... " + Application.LanguageMessages.GetString("ApiCall_Result")
                    + ": " + result.StatusCode.ToString());
                }
                catch(Exception ex)
                {
                    // A failed call is logged with the full exception text, and the loop continues
                    // with the next call.
                    AddMessage("... " + "ERROR" + " API: " + ex);
                }

            }
            // One client serves the whole batch and is disposed after the loop.
            client.Dispose();
        }

        /// <summary>
        /// Builds the suffix appended to email and SMS texts: a new line (email) or a space (SMS),
        /// then "Computer: " and the configured description, with %COMPUTERNAME% replaced. With
        /// description "Studio %COMPUTERNAME%" on machine PC1 and AddCrLf false, the result is "
        /// Computer: Studio PC1".
        /// </summary>
        private string AddDescription(string Message, bool AddCrLf)
        {
            string computerDescription = GetComputerDescription();
            // No description configured means nothing is appended.
            if(computerDescription == null)
            {
                return string.Empty;
            }
            string returnValue = string.Empty;
            if (AddCrLf)
            {
                returnValue = returnValue + Environment.NewLine;
            }
            else
            {
                returnValue = returnValue + " ";
            }
            returnValue = returnValue + "Computer: " + GetComputerDescription();
            returnValue = returnValue.Replace("%COMPUTERNAME%", Environment.MachineName);
            return returnValue;
        }

        /// <summary>
        /// A missing, empty or whitespace-only ComputerDescription setting gives null.
        /// </summary>
        private string GetComputerDescription()
        {
            if (string.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["ComputerDescription"]))
            {
                return null;
            }
            return System.Configuration.ConfigurationManager.AppSettings["ComputerDescription"];
        }

        /// <summary>
        /// alarm picks between the silence and the modulation body-file keys.
        /// </summary>
        private string EmailBodyFromFile(bool alarm, DateTime whenDetected, string soundCard)
        {
            string key = "SilenceAlarm.Email.Body.File";
            if (!alarm)
                key = "Modulation.Email.Body.File";
            string filePath = System.Configuration.ConfigurationManager.AppSettings[key];
            // null tells the caller to build the localized body itself.
            if (string.IsNullOrWhiteSpace(filePath) || !System.IO.File.Exists(filePath))
                return null;
            // The whole file is read and its placeholders are replaced. The result is the full
            // body, and callers add no computer description suffix to it.
            return FormatMessage(System.IO.File.ReadAllText(filePath), whenDetected, soundCard);
        }

        /// <summary>
        /// A configured subject overrides the localized one. pByPlanning matters only for the
        /// return subject, and a null value counts as false.
        /// </summary>
        private string EmailSubject(bool alarm, DateTime whenDetected, string soundCard, bool? pByPlanning = null)
        {
            string key = "SilenceAlarm.Email.Subject";
            if (!alarm)
                key = "Modulation.Email.Subject";
            string subject = System.Configuration.ConfigurationManager.AppSettings[key];
            if(string.IsNullOrWhiteSpace(subject))
            {
                if (alarm)
                    subject = Application.LanguageMessages.GetString("AlarmNoModulation_Email_SilenceSubject");
                else if (pByPlanning.HasValue && pByPlanning.Value)
                    subject = Application.LanguageMessages.GetString("AlarmNoModulation_Email_PlanningSubject");
                else
                    subject = Application.LanguageMessages.GetString("AlarmNoModulation_Email_ModBackSubject");
            }
            return FormatMessage(subject, whenDetected, soundCard);
        }

        private string FormatMessage(string value, DateTime whenDetected, string soundCard)
        {
            // Replaces %COMPUTERDESCRIPTION%, %HOSTNAME%, %WHEN% and %SOUNDDEVICE%. Without a
            // configured description, null is passed and String.Replace removes that placeholder.
            // The description is inserted first, so a %HOSTNAME% inside it is replaced by the next
            // call. %COMPUTERNAME% is not replaced here.
            return value.Replace("%COMPUTERDESCRIPTION%", GetComputerDescription()).Replace("%HOSTNAME%", Environment.MachineName).Replace("%WHEN%", whenDetected.ToString("dddd d MMM yyyy, HH:mm:ss")).Replace("%SOUNDDEVICE%", soundCard);
        }
    }
}
