using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Controls.Calibration
{
    /// <summary>
    /// The steps for calibrating one kind of scanner, shown in the calibration dialog.
    /// </summary>
    public abstract class CalibrationInstructions : UserControl
    {
        protected CalibrationInstructions(string instructions)
        {
            Label lblInstructions = new Label();
            lblInstructions.Dock = DockStyle.Fill;
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Text = instructions;
            Controls.Add(lblInstructions);
            Size = new Size(360, 150);
        }
    }

    /// <summary>
    /// Steps for the mobile scanners fed one sheet at a time.
    /// </summary>
    public class NeatMobileCalibrationInstructions : CalibrationInstructions
    {
        public NeatMobileCalibrationInstructions()
            : base("1. Print the calibration sheet if you do not have it.\n\n" +
                   "2. Insert the calibration sheet face down into the scanner's feed, with the arrows " +
                   "pointing into the scanner, until the scanner takes hold of it.\n\n" +
                   "3. Click Calibrate and wait until the sheet has passed through the scanner.")
        {
        }
    }

    public class M12CalibrationInstructions : CalibrationInstructions
    {
        public M12CalibrationInstructions()
            : base("1. Print the calibration sheet if you do not have it.\n\n" +
                   "2. Insert the calibration sheet face up into the scanner's feed, with the black " +
                   "bar first, until the scanner takes hold of it.\n\n" +
                   "3. Click Calibrate and wait until the sheet has passed through the scanner.")
        {
        }
    }

    /// <summary>
    /// Steps for the desktop scanners with a document feeder.
    /// </summary>
    public class ADFCalibrationInstructions : CalibrationInstructions
    {
        public ADFCalibrationInstructions()
            : base("1. Print the calibration sheet if you do not have it.\n\n" +
                   "2. Place the calibration sheet face down in the document feeder, top edge first.\n\n" +
                   "3. Click Calibrate and wait until the sheet has passed through the scanner.")
        {
        }
    }

    public class NeatADFCalibrationInstructions : CalibrationInstructions
    {
        public NeatADFCalibrationInstructions()
            : base("1. Print the calibration sheet if you do not have it.\n\n" +
                   "2. Place the calibration sheet face down in the document feeder, with the arrows " +
                   "pointing into the scanner.\n\n" +
                   "3. Click Calibrate and wait until the sheet has passed through the scanner.")
        {
        }
    }
}
