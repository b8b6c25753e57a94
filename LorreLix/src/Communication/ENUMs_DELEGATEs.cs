/*
 * Declares the logging callback signature and the sensor family codes, which are numbered
 * explicitly from 0 to 4.
 */
using GARRALIA.SharedClasses.Enums;

namespace LorreLix.Communication
{
    public delegate void DelegateDisplayLog(string text, LogLevel logLevel, bool bold = false, bool displayTime = true);

    public enum sensorFamilyEnum
    {
        RSC00xSensor = 0,
        RSC10xSensor = 1,
        RSVSensor = 2,
        RSIESensor = 3,
        /// <summary>
        /// unknown
        /// </summary>
        Unknown = 4
    }
}
