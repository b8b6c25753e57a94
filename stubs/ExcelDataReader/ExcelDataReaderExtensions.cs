// Stand-in for ExcelDataReader.DataSet (not served): AsDataSet over the served ExcelDataReader,
// one table per sheet, one column per cell, no header row.
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader)
        {
            DataSet dataSet = new DataSet();
            do
            {
                DataTable table = dataSet.Tables.Add(reader.Name);
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                        table.Columns.Add("Column" + table.Columns.Count, typeof(object));
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader.GetValue(i);
                    table.Rows.Add(values);
                }
            }
            while (reader.NextResult());
            return dataSet;
        }
    }
}
