// Stand-in for the ExcelDataReader.DataSet package, which no package registry here serves.
// Only what StokPDF calls: reader.AsDataSet(new ExcelDataSetConfiguration { ConfigureDataTable = _ => new ExcelDataTableConfiguration { UseHeaderRow } }).
// Each sheet of the served ExcelDataReader's IExcelDataReader becomes one DataTable of its rows.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration = null)
        {
            var ds = new DataSet();
            do
            {
                bool baslik = configuration?.ConfigureDataTable?.Invoke(reader)?.UseHeaderRow == true;
                var table = new DataTable(reader.Name);
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add("Column" + i, typeof(object));
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader.GetValue(i);
                    if (baslik)
                    {
                        for (int i = 0; i < values.Length; i++)
                            if (values[i] != null) table.Columns[i].ColumnName = values[i].ToString();
                        baslik = false;
                        continue;
                    }
                    table.Rows.Add(values);
                }
                ds.Tables.Add(table);
            } while (reader.NextResult());
            return ds;
        }
    }
}
