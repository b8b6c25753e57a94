/*
 * Handles the firmware upgrade and functional test tabs of the main form. The update button checks
 * that the sensor is an RSC10x, downloads the firmware held in FirmwareMgt.SW_structs, hides the
 * progress bar and disconnects. The restore button rebuilds that firmware data from the bundled
 * resources. Switching tabs starts or stops measurements, and ChartOneMeasure plots each incoming
 * value in a rolling chart. setProgressBarValue shows or hides the download progress.
 */
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using LorreLix.Communication;
using LorreLix.Firmware;
using GARRALIAPortComDriverInstallation;
using SharedFormsClasses.Controls;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LorreLix.Forms
{
    /// <summary>
    /// Main LorreLixForm class.
    /// </summary>
    public partial class LorreLixForm : Form
    {
        #region Firmware upgrade buttons

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Buttons and cursor stay disabled for the whole download; only the failure path
            // enables them again.
            EnableButtonAndCursor(false);
            try
            {
                // Any other sensor type gets an error box and is disconnected before anything is
                // written to it.
                if (m_conmonSense.GetCSSensorSWType() != CONMONSenseSensor.ConmonsenseTypeEnum.RSC10x)
                {
                    MessageBox.Show(
                            "This operation is only valid for RSC10x sensors.",
                            "Device no more conform",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                    EnableButtonAndCursor(false);
                    DisconnectCONMONSense();
                    return;
                }
                WriteOnLog("Firmware download started.", Logger.TextBoxLogger.GetLogColor(LogLevel.Info), true);

                // Sends the firmware data currently held in FirmwareMgt.SW_structs to the sensor.
                FirmwareMgt.UpdateSensorFirmware(FirmwareMgt.SW_structs);

                setProgressBarValue(-1);

                // The sensor is disconnected after a download that returns without an exception.
                DisconnectCONMONSense();
            }
            catch (Exception ex)
            {
                // The full exception text goes to the console, while the log box shows only a
                // short critical message.
                Console.WriteLine(ex.ToString());
                WriteOnLog("Firmware download failed.", Logger.TextBoxLogger.GetLogColor(LogLevel.Critical), true);
                setProgressBarValue(-1);
                EnableButtonAndCursor(true);
            }
        }

        /// <summary>
        /// Download default FW provided by setup in RSC10x
        /// </summary>
        private void RestoreBinaryButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the hex file for m_sw_type from resources, reloads SW_structs by reference,
            // then refreshes the upgrade tab.
            FirmwareMgt.RegenerateHexFileFromResources(m_sw_type);
            FirmwareMgt.UpdateFileData(ref FirmwareMgt.SW_structs);
            UpdateUpgradeTab();
        }
        #endregion

        #region Events treatment
        private void ultraTabControlCenter_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // If either the new or the previous tab is null, measurements are neither started nor
            // stopped.
            if (e.Tab == null || e.PreviousSelectedTab == null)
                return;



            if (e.Tab.TabPage == this.ultraTabPageFunctionalTest)
            {
                measureSeries.Points.Clear();
                // Measuring starts only when the family is neither RSIE nor Unknown and the PCB
                // issue is 3 or higher.
                if ((m_SensorFamily != sensorFamilyEnum.RSIESensor) && (m_SensorFamily != sensorFamilyEnum.Unknown) && (this.m_conmonSense.p_SensorInfo.p_PcbIssue >= 3))
                {
                    DisplayGainForRSV();
                    FuncTest.StartMeasure();
                }
            }

            // Leaving the functional test tab always stops measuring, whatever the sensor.
            if (e.PreviousSelectedTab.TabPage == this.ultraTabPageFunctionalTest)
            {
                FuncTest.StopMeasure();
            }
        }
        private void DisplayGainForRSV()
        {
            if (!m_isRSx00xSensor)
            {
                // Only RSx00x sensors show a gain, taken from the text of cbGain, for example
                // "Gain : 20 dB".
                TestGainLbl.Visible = false;
            }
            else
            {
                TestGainLbl.Visible = true;
                TestGainLbl.Text = String.Format("Gain : {0} dB",SafeThread.GetText(cbGain));
            }
        }
        public void ChartOneMeasure(object sender, ChannelMeasurementEventArgs e)
        {
            // A measure equal to byte.MaxValue (255) is treated as a disconnection and is never
            // plotted.
            if (e.Measure == byte.MaxValue)
            {
                WriteOnLog("Sensor was disconnected.", Logger.TextBoxLogger.GetLogColor(LogLevel.Critical), true);
                DisconnectCONMONSense();
            }
            else
            {
                // The chart holds at most 59 points. With 59 points the oldest is removed, leaving
                // 58, and the new one brings the count back to 59.
                if (!(this.measureSeries.Points.Count < 59))
                {
                    this.measureSeries.Points.RemoveAt(0);
                }
                this.measureSeries.Points.AddY(e.Measure);
            }
        }

        /// <summary>
        /// progress bar to update or perform the firmwaredownload
        /// </summary>
        /// <param name="value"></param>
        public void setProgressBarValue(int value)
        {
            // A negative value hides the progress bar and its label; -1 is passed once a download
            // returns or fails.
            if (value < 0)
            {
                this.downloadPB.Visible = false;
                this.downloadLbl.Visible = false;
                this.Refresh();
            }
            else
            {
                // A non-negative value shows the progress bar and hides the patch notes.
                this.downloadPB.Visible = true;
                this.downloadLbl.Visible = true;
                this.PatchNotesLbl.Visible = false;
                this.PatchNotesTB.Visible = false;
                this.Refresh();
                // Values above 100 are clamped, so 130 shows as 100.
                if(value <=100)
                    this.downloadPB.Value = value;
                else
                    this.downloadPB.Value = 100;
            }
        }
        #endregion

        #region Util functions
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called with disposing set to true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
