/*
 * Static form helpers that test a window message, choose a splitter distance, and show a
 * calibration date in text boxes coloured by whether the date has passed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
  public static partial class FormsMethods
  {
    public static bool CheckDeviceEvent(System.Windows.Forms.Message m)
    {
      if ((((int)m.WParam == 0x8004) || ((int)m.WParam == 0x8000)))
      {
        // Reads the 32-bit value four bytes past the address in LParam.
        return (Marshal.ReadInt32(m.LParam + 4) == 3 || (int)m.WParam == 0x100);
      }

      return false;
    }

    public static int GetSplitterDistance(int propertieSizeLog, int splitContainerSizeHeight)
    {
      int splitterDistance = propertieSizeLog;

      if (propertieSizeLog == 0)
      {
        // Zero falls back to two thirds of the height, dividing first: 301 / 3 = 100, times 2 =
        // 200.
        splitterDistance = splitContainerSizeHeight / 3 * 2;
      }

      return splitterDistance;
    }
    
    public static bool CheckCalibrationDate(DateTime dateToCompare, params TextBox[] textBoxes)
    {
      bool dateIsValid = DateTime.Compare(dateToCompare, DateTime.Now) >= 0;

      foreach (TextBox textBox in textBoxes)
      {
        // The default DateTime value shows as question marks instead of a date.
        SafeThread.SetText(textBox, dateToCompare.ToString("yyyy-MM-dd") == "0001-01-01" ? "????-??-??" : dateToCompare.ToString("yyyy-MM-dd"));
        SafeThread.SetForeColor(textBox, dateIsValid ? System.Drawing.Color.Green : System.Drawing.Color.Red);
      }

      return dateIsValid;
    }
  }
}
