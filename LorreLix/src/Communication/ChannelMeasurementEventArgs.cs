/*
 * Carries one RMS byte read from the sensor to the form's chart handler.
 */
namespace LorreLix.Communication
{
	using System;
	public class ChannelMeasurementEventArgs : EventArgs
	{
		public ChannelMeasurementEventArgs(byte value)
		{
			Measure = value;
		}
		public byte Measure { get; set; }
	}
}
