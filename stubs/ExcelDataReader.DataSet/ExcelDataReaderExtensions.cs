// Stand-in for the ExcelDataReader.DataSet package, which no package registry here serves.
// Only what the program calls: reader.AsDataSet(new ExcelDataSetConfiguration { ConfigureDataTable =
// _ => new ExcelDataTableConfiguration { UseHeaderRow = ... } }): one DataTable per sheet, one row per sheet row.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration = null)
        {
            var ds = new DataSet();
            do
            {
                bool baslik = configuration?.ConfigureDataTable?.Invoke(reader)?.UseHeaderRow == true;
                var dt = new DataTable(reader.Name);
                bool ilk = true;
                while (reader.Read())
                {
                    if (ilk)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            dt.Columns.Add(baslik && reader.GetValue(i) != null ? reader.GetValue(i).ToString() : "Column" + i, typeof(object));
                        ilk = false;
                        if (baslik) continue;
                    }
                    var satir = dt.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        satir[i] = reader.GetValue(i);
                    dt.Rows.Add(satir);
                }
                ds.Tables.Add(dt);
            } while (reader.NextResult());
            return ds;
        }
    }
}
