using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MiraTro.Components.Forms;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using com.elmeren.utilities;

using ThreadState = System.Threading.ThreadState;
using Timer = System.Windows.Forms.Timer;

namespace com.elmeren.gui.popupmessages
{
    /// <summary>
    /// Summary description for ccInProgressDialog.
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccInProgressDialog : BaseNeatForm, inThreadedObject
    {
        #region Fields

        private const string
            sCLASSNAME = "ccInProgressDialog";

        /// <summary>
        /// Serves both as the timer period in milliseconds and as the top progress value.
        /// StepToProgressValue clamps to it, and the tick wraps the bar at 100 - 100 / 20 = 95.
        /// </summary>
        private const int
            TIMER_INTERVAL = 100;

        private readonly IContainer components;
        private Label lblMessage;
        private Label lblMessage2;
        private Label lblProgress;

        private static bool
            bRequiresInitialization = false;

        /// <summary>
        /// Under Mono one X display serves every thread's message loop, and a second loop takes
        /// the X events the UI thread's scrolling waits for, which then hangs. There the window
        /// lives on the UI thread that asks for it and runs no message loop of its own; on .NET
        /// it runs on the dialog's own thread.
        /// </summary>
        private static readonly bool
            bOnCallersThread = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// iInstantiationCounter counts RunInProgressDialog calls not yet matched by
        /// StopInProgressDialog, and the dialog is hidden only when it falls back to 0. For
        /// example, two runs and one stop leave it at 1 with the dialog still up.
        /// </summary>
        private static int
            iInitialXOffset         = 0,
            iInitialYOffset         = 0,
            iInstantiationCounter   = 0;

        private int
            iCount = 0,
            iProgressValue = 0;

        /// <summary>
        /// A single shared dialog, null until the first RunInProgressDialog creates it and reused
        /// after that.
        /// </summary>
        private static ccInProgressDialog
            oInProgress = null;

        private PictureBox picFolderOpening;
        private MiraTro.Components.Controls.GlassyProgressBar progressBar1;
        private TableLayoutPanel tableLayoutPanel1;

        private static Timer
            oTimer1 = null;

        /// <summary>
        /// Captured by RunInProgressDialog on the caller's thread and applied by
        /// InitializeInProgressDialog on the thread that holds the window.
        /// </summary>
        private static string
            sInitialMessageText  = "",
            sInitialMessageText2 = "",
            sInitialProgressText = "";

        private string
            sProgressDots = "",
            sProgressText = "";

        private int
            xLocation = 0,
            yLocation = 0;

        #endregion

        #region Ctor

        /// <summary>
        /// CTOR
        /// </summary>
        public ccInProgressDialog()
        {
            InitializeComponent();
            Text = Application.ProductName + " Is Processing...";
            // This is a static setting, so it turns off the cross-thread check for every control
            // in the process. That lets callers on other threads set this dialog's labels and bar
            // directly, although its window runs on the dialog thread's message loop (under Mono,
            // on the UI thread's).
            CheckForIllegalCrossThreadCalls = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This function sets the message that appears above the progressbar.
        /// </summary>
        public string Message1
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public string Message2
        {
            set { lblMessage2.Text = value; }
        }

        /// <summary>
        /// This function determines the screen X location that the window will center on.
        /// </summary>
        public int OffsetX
        {
            set { xLocation = value; }
        }

        /// <summary>
        /// This function determines the screen Y location that the window will center on.
        /// </summary>
        public int OffsetY
        {
            set { yLocation = value; }
        }

        /// <summary>
        /// This function sets the progress that the progressbar has to display.
        /// </summary>
        public int ProgressValue
        {
            get { return iProgressValue; }
            // The field is set before the bar, so it keeps the value even when the bar assignment
            // throws. That exception is swallowed.
            set
            {
                try
                {
                    iProgressValue = value;
                    progressBar1.Value = value;
                    Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        public string ProgressText
        {
            set
            {
                sProgressText = value;
                // The text is stored without dots and the dots are added on display, so the timer
                // can redraw the same text with a new dot count.
                lblProgress.Text = sProgressText + sProgressDots;
            }
        }

        /// <summary>
        /// This function gets the static object reference to the progress dialogue.
        /// </summary>
        public static ccInProgressDialog ProgressDialog
        {
            get { return oInProgress; }
        }

        #endregion

        #region Thread-Related Methods

        /// <summary>
        /// This function starts the thread (under Mono, shows the window on the caller's thread).
        /// </summary>
        public void ThreadStart()
        {
            try
            {
                if (!bOnCallersThread)
                    ccThreadManager.NameMyThread("ProgressDialog");
                InitializeInProgressDialog();
                // Cleared here so that a following ThreadResume does not initialize the window a
                // second time.
                bRequiresInitialization = false;
                GenerateTimer();
                if (bOnCallersThread)
                {
                    // The caller's own message loop runs the window and the timer.
                    Show();
                    return;
                }
                // Blocks this thread in the dialog's message loop until that loop is exited. The
                // timer created just before ticks on this loop.
                Application.Run(this);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function stops the thread.
        /// </summary>
        public void ThreadSuspend()
        {
            try
            {
                // The window belongs to the thread that created it, which must hide it (Mono
                // waits forever on a hide made from another thread).
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(ThreadSuspend));
                    return;
                }
                // Removing the handler freezes the dots and the bar while the window is hidden,
                // but the timer keeps running. ThreadResume adds one handler back, so the two
                // calls must alternate to keep a single subscription.
                oTimer1.Tick -= new EventHandler(oTimer1_Tick);
                Hide();
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function resumes the thread.
        /// </summary>
        public void ThreadResume()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(ThreadResume));
                    return;
                }
                Application.DoEvents();
                BringToFront();
                if (bRequiresInitialization)
                {
                    InitializeInProgressDialog();
                    bRequiresInitialization = false;
                }
                Application.DoEvents();
                oTimer1.Tick += new EventHandler(oTimer1_Tick);
                // Setting TopMost and clearing it again after Show raises the window above others
                // once without keeping it on top.
                TopMost = true;
                Show();
                Focus();
                TopMost = false;
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Terminates the window
        /// </summary>
        public void ThreadAbort()
        {
            try
            {
                // Application.ExitThread is run on the dialog thread, so only the message loop
                // started in ThreadStart ends.
                BeginInvoke(new MethodInvoker(Application.ExitThread));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This function terminates the automatic incrementation of the progress bar.
        /// </summary>
        public static void DisableAutomaticIncrement()
        {
            // There is no null check here. The timer exists only after ThreadStart has run, so
            // calling this earlier throws.
            oTimer1.Enabled = false;
        }

        /// <summary>
        /// This function resumes the automatic incrementation of the progress bar.
        /// </summary>
        public static void EnableAutomaticIncrement()
        {
            oTimer1.Enabled = true;
        }

        /// <summary>
        /// This function displays the progress dialogue with default offsets.
        /// </summary>
        /// <param name="sResetText">The progress text to display.</param>
        public static void RunInProgressDialog(string sResetText)
        {
            // Call the RunInProgressDialog() method with the default parameters
            RunInProgressDialog(sResetText, 0, 0);
        }

        /// <summary>
        /// This function displays the progress dialogue with the specified values.
        /// </summary>
        /// <param name="sResetText">The progress text to display.</param>
        ///
        /// <param name="xRelativeToCenter">The horizontal offset of the window.</param>
        ///
        /// <param name="yRelativeToCenter">The vertical offset of the window.</param>
        public static void RunInProgressDialog(string sResetText, int xRelativeToCenter, int yRelativeToCenter)
        {
            try
            {
                string
                    s = "RunInProgressDialog(string, gifModes, int, int)";

                // Increment the instantiation counter
                iInstantiationCounter++;

                // If this is the first instantiation
                if (iInstantiationCounter == 1)
                {
                    // Only the first outer call sets the offsets and clears both message lines.
                    // Nested calls keep what the outer call set.
                    try
                    {
                        // save the constructor values
                        iInitialXOffset = xRelativeToCenter;
                        iInitialYOffset = yRelativeToCenter;
                        sInitialMessageText = "";
                        sInitialMessageText2 = "";
                        sInitialProgressText = sResetText;
                        bRequiresInitialization = true;

                        // If the InProgressDialog thread has not yet started
                        if (bOnCallersThread ? oInProgress == null || oInProgress.IsDisposed : !ccThreadManager.DoesThreadExist(enumThreads.InProgress))
                        {
                            // Create it and launch it
                            oInProgress = new ccInProgressDialog();
                            // The thread and dialog are created once and reused by every later
                            // call, because creation is skipped while the thread exists (under
                            // Mono, while the dialog exists).
                            if (!bOnCallersThread)
                                ccThreadManager.CreateThread(enumThreads.InProgress, oInProgress, true);
                        }

                        // Show the progress dialog
                        ShowInProgressDialog();

                        // Process messages
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        ccErrorLogger.logError(sCLASSNAME, s, ex, ex.Message, false, true);
                    }
                }
                // If not the first instantiation
                else
                {
                    // If the inprogress dialog is not running
                    if (IsInProgressDialogRunning() == false)
                    {
                        // save the constructor values
                        sInitialProgressText = sResetText;
                        // A nested call replaces the progress text only while the dialog is not
                        // showing. A visible dialog keeps its current text.
                        bRequiresInitialization = true;
                    }

                    // Show the progress dialog
                    ShowInProgressDialog();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function hides the progress dialog to allow the user to access the desktop.
        /// </summary>
        public static void HideInProgressDialog()
        {
            // If the inprogress dialog is already running
            if ( IsInProgressDialogRunning() )
            { 
                // Hide it
                oInProgress.ThreadSuspend();
                ApplicationProcessWindowUtility.BringApplicationToFront(Process.GetCurrentProcess());
            }
        }

        public static void UnHideInProgressDialog()
        {
            // Equals compares the whole flags value, so this matches only a state of exactly
            // Background and not Background combined with another flag. Under Mono the dialog
            // counts as started once its window was shown.
            if (bOnCallersThread ? oInProgress != null && oTimer1 != null : ThreadState.Background.Equals(ccThreadManager.GetStateOfThread(enumThreads.InProgress)))
            {
                if (!oInProgress.Visible)
                {
                    oInProgress.ThreadResume();
                    oInProgress.BringToFront();
                }
            }

        }

        /// <summary>
        /// Hides the window from the caller's thread without touching the counter, the timer or the
        /// thread.
        /// </summary>
        public static void ForceHide()
        {
            if (oInProgress != null)
            {
                oInProgress.Hide();
            }
        }

        /// <summary>
        /// This function shows the previously-hidden progress dialog.
        /// </summary>
        public static void ShowInProgressDialog()
        {
            // If the inprogress dialog is not already running
            if ( IsInProgressDialogRunning() == false )
            { 
                // Set it to run
                if (!bOnCallersThread)
                    ccThreadManager.RunThread(enumThreads.InProgress);
                else if (oTimer1 == null)
                    oInProgress.ThreadStart();
                else
                    oInProgress.ThreadResume();
            }
        }

        /// <summary>
        /// This function forces the InProgressDialog to close
        /// </summary>
        public static void ForceStopInProgressDialog()
        {
            // Call the forcing overload with the default parameter to stop the thread
            ForceStopInProgressDialog(false);
        }

        /// <summary>
        /// This function forces the InProgressDialog to close
        /// <param name="bForceStopThread">Force to close, defualt "False"</param>
        /// </summary>
        public static void ForceStopInProgressDialog(bool bForceStopThread)
        {
            // Call for force close
            if(iInstantiationCounter > 1 )
            { 
                // Call the normal StopInProgressDialog until its closed
                iInstantiationCounter = 1;
            }

            // Set it to close
            StopInProgressDialog(bForceStopThread);
        }

        /// <summary>
        /// This function stops the progress dialog
        /// </summary>
        public static void StopInProgressDialog()
        {
            StopInProgressDialog(false);
        }

        /// <summary>
        /// This function stops the progress dialog
        /// <param name="bForceStopThread">Force close, defualt = "False"</param>
        /// </summary>
        public static void StopInProgressDialog(bool bForceStopThread)
        {
            // The counter never goes below 0. It is decremented even when the dialog is not
            // running, but the thread is stopped only when the counter reaches 0 and the dialog is
            // visible or bForceStopThread is set.
            try
            {
                // Verify that there are open threads
                if (iInstantiationCounter > 0)
                {
                    // Decrement the instantiation counter
                    iInstantiationCounter--;

                    // If the inprogress dialog is running
                    if ( IsInProgressDialogRunning() == true || bForceStopThread )
                    { 
                        // If this is the last de-instantiation
                        if (iInstantiationCounter == 0)
                        {
                            ApplicationProcessWindowUtility.BringApplicationToFront(Process.GetCurrentProcess());
                            // Stop the thread
                            if (bOnCallersThread)
                                oInProgress.ThreadSuspend();
                            else
                                ccThreadManager.StopThread(enumThreads.InProgress);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function steps the progress bar to the supplied value
        /// </summary>
        /// 
        /// <param name="val">The value upon which to step.</param>
        public static void StepToProgressValue(int val)
        {
            // Trap errors
            try
            {
                // If the progress dialog object exists
                if (oInProgress != null)
                {
                    // If the value is greater than the timer interval
                    if (val > TIMER_INTERVAL)

                        // Coerce val
                        val = TIMER_INTERVAL;

                    // If the value does not equal this value
                    if (val != oInProgress.ProgressValue)

                        // Set this value
                        oInProgress.ProgressValue = val;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function changes the main message line to the desired text.
        /// </summary>
        /// 
        /// <param name="val">The message to be written on the first message line.</param>
        public static void SetMessageLine1Text(string val)
        {
            // Trap errors
            try
            {
                // If the progress dialog object exists
                if (oInProgress != null)
                    // Set the text of the message
                    oInProgress.Message1 = val;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function changes the secondary message line to the desired text.
        /// </summary>
        /// 
        /// <param name="val">The message to be written on the second message line.</param>
        public static void SetMessageLine2Text(string val)
        {
            // Trap errors
            try
            {
                // If the progress dialog object exists
                if (oInProgress != null)
                    // Set the text of the message
                    oInProgress.Message2 = val;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function changes the progress bar text to the desired supplied value.
        /// </summary>
        /// 
        /// <param name="val">The text for the progress bar label to show.</param>
        public static void SetProgressText(string val)
        {
            // Trap errors
            try
            {
                // If the progress dialog object exists
                if (oInProgress != null)
                    // Set the text of the progress
                    oInProgress.ProgressText = val;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function returns true if the inProgress dialogue is already running, false if it
        /// is not.
        /// </summary>
        public static bool IsInProgressDialogRunning()
        {
            try
            {
                ThreadState oThreadState = ccThreadManager.GetStateOfThread(enumThreads.InProgress);
                // ThreadState is a flags value, so its text can read like "Background, Stopped",
                // and matching on the name catches such combinations. A dialog that exists but is
                // hidden also counts as not running, and any exception reads as not running. Under
                // Mono only the window answers.
                if (!bOnCallersThread && (oThreadState.ToString().Contains(ThreadState.Stopped.ToString()) ||
                    oThreadState.ToString().Contains(ThreadState.Suspended.ToString()) ||
                    oThreadState.ToString().Contains(ThreadState.Unstarted.ToString())) ||
                    ProgressDialog == null)
                {
                    return false;
                }
                return ProgressDialog.Visible;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This function initializes the InProgressDialog window.
        /// </summary>
        private void InitializeInProgressDialog()
        {
            // Trap errors
            try
            {
                // If this is the first instantiation
                if (iInstantiationCounter == 1)
                {
                    // Set properties equal to the supplied initial values
                    OffsetX = iInitialXOffset;
                    OffsetY = iInitialYOffset;
                    Message1 = sInitialMessageText;
                    Message2 = sInitialMessageText2;
                    // Starting at 1 restarts the bar for a new outer run. The progress text below
                    // is applied on every initialization.
                    ProgressValue = 1;
                    // Update the progress bar
                    progressBar1.Update();
                }

                // Set the progress text
                ProgressText = sInitialProgressText;

                // Process messages
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function initializes the animation timer.
        /// </summary>
        private void GenerateTimer()
        {
            // Trap errors
            try
            {
                // Create the timer
                oTimer1 = new Timer();
                // A Windows Forms timer raises Tick on the thread that created it, so ticks run on
                // the dialog's message loop (under Mono, when the UI thread pumps messages).
                oTimer1.Interval = TIMER_INTERVAL;
                oTimer1.Tick += new EventHandler(oTimer1_Tick);
                oTimer1.Start();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This function is called when the form loads.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // Trap errors
            try
            {
                // Process messages
                Application.DoEvents();

                // Position the form on the screen
                if( yLocation == 0 )
                {
                    // Without a y offset the top edge goes to a fifth of the primary screen
                    // height, for example 1080 / 5 = 216. Otherwise the offset is subtracted from
                    // the centred position, so a positive value moves the window up.
                    Top = Screen.PrimaryScreen.Bounds.Height / 5; // centerscreen is 2.  allow window to shift down & center instead a little
                }
                else
                {
                    Top -= yLocation;
                }


                if( xLocation == 0 )
                {
                    // The same rule applies to x: 1920 / 5 = 384 on a screen 1920 wide, and a
                    // positive offset moves the window left.
                    Left = Screen.PrimaryScreen.Bounds.Width / 5; // centerscreen is 2.  allow window to shift down & center instead a little
                }
                else
                {
                    Left -= xLocation;
                }

                // Process messages
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function is called when the form is activated.
        /// </summary>
        private void form_Activated(object sender, System.EventArgs e)
        {
            // Trap errors
            try
            {
                // Process messages
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function is called when the Timer Tick event fires.
        /// </summary>
        private void oTimer1_Tick(object sender, System.EventArgs e)
        {
            // Trap errors
            try
            {
                // Increment the local counter.
                iCount++;

                // Add a period if appropriate.
                if (iCount == 9)
                    sProgressDots = ".";
                else if (iCount == 18)
                    sProgressDots = "..";
                else if (iCount == 27)
                {
                    // Dots change every 9 ticks: "." at 0.9 s, ".." at 1.8 s and "..." at 2.7 s.
                    // The counter then restarts and "..." stays until the next ".", so the dots
                    // are empty only during the first cycle.
                    sProgressDots = "...";
                    iCount = 0;
                }

                // Re-set the text according to our latest dot count.
                ProgressText = sProgressText;

                // If the progressValue is not maxed out
                if (ProgressValue != TIMER_INTERVAL)
                {
                    // If the progressValue is not nearly maxed out
                    if (ProgressValue < (TIMER_INTERVAL - (TIMER_INTERVAL / 20)))
                    {
                        // increase the progressValue by 1
                        ProgressValue += 1;
                    }
                    // else, the progressValue is nearly maxed out, so set progressValue back
                    else
                    {
                        // The bar climbs by 1 per tick from 5 to 95 and then drops back to 5, so
                        // at 100 ms per tick one loop takes about 9 seconds. Each drop rotates
                        // Message1 through the three file messages, and any other text is left
                        // alone. A value of exactly 100 is never changed by the tick.
                        ProgressValue = 5;
                        // if the message is "Storing File" change it
                        if (Message1.Equals("Storing File"))
                            Message1 = "Verifying File";
                        // else if the message is "Verifying File" change it
                        else if (Message1.Equals("Verifying File"))
                            Message1 = "Saving File";
                        else if (Message1.Equals("Saving File"))
                            Message1 = "Storing File";
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region windows designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new MiraTro.Components.Controls.GlassyProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.picFolderOpening = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picFolderOpening)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Font = new System.Drawing.Font("Arial Narrow", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(3, 57);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(0, 17);
            this.lblProgress.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar1, 2);
            this.progressBar1.Location = new System.Drawing.Point(3, 82);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(302, 16);
            this.progressBar1.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(3, 5);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 16);
            this.lblMessage.TabIndex = 5;
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage2.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage2.Location = new System.Drawing.Point(3, 31);
            this.lblMessage2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(0, 16);
            this.lblMessage2.TabIndex = 6;
            // 
            // picFolderOpening
            // 
            this.picFolderOpening.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picFolderOpening.BackColor = System.Drawing.Color.Transparent;
            this.picFolderOpening.Image = global::Properties.Resources.LoadingAnimation;
            this.picFolderOpening.Location = new System.Drawing.Point(233, 10);
            this.picFolderOpening.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.picFolderOpening.Name = "picFolderOpening";
            this.tableLayoutPanel1.SetRowSpan(this.picFolderOpening, 3);
            this.picFolderOpening.Size = new System.Drawing.Size(72, 49);
            this.picFolderOpening.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFolderOpening.TabIndex = 5;
            this.picFolderOpening.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.picFolderOpening, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblProgress, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(308, 101);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // ccInProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(312, 106);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccInProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.form_Load);
            this.Activated += new System.EventHandler(this.form_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.picFolderOpening)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
