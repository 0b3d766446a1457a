<%-- Stand-in for the product's sign-in: puts the user's session values from the request into the Session
     and opens the report. --%>
<%@ Page Language="C#" %>

<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        foreach (string key in new[] { "usercode", "collegecode", "single_user", "group_code" })
            Session[key] = Request[key];
        Response.Redirect("~/FinanceMod/DailyPayment_Report.aspx");
    }
</script>
