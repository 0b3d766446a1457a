using System.Text;
using System.Web;
using FarPoint.Web.Spread;

// The product's print control: only what the Daily Payment Report page calls.
public partial class Usercontrols_PrintMaster : System.Web.UI.UserControl
{
    // Fills the control with a printable copy of the grid under the title. Once the control is shown,
    // the browser's print dialog opens and prints that copy alone.
    public void loadspreaddetails(FpSpread spread, string pagename, string title)
    {
        SheetView sheet = spread.Sheets[0];
        string id = ClientID + "_print";
        StringBuilder html = new StringBuilder("<style type=\"text/css\">@media print { body * { visibility: hidden; } #" + id + ", #" + id
            + " * { visibility: visible; } #" + id + " { position: absolute; left: 0; top: 0; } }</style>");
        html.Append("<div id=\"" + id + "\"><h3>" + HttpUtility.HtmlEncode(title) + "</h3><table border=\"1\" cellspacing=\"0\" cellpadding=\"4\">");
        for (int row = -1; row < sheet.RowCount; row++)
        {
            html.Append("<tr>");
            for (int col = 0; col < sheet.ColumnCount; col++)
            {
                if (row < 0)
                    html.Append("<th>" + HttpUtility.HtmlEncode(sheet.ColumnHeader.Cells[0, col].Text) + "</th>");
                else
                    html.Append("<td>" + HttpUtility.HtmlEncode(sheet.Cells[row, col].Text) + "</td>");
            }
            html.Append("</tr>");
        }
        html.Append("</table></div><script type=\"text/javascript\">window.addEventListener('load', function () { window.print(); });</script>");
        litprint.Text = html.ToString();
    }
}
