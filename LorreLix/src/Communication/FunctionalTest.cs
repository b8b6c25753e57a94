/*
 * Polls the sensor's RMS register on a background thread and hands each byte to the main form's
 * chart through Invoke, so the chart changes on the UI thread. StartMeasure makes a new thread
 * each time because a started Thread cannot be restarted, and StopMeasure aborts the latest one.
 * Each cycle takes at least 950 ms: 250 ms inside ReadData plus the 700 ms pause.
 */
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using GARRALIA.SharedClasses;

namespace LorreLix.Communication
{
	internal class FunctionalTest
	{
		private Thread GetMeasuresCheck;
		private Forms.LorreLixForm MainForm;

		public FunctionalTest(Forms.LorreLixForm mainForm)
		{
			MainForm = mainForm;
			GetMeasuresCheck = new Thread(GetMeasures);
		}

		public void StartMeasure()
		{
			GetMeasuresCheck = new Thread(GetMeasures);
			GetMeasuresCheck.Start();
		}

		public void StopMeasure()
		{
			GetMeasuresCheck.Abort();
		}

		public void GetMeasures()
		{
			while (true)
			{
				AddOneMeasure(MainForm.m_conmonSense.ReadRMS());
				Thread.Sleep(700);
			}
		}

		public void AddOneMeasure(byte measure)
		{
            if (!MainForm.IsDisposed && !MainForm.Disposing)
                MainForm?.Invoke(new MethodInvoker(() => MainForm.ChartOneMeasure(this, new ChannelMeasurementEventArgs(measure))));
        }
	}
}
