/*
 * Shows a dialog where the user picks a moving-average type, a display kind, a point count and an
 * envelope percentage, prefilled from the stored extended settings. The constructor runs the
 * designer setup and then InitializeControls, which binds both combo boxes and copies the saved
 * values into the controls. The SerializableMovingAverage property reads the controls back into a
 * new properties object. When the form closes, that object is stored in ExtendedSettings and both
 * settings stores are saved. Exceptions during construction, load and close are caught and shown
 * in a message box.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using OMClient.Properties;
using OMClient.SerializableForm;
using ZallaLin.Forms;

namespace OMClient
{
    public partial class MovingAverageConfiguration : RestorableForm
    {
        public MovingAverageConfiguration()
        {
            try
			{
				InitializeComponent();
                // Must come after InitializeComponent, because it uses the controls created there.
                InitializeControls();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        private void InitializeControls()
        {
            // A BindingSource over a dictionary lists KeyValuePair items, so DisplayMember "Value"
            // shows the localized text and ValueMember "Key" makes SelectedValue the chart type
            // itself.
            Dictionary<Type, string> movingAverageTypes = new Dictionary<Type, string>();
            movingAverageTypes.Add(typeof(SimpleMovingAverage), Resources.SimpleMovingAverage);
            movingAverageTypes.Add(typeof(ExponentialMovingAverage), Resources.ExponentialMovingAverage);
            movingAverageTypes.Add(typeof(WeightedMovingAverage), Resources.WeightedMovingAverage);
            movingAverageTypes.Add(typeof(TriangularMovingAverage), Resources.TriangularMovingAverage);
            cbMovingAverageType.DataSource = new BindingSource(movingAverageTypes, null);
            cbMovingAverageType.DisplayMember = "Value";
            cbMovingAverageType.ValueMember = "Key";

            Dictionary<MovingAverageKind, string> movingAverageKinds = new Dictionary<MovingAverageKind, string>();
            movingAverageKinds.Add(MovingAverageKind.Envelope, Resources.EnvelopeOnly);
            movingAverageKinds.Add(MovingAverageKind.Regular, Resources.MovingAverageOnly);
            movingAverageKinds.Add(MovingAverageKind.Both, Resources.MovingAverageAndEnvelope);
            cbMovingAverageKind.DataSource = new BindingSource(movingAverageKinds, null);
            cbMovingAverageKind.DisplayMember = "Value";
            cbMovingAverageKind.ValueMember = "Key";

            SerializableMovingAverageProperties serializableMovingAverage = ExtendedSettings.Settings.SerializableMovingAverage;
            // No stored setting yet, so the defaults of a fresh properties object fill the
            // controls.
            if(serializableMovingAverage == null)
            {
                serializableMovingAverage = new SerializableMovingAverageProperties();
            }
            cbMovingAverageType.SelectedValue = serializableMovingAverage.MovingAverageType;
            cbMovingAverageKind.SelectedValue = serializableMovingAverage.MovingAverageKind;
            // The NumericUpDown Value setter throws if the number is outside its Minimum or
            // Maximum (the designer sets the minimums to 2 and 1). The constructor's catch reports
            // that.
            numericUpDownPointsCount.Value = serializableMovingAverage.PointsCount;
            numericUpDownEnvelope.Value = serializableMovingAverage.EnvelopePercent;
        }

        public SerializableMovingAverageProperties SerializableMovingAverage {
            get {
                // Each read builds a new object from the current control state. The decimal values
                // are cast to int.
                return new SerializableMovingAverageProperties(
                    (Type)cbMovingAverageType.SelectedValue,
                    (MovingAverageKind)cbMovingAverageKind.SelectedValue,
                    (int)numericUpDownPointsCount.Value,
                    (int)numericUpDownEnvelope.Value
                );
            }
        }

        private void MovingAverageConfiguration_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                // Settings.Default is saved as well, because the designer binds the window restore
                // state to it.
                ExtendedSettings.Settings.SerializableMovingAverage = SerializableMovingAverage;
                ExtendedSettings.Settings.Save();
                Settings.Default.Save();
            }
            catch (Exception exc) {
                MessageBox.Show(exc.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MovingAverageConfiguration_Load(object sender, EventArgs e) {
            try {
                // The first access to NAMING runs its static initializers, which read the XML
                // settings and load the logo file. Any failure surfaces here.
                this.Icon = OMClient.XML.NAMING.ICON;
            }
            catch (Exception exc) {
                MessageBox.Show(exc.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
