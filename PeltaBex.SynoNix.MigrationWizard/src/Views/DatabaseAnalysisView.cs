/*
 * Shows a borderless marquee form while a background worker decides whether the database holds
 * clean data, then closes itself so the caller can read IsDataClean or Error. The worker first
 * checks and starts the service through the service controller. It then checks for databases,
 * validates connections and asks the express util whether the data is clean. A missing service or
 * missing databases count as clean. Any exception thrown during the check is stored in Error
 * instead of reaching the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeltaBex.SynoNix.MigrationWizard.Properties;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using NeatWorksDatabaseController;

namespace PeltaBex.SynoNix.MigrationWizard.Views
{
    public class DatabaseAnalysisView : Form
    {
        private readonly IExpressUtil _expressUtil;
        private readonly IServiceController _serviceController;

        /// <summary>
        /// Started from the Load handler; its completion event hands the outcome back to this form.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker();
        private IContainer components;
        private Label label1;
        private ProgressBar progressBar1;

        /// <summary>
        /// Supplies the SQL Express and command-line service implementations for normal use.
        /// </summary>
        public DatabaseAnalysisView()
            : this(new SqlExpressUtil(), new CommandLineSQLServiceController())
        {
        }

        public DatabaseAnalysisView(IExpressUtil expressUtil, IServiceController serviceController)
        {
            if (expressUtil == null)
            {
                throw new ArgumentNullException("expressUtil");
            }

            if (serviceController == null)
            {
                throw new ArgumentNullException("serviceController");
            }

            _expressUtil = expressUtil;
            _serviceController = serviceController;
            InitializeComponent();
            // Stays false if the form closes before a result arrives or the check fails.
            IsDataClean = false;

            Icon = Resources.NeatAppIcon_wShadow;
        }

        public bool IsDataClean { get; private set; }

        public Exception Error { get; private set; }

        private void DatabaseAnalysisView_Load(object sender, EventArgs e)
        {
            _worker.DoWork += WorkerDoWork;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// On failure IsDataClean keeps false and Error holds the exception; on either path the
        /// form closes.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Error = e.Error;
                Close();
                return;
            }

            // Every path through WorkerDoWork that does not throw sets a bool result.
            IsDataClean = (bool) e.Result;
            Close();
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // With no service installed, the data counts as clean without any connection attempt.
            if (!_serviceController.ServiceExists())
            {
                e.Result = true;
                return;
            }

            if (!_serviceController.Start())
            {
                throw new Exception("Could not start the database.");
            }

            if (!_expressUtil.DatabasesExist())
            {
                e.Result = true;
                return;
            }

            // An exception thrown here or above arrives in WorkerRunWorkerCompleted as e.Error.
            if (!_expressUtil.ValidateDatabaseConnections(30))
            {
                throw new Exception("Could not connect to the database to validate if it's clean or not.");
            }

            e.Result = _expressUtil.IsDatabaseClean();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            label1 = new Label();
            progressBar1 = new ProgressBar();
            SuspendLayout();
            // label1
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(277, 46);
            label1.TabIndex = 0;
            label1.Text = "Please wait while the state of your database is analyzed.  This process could take approximately 15-30 seconds.";
            // progressBar1
            progressBar1.Location = new System.Drawing.Point(12, 58);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(277, 11);
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.TabIndex = 1;
            // DatabaseAnalysisView
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(301, 82);
            Controls.Add(progressBar1);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DatabaseAnalysisView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Database Analysis";
            Load += DatabaseAnalysisView_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
