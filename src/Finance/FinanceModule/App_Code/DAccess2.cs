using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Web;
using FarPoint.Web.Spread;

// The product's data-access class: only what the Daily Payment Report page calls.
public class DAccess2
{
    string connectionstring = ConfigurationManager.ConnectionStrings["FinanceConnection"].ConnectionString;

    public DataSet select_method_wo_parameter(string query, string type)
    {
        return select_method(query, new Hashtable(), type);
    }

    // type "sp" runs a stored procedure, any other a query; the hashtable's entries are its parameters.
    public DataSet select_method(string query, Hashtable parameters, string type)
    {
        DataSet ds = new DataSet();
        using (SqlConnection con = new SqlConnection(connectionstring))
        {
            SqlCommand cmd = new SqlCommand(query, con);
            // The match is case-sensitive, so "SP" runs as text.
            cmd.CommandType = type == "sp" ? CommandType.StoredProcedure : CommandType.Text;
            foreach (DictionaryEntry parameter in parameters)
                cmd.Parameters.AddWithValue(Convert.ToString(parameter.Key), parameter.Value);
            new SqlDataAdapter(cmd).Fill(ds);
        }
        return ds;
    }

    // The first value of the query's result, "" when there is none.
    public string GetFunction(string query)
    {
        DataSet ds = select_method_wo_parameter(query, "Text");
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            return Convert.ToString(ds.Tables[0].Rows[0][0]);
        // A null first value also comes back as "".
        return "";
    }

    // Sends the grid (header row and rows) to the browser as an Excel file (SpreadsheetML 2003) named after the report.
    public void printexcelreport(FpSpread spread, string reportname)
    {
        SheetView sheet = spread.Sheets[0];
        StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?>");
        xml.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
        xml.Append("<Worksheet ss:Name=\"Sheet1\"><Table>");
        // Row -1 stands for the column header, so the first row written holds the first header
        // row's captions and the data rows follow.
        for (int row = -1; row < sheet.RowCount; row++)
        {
            xml.Append("<Row>");
            for (int col = 0; col < sheet.ColumnCount; col++)
            {
                string text = row < 0 ? sheet.ColumnHeader.Cells[0, col].Text : sheet.Cells[row, col].Text;
                double number;
                // With the invariant culture and Float style, "1200.5" is written as a Number,
                // while "1,200.5", "1,5" and an empty cell are written as String.
                string type = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? "Number" : "String";
                // Encoding keeps any &, < or > in the cell text from breaking the XML.
                xml.Append("<Cell><Data ss:Type=\"" + type + "\">" + HttpUtility.HtmlEncode(text) + "</Data></Cell>");
            }
            xml.Append("</Row>");
        }
        xml.Append("</Table></Worksheet></Workbook>");
        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.ContentType = "application/vnd.ms-excel";
        response.AddHeader("Content-Disposition", "attachment; filename=\"" + reportname + ".xls\"");
        response.Write(xml.ToString());
        // Ending the response keeps the rest of the page from being appended to the file, and no
        // code after this call runs.
        response.End();
    }
}
