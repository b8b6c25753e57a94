/*
 * Runs CONMONSenseSensor against SimulatedSensor instances, each reached through its Port property
 * and disposed at the end of its using block, so every test talks to a fresh simulated device. The
 * first constructor argument is a type string and the optional second one a string of extra
 * switches such as --corrupted or --set. The tests cover detection, the sensor information block,
 * and write and read round trips of mode, gain, mixer and compensation. They check both what the
 * sensor object returns and the raw bytes the simulation holds, read through Register.
 */
using System;
using GARRALIA.SharedClasses.Enums;
using LorreLix.Communication;
using Xunit;

namespace Tests
{
    public class CONMONSenseSensorTests
    {
        [Fact]
        public void Detection_FindsTheBootloaderAndTellsACorruptedFirmware()
        {
            CONMONSenseSensor sensor = new CONMONSenseSensor();
            // A port name with no device behind it must give false rather than throw, so detection
            // can be tried on ports that do not exist.
            Assert.False(sensor.DetectConMonSense("/dev/ttyUSB-none"));

            using (SimulatedSensor simulated = new SimulatedSensor("RSC00x"))
            {
                Assert.True(sensor.DetectConMonSense(simulated.Port));
                // Detection stores the port it found in PortName, and that stored name is the one
                // passed back to IsFirmwarePresentInSensor.
                Assert.Equal(simulated.Port, sensor.PortName);
                Assert.True(sensor.IsFirmwarePresentInSensor(sensor.PortName));
            }
            // The same sensor object is reused, so this detection must replace the port left by
            // the block above; with --corrupted detection still succeeds but the firmware check
            // gives false.
            using (SimulatedSensor corrupted = new SimulatedSensor("RSC00x", "--corrupted"))
            {
                Assert.True(sensor.DetectConMonSense(corrupted.Port));
                Assert.False(sensor.IsFirmwarePresentInSensor(sensor.PortName));
            }
        }

        [Fact]
        public void InitSensorInfo_ReadsEveryFieldAndSkipsAnUnsetCalibrationDate()
        {
            using (SimulatedSensor simulated = new SimulatedSensor("RSC10x", "--set 0x30=8 --set 0x20=5"))
            {
                // InitSensorInfo needs only PortName to be set; no detection step runs before it.
                CONMONSenseSensor sensor = new CONMONSenseSensor { PortName = simulated.Port };
                sensor.InitSensorInfo();
                // The serial ID is expected as 32 uppercase hex digits, two per byte of a 16-byte
                // ID.
                Assert.Equal("1F3C5A770123456789ABCDEF10325476", sensor.p_SensorInfo.p_PcbSerialId);
                Assert.Equal(5, sensor.p_SensorInfo.p_PcbIssue);
                Assert.Equal(5731208, sensor.p_SensorInfo.p_EquipmentNr);
                Assert.Equal(5730044, sensor.p_SensorInfo.p_PcbNr);
                Assert.Equal(new DateTime(2024, 5, 20), sensor.p_SensorInfo.p_CalibratedOn);
                Assert.Equal(17, sensor.p_SensorInfo.p_BatchNr);
                Assert.Equal(5, sensor.p_SensorInfo.p_BatchMonth);
                Assert.Equal(24, sensor.p_SensorInfo.p_BatchYear);
                Assert.Equal(SensorType.RSC102, sensor.p_SensorInfo.p_SensorType);
                Assert.Equal(10, sensor.p_SensorInfo.p_FirmwareVersionNo);
                Assert.Equal(CONMONSenseSensor.ConmonsenseTypeEnum.RSC10x, sensor.GetCSSensorSWType());

                // Each of the two writes below puts one field out of range, a zero and then 255,
                // and InitSensorInfo must then report DateTime.MinValue rather than the earlier
                // 2024-05-20 or an exception.
                sensor.WriteCalibrationDate(24, 0, 20);
                sensor.InitSensorInfo();
                Assert.Equal(DateTime.MinValue, sensor.p_SensorInfo.p_CalibratedOn);

                sensor.WriteCalibrationDate(255, 5, 20);
                sensor.InitSensorInfo();
                Assert.Equal(DateTime.MinValue, sensor.p_SensorInfo.p_CalibratedOn);

                // An ID whose first byte has its high bit set is still read as 32 hex digits.
                sensor.WriteData(0xF0, 0xFF);
                // Only the first byte changes, from 1F to FF, so the first byte of the ID is the
                // one at address 0xF0.
                Assert.Equal("FF3C5A770123456789ABCDEF10325476", sensor.ReadSerialID());
            }
        }

        [Fact]
        public void WrittenModeAndGainAreReadBack()
        {
            using (SimulatedSensor simulated = new SimulatedSensor("RSV"))
            {
                CONMONSenseSensor sensor = new CONMONSenseSensor { PortName = simulated.Port };
                // These are the values the simulated RSV holds before any write.
                Assert.Equal(2, sensor.ReadMode());
                Assert.Equal(48, sensor.ReadGain());

                sensor.WriteMode(1);
                sensor.WriteGain(24);
                Assert.Equal(1, sensor.ReadMode());
                Assert.Equal(24, sensor.ReadGain());
                // Register reads the simulation's own memory, showing that mode lands at 0x62 and
                // gain at 0x61, each as a single byte.
                Assert.Equal(1, simulated.Register(0x62));
                Assert.Equal(24, simulated.Register(0x61));
                // An RSV sensor falls to Other in the software type enum.
                Assert.Equal(CONMONSenseSensor.ConmonsenseTypeEnum.Other, sensor.GetCSSensorSWType());
            }
            // A write that fails on every attempt (no sensor on the port) reaches the caller.
            Assert.Throws<InvalidOperationException>(() => new CONMONSenseSensor { PortName = "/dev/ttyUSB-none" }.WriteGain(24));
        }

        [Fact]
        public void MixerAndCompensationConvertBetweenHertzDecibelsAndRegisters()
        {
            using (SimulatedSensor simulated = new SimulatedSensor("RSIE"))
            {
                CONMONSenseSensor sensor = new CONMONSenseSensor { PortName = simulated.Port };
                // The values are compared as text rounded to whole numbers, so reads that are only
                // near 38500 and 6 still pass.
                Assert.Equal("38500", sensor.ReadMixer().ToString("0"));
                Assert.Equal("6", sensor.ReadSensorComp().ToString("0"));

                sensor.WriteMixer(500000);
                // The mixer value takes the three registers 0x6C to 0x6E; 500000 gives these exact
                // bytes and reads back exactly.
                Assert.Equal(new byte[] { 0x00, 0x00, 0x10 }, new[] { simulated.Register(0x6C), simulated.Register(0x6D), simulated.Register(0x6E) });
                Assert.Equal(500000, sensor.ReadMixer());
                sensor.WriteMixer(40000);
                // 40000 has to match only after both sides are rounded to whole hertz, so the
                // conversion may lose a fraction.
                Assert.Equal(40000, sensor.ReadMixer(), 0);

                sensor.WriteSensorComp(0);
                // Compensation takes the four registers 0x90 to 0x93; 0 dB reads back exactly,
                // while -12 below has to match only to three decimals.
                Assert.Equal(new byte[] { 0x00, 0x00, 0x80, 0x3F }, new[] { simulated.Register(0x90), simulated.Register(0x91), simulated.Register(0x92), simulated.Register(0x93) });
                Assert.Equal(0, sensor.ReadSensorComp());
                sensor.WriteSensorComp(-12);
                Assert.Equal(-12, sensor.ReadSensorComp(), 3);
            }
        }
    }
}
