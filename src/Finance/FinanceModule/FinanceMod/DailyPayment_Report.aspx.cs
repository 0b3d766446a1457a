/*
 * Builds a daily receipt and payment report for one college from a set of cascading filter lists.
 * On the first request the page reads the session's user and college, fills every filter list with
 * all items ticked, and picks a member mode (student, staff, vendor, others or all) from the
 * logged-in user. studledgerload turns the chosen mode into visible filter cells and an ordered
 * account-type dropdown, then rebinds headers and ledgers. Most bind methods share the page-level
 * DataSet ds and read ddl_collegename, so they depend on loadcollege having run, and degree and
 * semester lists depend on the ticked batches. Search turns ticked items into quoted in (...)
 * lists with getcblvalue, queries the daily transactions and writes them to an eight-column grid
 * ending in a totals row, which can then be exported or printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
public partial class DailyPayment_Report : System.Web.UI.Page
{
    /// <summary>
    /// Shared connection: setDateSession opens and closes it itself, while bindsem hands it to a
    /// SqlDataAdapter, which opens a closed connection for Fill and closes it again.
    /// </summary>
    SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["FinanceConnection"].ConnectionString);
    DAccess2 d2 = new DAccess2();
    /// <summary>
    /// Page-level DataSet reused by most bind methods and by the search; each call replaces or
    /// clears it, so its contents only hold the result of the last query that filled it.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Command field used by setDateSession; bindsem declares a local of the same name that hides
    /// it.
    /// </summary>
    SqlCommand cmd;
    Hashtable has = new Hashtable();

    string qry;

    /// <summary>
    /// College code derived from the session in Page_Load; setDateSession, setstream and the staff
    /// lookup in setusertype filter on it, while most other lists filter on ddl_collegename
    /// instead.
    /// </summary>
    string courseid = "";

    string singleuser = "";

    string group_user = "";

    string usercode = "";

    /// <summary>
    /// Session college code as given, placed unquoted inside the in (...) lists of binddept and
    /// binddesignation.
    /// </summary>
    string usercollegecode = "";

    string batch = "";

    /// <summary>
    /// Receives the report name in btnExcel_Click when a paper name was split out of the Excel name
    /// box.
    /// </summary>
    string strexcelname = "";

    Hashtable hat = new Hashtable();

    Hashtable hat1 = new Hashtable();

    /// <summary>
    /// Column count of the result grid; btnsearch_Click reads colname[col] for every col below this
    /// value, so it must not exceed the eight header names there.
    /// </summary>
    int sprdcol = 8;

    /// <summary>
    /// Runs on every request: reads the session keys (a missing usercode, single_user or group_code
    /// makes ToString throw here), derives courseid and clears the message labels. The filter lists
    /// are only filled on the first request, because each bind ticks all items and would otherwise
    /// wipe the user's choices on every postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        usercode = Session["usercode"].ToString();

        singleuser = Session["single_user"].ToString();

        group_user = Session["group_code"].ToString();

        usercollegecode = Convert.ToString(Session["collegecode"]);

        // A single user's group code serves directly as the college code; otherwise only the text
        // before the first semicolon is kept, e.g. "12;7" gives courseid "12".
        if(singleuser == "TRUE"){

            courseid = group_user;

        }

        else{

            // Each of the three splits below keeps the first semicolon-separated part; once one
            // has run the string holds no semicolon, so the later ones leave it unchanged.
            if(group_user.IndexOf(";") == 0){

                string[] group_semi = group_user.Split(new Char[] { ';' });

                group_user = group_semi[0];

            }

            if(group_user.Contains(';')){

                string[] group_semi = group_user.Split(';');

                group_user = group_semi[0];

            }

            string[] group_user2 = group_user.Split(';');

            courseid = group_user2[0];

        }

        lblvalidation1.Text = "";

        lbl_alert.Text = "";

        if(!Page.IsPostBack)
        {
            // Starts in all-members mode; btnsearch_Click treats a ticked cbAll like the student
            // filter but also keeps every non-student row.
            cbAll.Checked = true;
            // Call order matters: loadcollege must come before the binds that read
            // ddl_collegename, bindbatch before binddegree and bindsem because both read the
            // ticked batches, and setusertype last so the mode it forces overrides the default set
            // up by studledgerload.
            setDateSession();
            // Passing "LOAD" stops setstream from cascading into the batch-to-section binds, which
            // Page_Load runs itself just below.
            setstream("LOAD");
            loadcollege();
            bindbatch();
            binddegree();
            bindbranch();
            bindsem();
            bindsec();
            bindfinyear();
            studledgerload();
            binddept();
            binddesignation();
            stafftype();
            vendorcode();
            vendorname();
            vendorcontact();
          
            Load_rollnoname();
            setusertype();
            // Marks every row present in the grid as locked on first load so its cells cannot be
            // edited.
            for (int row = 0; row < FpSpread1.Sheets[0].Rows.Count; row++)
                FpSpread1.Sheets[0].Rows[row].Locked = true;
        }
    }
    /// <summary>
    /// Fills the date boxes: the from-date is the latest FRDate in FinYearMaster for courseid, the
    /// to-date is today as dd/MM/yyyy, and both boxes get a readonly attribute so the browser does
    /// not let them be typed into. Closing before opening keeps Open from throwing when the shared
    /// connection was left open.
    /// </summary>
    public void setDateSession()
    {
        con.Close();
        con.Open();
        string sql = "SELECT DISTINCT Max(FRDate) as fromdate FROM FinYearMaster where collegeCode=@collegeCode";
        cmd = new SqlCommand(sql, con);
        cmd.Parameters.AddWithValue("@collegeCode", courseid);
        SqlDataReader readFrdate = cmd.ExecuteReader();
        string strFrDate = "";
        // Max without GROUP BY returns a single row; with no financial year its value is DBNull,
        // Convert.ToString gives "", and the from box keeps its previous text.
        while (readFrdate.Read())
        {
            strFrDate = Convert.ToString(readFrdate["fromdate"]);
        }

        if (strFrDate != "")
        {
            DateTime dt = Convert.ToDateTime(strFrDate);
            // Takes the date part of the culture-formatted DateTime.ToString, splits it on '/' and
            // swaps the first two fields, so parts "a/b/c" become "b/a/c"; the result therefore
            // depends on the server culture's short date pattern.
            string[] split = dt.ToString().Split(' ');
            string[] dsplit = split[0].Split('/');
            string dtfromdate = dsplit[1] + "/" + dsplit[0] + "/" + dsplit[2];
            txt_fromdate.Text = dtfromdate;
        }
        txt_todate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        txt_fromdate.Attributes.Add("readonly", "readonly");
        txt_todate.Attributes.Add("readonly", "readonly");
        con.Close();
    }
    /// <summary>
    /// Fills the stream dropdown with the distinct non-empty Degree.type values for courseid,
    /// sorted descending, and hides the stream cells when there are none; any exception is
    /// swallowed so page loading goes on.
    /// </summary>
    protected void setstream(string load)
    {
        try
        {
            lbl_error1.Visible = false;
            // An already filled list is cleared; only an empty one gets the "--Select--"
            // placeholder, whose survival through DataBind depends on the control's
            // AppendDataBoundItems setting, and which btnsearch_Click treats as no stream filter.
            if (ddlstream.Items.Count > 0)
                ddlstream.Items.Clear();
            else
                ddlstream.Items.Add("--Select--");

            if (courseid.Trim() != "" && courseid != null)
            {
                ds.Clear();
                string strquery = "select distinct type from Degree where college_code ='" + courseid.Replace("'", "''") + "' and type is not null and type<>'' order by Type desc ";
                ds = d2.select_method_wo_parameter(strquery, "Text");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddlstream.DataSource = ds;
                    ddlstream.DataTextField = "Type";
                    ddlstream.DataValueField = "Type";
                    ddlstream.DataBind();
                    tdstr.Visible = true;
                    tdddlstr.Visible = true;
                    // Any call other than the first-load one cascades, so a later stream refresh
                    // also rebuilds batches, degrees, departments, semesters and sections.
                    if (load != "LOAD")
                    {
                        bindbatch();
                        binddegree();
                        bindbranch();
                        bindsem();
                        bindsec();
                    }
                }
                else
                {
                    tdstr.Visible = false;
                    tdddlstr.Visible = false;
                }
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Lists every college in collinfo with its code as value and selects the first; the batch,
    /// degree, department, section, finance year and header binds all read this selection.
    /// </summary>
    protected void loadcollege()
    {
        try
        {
            ddl_collegename.Items.Clear();
            ds.Clear();
            string strquery = "select collname,college_code from collinfo";
            ds = d2.select_method_wo_parameter(strquery, "Text");
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_collegename.DataSource = ds;
                ddl_collegename.DataTextField = "Collname";
                ddl_collegename.DataValueField = "college_code";
                ddl_collegename.DataBind();
                if(ddl_collegename.Items.Count>0)
                ddl_collegename.SelectedIndex = 0;
               
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Fills the student department list with departments that have registered students in the
    /// selected college, ordered by code, ticks them all and shows the count, e.g. "Department(4)";
    /// when the query returns no rows the list keeps its previous items.
    /// </summary>
    protected void bindbranch()
    {
        try
        {
            ds.Clear();
            if (ddl_collegename.Items.Count > 0)
            {
                // The join to Registration limits the list to departments with at least one
                // registered student; distinct removes the repeats this join produces.
                string query = "select distinct dt.Dept_name,dt.Dept_code from Degree d,Department dt,Registration r where r.degree_code=d.degree_code and d.Dept_Code=dt.Dept_Code and d.college_code='" + ddl_collegename.SelectedValue.Replace("'", "''") + "'  order by dt.Dept_Code asc";
                ds = d2.select_method_wo_parameter(query, "Text");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    cbl_dept.DataSource = ds;
                    cbl_dept.DataTextField = "Dept_name";
                    cbl_dept.DataValueField = "Dept_Code";
                    cbl_dept.DataBind();
                    if (cbl_dept.Items.Count > 0)
                    {
                        for (int i = 0; i < cbl_dept.Items.Count; i++)
                            cbl_dept.Items[i].Selected = true;
                        txt_dept.Text = "Department(" + cbl_dept.Items.Count + ")";
                        cb_dept.Checked = true;
                    }
                }
            }
        }
        catch
        {

        }

    }
    /// <summary>
    /// Rebuilds the semester list from the degree durations of the selected college for the ticked
    /// batches, ticks every semester, and ends by rebinding sections; any exception is swallowed
    /// and leaves the list as far as it got.
    /// </summary>
    protected void bindsem()
    {
        try
        {
            ds.Clear();
            if (ddl_collegename.Items.Count > 0)
            {
                string batchyears = "";
                // Builds one parameter per ticked batch; with items 0 and 2 ticked the clause
                // becomes in (@batchYear,@batchYear0,@batchYear2), and @batchYear holds item 2's
                // text, the last ticked batch.
                for (int i = 0; i < cbl_batch.Items.Count; i++)
                {
                    if (cbl_batch.Items[i].Selected == true)
                    {
                        batch = cbl_batch.Items[i].Text;
                        batchyears = batchyears + ",@batchYear" + i;
                    }
                }
                // Rows come ordered by ndurations descending, so only the first row, the longest
                // duration, decides the semester list below.
                string query = "select distinct ndurations,first_year_nonsemester from Degree d,course c,Registration r where r.degree_code = d.degree_code and c.Course_Id=d.Course_Id and d.college_code=@collegeCode  and batch_year in (@batchYear" + batchyears + ") order by ndurations desc";
                SqlCommand cmd = new SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@collegeCode", ddl_collegename.SelectedValue);
                // With no batch ticked, batch keeps the value it already had (empty on a fresh
                // request) and the in list holds only @batchYear.
                cmd.Parameters.AddWithValue("@batchYear", batch);
                for (int i = 0; i < cbl_batch.Items.Count; i++)
                    if (cbl_batch.Items[i].Selected == true)
                        cmd.Parameters.AddWithValue("@batchYear" + i, cbl_batch.Items[i].Text);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                string nduration = "";
                // fsem_type selects between the two list layouts below; TryParse leaves it at 0
                // for empty or non-numeric first_year_nonsemester text.
                int fsem_type = 0;
                if (dt.Rows.Count > 0)
                {
                    nduration = Convert.ToString(dt.Rows[0]["ndurations"]);
                    string first_year_nonsemester = Convert.ToString(dt.Rows[0]["first_year_nonsemester"]);
                    if (first_year_nonsemester.Trim() != "" && first_year_nonsemester != null)
                        int.TryParse(first_year_nonsemester.Trim(), out fsem_type);
                }

                // Durations are compared as exact text, so a value not listed in a branch clears
                // the list and adds nothing, leaving txt_sem and cb_sem as they were.
                if (fsem_type == 0)
                {
                    if (cbl_sem.Items.Count > 0)
                        cbl_sem.Items.Clear();
                    // Short durations get semesters 1 to 10 ascending, while a whole duration n
                    // gets 2n semesters from the highest down, e.g. "3" gives 6,5,4,3,2,1.
                    if (nduration == "1" || nduration == "0.5" || nduration == "0.33" || nduration == "0.25")
                    {
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("2", "2"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("6", "6"));
                        cbl_sem.Items.Add(new ListItem("7", "7"));
                        cbl_sem.Items.Add(new ListItem("8", "8"));
                        cbl_sem.Items.Add(new ListItem("9", "9"));
                        cbl_sem.Items.Add(new ListItem("10", "10"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                    else if (nduration == "2")
                    {

                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("2", "2"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                    else if (nduration == "3")
                    {

                        cbl_sem.Items.Add(new ListItem("6", "6"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("2", "2"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                    else if (nduration == "4")
                    {

                        cbl_sem.Items.Add(new ListItem("8", "8"));
                        cbl_sem.Items.Add(new ListItem("7", "7"));
                        cbl_sem.Items.Add(new ListItem("6", "6"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("2", "2"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                    else if (nduration == "5")
                    {
                        cbl_sem.Items.Add(new ListItem("10", "10"));
                        cbl_sem.Items.Add(new ListItem("9", "9"));
                        cbl_sem.Items.Add(new ListItem("8", "8"));
                        cbl_sem.Items.Add(new ListItem("7", "7"));
                        cbl_sem.Items.Add(new ListItem("6", "6"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("2", "2"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                }
                else
                {
                    // With a nonzero first_year_nonsemester the lists are fixed per duration
                    // instead of 1 to 2n, e.g. "1" gives 1,3,5,7,9 and "2" gives 4,3,1; some of
                    // these lists contain a "0" item, and on this path sections are rebound both
                    // here and at the end.
                    bindsec();
                    if (cbl_sem.Items.Count > 0)
                        cbl_sem.Items.Clear();
                    if (nduration == "0.5")
                    {

                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }
                    }
                    else if (nduration == "1")
                    {

                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("7", "7"));
                        cbl_sem.Items.Add(new ListItem("9", "9"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }

                    }
                    else if (nduration == "2")
                    {
                        cbl_sem.Items.Add(new ListItem("4", "4"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }

                    }
                    else if (nduration == "3")
                    {

                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("0", "0"));
                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }

                    }
                    else if (nduration == "4")
                    {

                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("0", "0"));
                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("4", "4"));

                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }

                    }
                    else if (nduration == "5")
                    {

                        cbl_sem.Items.Add(new ListItem("1", "1"));
                        cbl_sem.Items.Add(new ListItem("3", "3"));
                        cbl_sem.Items.Add(new ListItem("5", "5"));
                        cbl_sem.Items.Add(new ListItem("7", "7"));
                        cbl_sem.Items.Add(new ListItem("0", "0"));

                        if (cbl_sem.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl_sem.Items.Count; i++)
                                cbl_sem.Items[i].Selected = true;
                            txt_sem.Text = "Semester(" + cbl_sem.Items.Count + ")";
                            cb_sem.Checked = true;
                        }

                    }
                }
                // Every rebuild ends here, so semester changes also reset sections to all ticked
                // whenever the section query returns rows.
                bindsec();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Lists the distinct non-null sections other than '-1' of students in the selected college,
    /// descending, all ticked. Without any, one "None" item with an empty value is inserted and the
    /// box shows "Section(1)"; that item is not marked selected here, so getcblvalue returns "" for
    /// the list until the user ticks it.
    /// </summary>
    protected void bindsec()
    {
        try
        {
            ds.Clear();
            if (ddl_collegename.Items.Count > 0)
            {
                string query = "select distinct sections from Registration r,Degree d,Department dt where r.degree_code=d.degree_code and d.Dept_Code=dt.Dept_Code and d.college_code='" + ddl_collegename.SelectedValue.Replace("'", "''") + "' and Sections is not null and Sections<>'-1'  order by Sections desc ";
                ds = d2.select_method_wo_parameter(query, "Text");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    cbl_sect.DataSource = ds;
                    cbl_sect.DataTextField = "Sections";
                    cbl_sect.DataValueField = "Sections";
                    cbl_sect.DataBind();
                    if (cbl_sect.Items.Count > 0)
                    {
                        for (int i = 0; i < cbl_sect.Items.Count; i++)
                            cbl_sect.Items[i].Selected = true;
                        txt_sect.Text = "Section(" + cbl_sect.Items.Count + ")";
                        cb_sect.Checked = true;
                    }
                }
                else
                {
                    cbl_sect.Items.Insert(0, "None");
                    cbl_sect.Items[0].Value = "";
                    cbl_sect.DataBind();
                    txt_sect.Text = "Section(1)";
                    cb_sect.Checked = true;
                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Lists degrees with students in the selected college whose batch year is among the ticked
    /// batches, value Degree_Code, all ticked. With no batch ticked the in () clause is empty, the
    /// exception is swallowed and the previous degree items stay.
    /// </summary>
    protected void binddegree()
    {
        try
        {
            ds.Clear();
            if (ddl_collegename.Items.Count > 0)
            {
                // The text joins course_name, '-' and the department acronym, e.g. course "BSc"
                // with acronym "CS" shows as "BSc-CS".
                string query = "select distinct course_name + '-' + dt.acronym as edu_level,d.Degree_Code from Degree d,Department dt,course c,Registration r where r.degree_code=d.degree_code and d.Edu_Level=c.Edu_Level AND d.Course_Id=C.Course_Id and d.Dept_Code=dt.Dept_Code and d.collegE_code='" + ddl_collegename.SelectedValue.Replace("'", "''") + "' and r.batch_year in (" + getcblvalue(cbl_batch) + ")";
                ds = d2.select_method_wo_parameter(query, "Text");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    cbl_degree.DataSource = ds;
                    cbl_degree.DataTextField = "edu_level";
                    cbl_degree.DataValueField = "Degree_Code";
                    cbl_degree.DataBind();
                    if (cbl_degree.Items.Count > 0)
                    {
                        for (int i = 0; i < cbl_degree.Items.Count; i++)
                            cbl_degree.Items[i].Selected = true;
                        txt_degree.Text = "Degree(" + cbl_degree.Items.Count + ")";
                        cb_degree.Checked = true;
                    }
                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Lists the distinct batch years of students in the selected college, excluding '-1' and '0',
    /// in descending order, ticks them all and rebuilds semesters for them. With no batch years one
    /// "None" item with an empty value is added instead and bindsem is not called.
    /// </summary>
    protected void bindbatch()
    {
        try
        {
            ds.Clear();
            if (ddl_collegename.Items.Count > 0)
            {
                string query = "select distinct batch_year from Registration r,Degree d,Department dt where r.degree_code=d.degree_code and d.Dept_Code=dt.Dept_Code and d.college_code='" + ddl_collegename.SelectedValue.Replace("'", "''") + "' and batch_year<>'-1' and batch_year<>'0' order by batch_year desc";
                ds = d2.select_method_wo_parameter(query, "Text");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    cbl_batch.DataSource = ds;
                    cbl_batch.DataTextField = "batch_year";
                    cbl_batch.DataValueField = "batch_year";
                    cbl_batch.DataBind();
                    if (cbl_batch.Items.Count > 0)
                    {
                        for (int i = 0; i < cbl_batch.Items.Count; i++)
                            cbl_batch.Items[i].Selected = true;
                        txt_batch.Text = "Batch(" + cbl_batch.Items.Count + ")";
                        cb_batch.Checked = true;
                        bindsem();

                    }
                }
                else
                {
                    cbl_batch.Items.Insert(0, "None");
                    cbl_batch.Items[0].Value = "";
                    cbl_batch.DataBind();
                    txt_batch.Text = "Batch(1)";
                    cb_batch.Checked = true;
                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Switches the filter panel to the checked member mode: reorders the account-type dropdown,
    /// shows that mode's filter cells, hides the rest, then rebinds headers and ledgers for the
    /// resulting account type. Radios are tested in the order student, staff, vendor, others; when
    /// none is checked the last branch runs, showing the student filters and listing Scholarship
    /// before Student.
    /// </summary>
    public void studledgerload()
    {
        if (rbstud.Checked)
        {
            // All five names are removed before inserting, so repeated calls do not add
            // duplicates; inserting at 0 and 1 puts this mode's types first, e.g. Student then
            // Scholarship for student mode.
            ddlacctype.Items.Remove("Staff");
            ddlacctype.Items.Remove("Scholarship");
            ddlacctype.Items.Remove("Vendor");
            ddlacctype.Items.Remove("Others");
            ddlacctype.Items.Remove("Student");
            ddlacctype.Items.Insert(0, "Student");
            ddlacctype.Items.Insert(1, "Scholarship");
            tdddlstr.Visible = true;
            tdstr.Visible = true;
            tdbatch.Visible = true;
            tdcblbatch.Visible = true;
            tddegree.Visible = true;
            tdcbldegree.Visible = true;
            tdsem.Visible = true;
            tdcblsem.Visible = true;

            tdsec.Visible = true;
            tdcblsec.Visible = true;
            // Sections are rebound whenever the student filters are shown, which resets them to
            // all ticked.
            bindsec();
            tddept.Visible = true;
            tdcbldept.Visible = true;
            lblhead.Visible = false;

            tdstaffdept.Visible = false;
            tdstaffdesg.Visible = false;
            tdstafftype.Visible = false;
            tdvendorcode.Visible = false;
            tdvendorname.Visible = false;
            tdvendorcont.Visible = false;
            tdcblstaffdesg.Visible = false;
            tdcblstaffdept.Visible = false;
            tdcblstafftype.Visible = false;
            tdcblvendorcode.Visible = false;
            tdcblvendorcont.Visible = false;
            tdcblvendorname.Visible = false;

        }

        else if (rbstaff.Checked)
        {
            // Staff mode offers Staff first and shows only the staff department, designation and
            // type filters.
            ddlacctype.Items.Remove("Student");
            ddlacctype.Items.Remove("Scholarship");
            ddlacctype.Items.Remove("Vendor");
            ddlacctype.Items.Remove("Others");
            ddlacctype.Items.Remove("Staff");
            ddlacctype.Items.Insert(0, "Staff");
            tdddlstr.Visible = false;
            tdstr.Visible = false;

            tdbatch.Visible = false;
            tdcblbatch.Visible = false;
            tddegree.Visible = false;
            tdcbldegree.Visible = false;
            tdsem.Visible = false;
            tdcblsem.Visible = false;

            tdsec.Visible = false;
            tdcblsec.Visible = false;
            tddept.Visible = false;
            tdcbldept.Visible = false;
            lblhead.Visible = false;

            tdstaffdept.Visible = true;
            tdstaffdesg.Visible = true;
            tdstafftype.Visible = true;
            tdvendorcode.Visible = false;
            tdvendorname.Visible = false;
            tdvendorcont.Visible = false;
            tdcblstaffdesg.Visible = true;
            tdcblstaffdept.Visible = true;
            tdcblstafftype.Visible = true;
            tdcblvendorcode.Visible = false;
            tdcblvendorcont.Visible = false;
            tdcblvendorname.Visible = false;
        }
        else if (rbvendor.Checked)
        {
            // Vendor mode offers Vendor first and shows only the vendor code, name and contact
            // filters.
            ddlacctype.Items.Remove("Staff");
            ddlacctype.Items.Remove("Scholarship");
            ddlacctype.Items.Remove("Student");
            ddlacctype.Items.Remove("Others");
            ddlacctype.Items.Remove("Vendor");
            ddlacctype.Items.Insert(0, "Vendor");
            tdddlstr.Visible = false;
            tdstr.Visible = false;

            tdbatch.Visible = false;
            tdcblbatch.Visible = false;
            tddegree.Visible = false;
            tdcbldegree.Visible = false;
            tdsem.Visible = false;
            tdcblsem.Visible = false;

            tdsec.Visible = false;
            tdcblsec.Visible = false;
            tddept.Visible = false;
            tdcbldept.Visible = false;
            lblhead.Visible = false;


            tdstaffdept.Visible = false;
            tdstaffdesg.Visible = false;
            tdstafftype.Visible = false;
            tdvendorcode.Visible = true;
            tdvendorname.Visible = true;
            tdvendorcont.Visible = true;
            tdcblstaffdesg.Visible = false;
            tdcblstaffdept.Visible = false;
            tdcblstafftype.Visible = false;
            tdcblvendorcode.Visible = true;
            tdcblvendorcont.Visible = true;
            tdcblvendorname.Visible = true;
        }
        else if (rbother.Checked)
        {
            // Others mode shows no member filters; btnsearch_Click then keeps its default
            // MemType=4 condition.
            ddlacctype.Items.Remove("Staff");
            ddlacctype.Items.Remove("Scholarship");
            ddlacctype.Items.Remove("Vendor");
            ddlacctype.Items.Remove("Student");
            ddlacctype.Items.Remove("Others");
            ddlacctype.Items.Insert(0, "Others");
            tdddlstr.Visible = false;
            tdstr.Visible = false;
            tdbatch.Visible = false;
            tdcblbatch.Visible = false;
            tddegree.Visible = false;
            tdcbldegree.Visible = false;
            tdsem.Visible = false;
            tdcblsem.Visible = false;

            tdsec.Visible = false;
            tdcblsec.Visible = false;
            tddept.Visible = false;
            tdcbldept.Visible = false;
            lblhead.Visible = false;

            tdstaffdept.Visible = false;
            tdstaffdesg.Visible = false;
            tdstafftype.Visible = false;
            tdvendorcode.Visible = false;
            tdvendorname.Visible = false;
            tdvendorcont.Visible = false;
            tdcblstaffdesg.Visible = false;
            tdcblstaffdept.Visible = false;
            tdcblstafftype.Visible = false;
            tdcblvendorcode.Visible = false;
            tdcblvendorcont.Visible = false;
            tdcblvendorname.Visible = false;
        }

        else
        {
            ddlacctype.Items.Remove("Staff");
            ddlacctype.Items.Remove("Others");
            ddlacctype.Items.Remove("Vendor");
            ddlacctype.Items.Remove("Student");
            ddlacctype.Items.Remove("Scholarship");
            ddlacctype.Items.Insert(0, "Scholarship");
            ddlacctype.Items.Insert(1, "Student");
            tdddlstr.Visible = true;
            tdstr.Visible = true;
            tdbatch.Visible = true;
            tdcblbatch.Visible = true;
            tddegree.Visible = true;
            tdcbldegree.Visible = true;
            tdsem.Visible = true;
            tdcblsem.Visible = true;

            tdsec.Visible = true;
            tdcblsec.Visible = true;
            bindsec();
            tddept.Visible = true;
            tdcbldept.Visible = true;
            lblhead.Visible = false;

            tdstaffdept.Visible = false;
            tdstaffdesg.Visible = false;
            tdstafftype.Visible = false;
            tdvendorcode.Visible = false;
            tdvendorname.Visible = false;
            tdvendorcont.Visible = false;
            tdcblstaffdesg.Visible = false;
            tdcblstaffdept.Visible = false;
            tdcblstafftype.Visible = false;
            tdcblvendorcode.Visible = false;
            tdcblvendorcont.Visible = false;
            tdcblvendorname.Visible = false;

        }
        // Headers are looked up by ddlacctype's selected item, so they are rebound only after the
        // dropdown has been reordered.
        bindheaderledger();
    }
    #region Checkbox and checkboxchange events

    /// <summary>
    /// All five mode handlers funnel into studledgerload, which reads the posted radio states
    /// rather than the sender.
    /// </summary>
    protected void rbstud_OnCheckedChanged(object sender, EventArgs e)
    {
        studledgerload();
    }
    protected void rbstaff_OnCheckedChanged(object sender, EventArgs e)
    {
        studledgerload();
    }
    protected void rbvendor_OnCheckedChanged(object sender, EventArgs e)
    {
        studledgerload();
    }
    protected void rbother_OnCheckedChanged(object sender, EventArgs e)
    {
        studledgerload();

    }
    protected void cbAll_OnCheckedChanged(object sender, EventArgs e)
    {
        studledgerload();
    }

    /// <summary>
    /// Ticks or unticks every batch, then rebuilds semesters and degrees because both read the
    /// ticked batches; unticking all leaves binddegree with an empty batch list.
    /// </summary>
    protected void cb_batch_OnCheckedChanged(object sender, EventArgs e)
    {
        if (cb_batch.Checked == true)
        {
            for (int i = 0; i < cbl_batch.Items.Count; i++)
            {
                cbl_batch.Items[i].Selected = true;
            }
            txt_batch.Text = "Batch(" + (cbl_batch.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < cbl_batch.Items.Count; i++)
            {
                cbl_batch.Items[i].Selected = false;
            }
            txt_batch.Text = "---Select---";
        }
        bindsem();
        binddegree();
    }
    /// <summary>
    /// Keeps the all box and summary in step with the list: the all box is ticked only when every
    /// batch is ticked, the text shows the count, e.g. 3 of 5 ticked gives "Batch(3)", and none
    /// gives "--Select--". Semesters and degrees are then rebuilt, which re-ticks all of them.
    /// </summary>
    protected void cbl_batch_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_batch.Checked = false;
        int commcount = 0;
        txt_batch.Text = "--Select--";
        for (int i = 0; i < cbl_batch.Items.Count; i++)
        {
            if (cbl_batch.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_batch.Items.Count)
            {
                cb_batch.Checked = true;
                txt_batch.Text = "Batch(" + (cbl_batch.Items.Count) + ")";
            }

            else
            {
                txt_batch.Text = "Batch(" + (commcount) + ")";
            }
        }
        bindsem();
        binddegree();
    }
    /// <summary>
    /// Only toggles the semester items; unlike the batch handler it rebinds nothing.
    /// </summary>
    protected void cb_sem_OnCheckedChanged(object sender, EventArgs e)
    {
        if (cb_sem.Checked == true)
        {
            for (int i = 0; i < cbl_sem.Items.Count; i++)
            {
                cbl_sem.Items[i].Selected = true;
            }
            txt_sem.Text = "Semester(" + (cbl_sem.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < cbl_sem.Items.Count; i++)
            {
                cbl_sem.Items[i].Selected = false;
            }
            txt_sem.Text = "---Select---";
        }
    }
    /// <summary>
    /// Same counting rule as the batch list, e.g. all 8 of 8 ticked re-ticks cb_sem and shows
    /// "Semester(8)".
    /// </summary>
    protected void cbl_sem_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_sem.Checked = false;
        int commcount = 0;
        txt_sem.Text = "--Select--";
        for (int i = 0; i < cbl_sem.Items.Count; i++)
        {
            if (cbl_sem.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_sem.Items.Count)
            {
                cb_sem.Checked = true;
                txt_sem.Text = "Semester(" + (cbl_sem.Items.Count) + ")";
            }
            else
            {
                txt_sem.Text = "Semester(" + (commcount) + ")";
            }
        }
    }

    /// <summary>
    /// Both branches rebuild semesters, which re-ticks every semester and resets sections, so a
    /// department change discards earlier semester and section choices.
    /// </summary>
    protected void cb_dept_OnCheckedChanged(object sender, EventArgs e)
    {
        if (cb_dept.Checked == true)
        {
            for (int i = 0; i < cbl_dept.Items.Count; i++)
            {
                cbl_dept.Items[i].Selected = true;
            }
            txt_dept.Text = "Department(" + (cbl_dept.Items.Count) + ")";
            bindsem();
        }
        else
        {
            for (int i = 0; i < cbl_dept.Items.Count; i++)
            {
                cbl_dept.Items[i].Selected = false;
            }
            txt_dept.Text = "---Select---";
            bindsem();
        }
    }
    /// <summary>
    /// Counts ticked departments like the batch handler, then rebuilds semesters, resetting them
    /// and the sections to all ticked.
    /// </summary>
    protected void cbl_dept_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_dept.Checked = false;
        int commcount = 0;
        txt_dept.Text = "--Select--";
        for (int i = 0; i < cbl_dept.Items.Count; i++)
        {
            if (cbl_dept.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_dept.Items.Count)
            {
                cb_dept.Checked = true;
                txt_dept.Text = "Department(" + (cbl_dept.Items.Count) + ")";
            }
            else
            {
                txt_dept.Text = "Department(" + (commcount) + ")";
            }
        }
        bindsem();
    }
    /// <summary>
    /// Toggles all degrees and then rebuilds semesters, which also resets sections.
    /// </summary>
    protected void cb_degree_OnCheckedChanged(object sender, EventArgs e)
    {
        if (cb_degree.Checked == true)
        {
            for (int i = 0; i < cbl_degree.Items.Count; i++)
            {
                cbl_degree.Items[i].Selected = true;
            }
            txt_degree.Text = "Degree(" + (cbl_degree.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < cbl_degree.Items.Count; i++)
            {
                cbl_degree.Items[i].Selected = false;
            }
            txt_degree.Text = "---Select---";
        }
        bindsem();
    }
    /// <summary>
    /// Counts ticked degrees like the batch handler, e.g. 2 of 6 gives "Degree(2)", then rebuilds
    /// semesters.
    /// </summary>
    protected void cbl_degree_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_degree.Checked = false;
        int commcount = 0;
        txt_degree.Text = "--Select--";
        for (int i = 0; i < cbl_degree.Items.Count; i++)
        {
            if (cbl_degree.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_degree.Items.Count)
            {
                cb_degree.Checked = true;
                txt_degree.Text = "Degree(" + (cbl_degree.Items.Count) + ")";
            }
            else
            {
                txt_degree.Text = "Degree(" + (commcount) + ")";
            }
        }
        bindsem();
    }
    /// <summary>
    /// Toggles sections only; nothing is rebound.
    /// </summary>
    protected void cb_sect_OnCheckedChanged(object sender, EventArgs e)
    {
        if (cb_sect.Checked == true)
        {
            for (int i = 0; i < cbl_sect.Items.Count; i++)
            {
                cbl_sect.Items[i].Selected = true;
            }
            txt_sect.Text = "Section(" + (cbl_sect.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < cbl_sect.Items.Count; i++)
            {
                cbl_sect.Items[i].Selected = false;
            }
            txt_sect.Text = "---Select---";
        }
    }
    protected void cbl_sect_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_sect.Checked = false;
        int commcount = 0;
        txt_sect.Text = "--Select--";
        for (int i = 0; i < cbl_sect.Items.Count; i++)
        {
            if (cbl_sect.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_sect.Items.Count)
            {
                cb_sect.Checked = true;
                txt_sect.Text = "Section(" + (cbl_sect.Items.Count) + ")";
            }
            else
            {
                txt_sect.Text = "Section(" + (commcount) + ")";
            }
        }
    }
    /// <summary>
    /// Toggling headers changes only the header ticks; the ledger list is not refiltered, so
    /// ledgers of unticked headers stay listed.
    /// </summary>
    protected void chk_studhed_OnCheckedChanged(object sender, EventArgs e)
    {
        if (chk_studhed.Checked == true)
        {
            for (int i = 0; i < chkl_studhed.Items.Count; i++)
            {
                chkl_studhed.Items[i].Selected = true;
            }
            txt_studhed.Text = "Header(" + (chkl_studhed.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < chkl_studhed.Items.Count; i++)
            {
                chkl_studhed.Items[i].Selected = false;
            }
            txt_studhed.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked headers; the all box is re-ticked only when every header is ticked.
    /// </summary>
    protected void chkl_studhed_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        chk_studhed.Checked = false;
        int commcount = 0;
        txt_studhed.Text = "--Select--";
        for (int i = 0; i < chkl_studhed.Items.Count; i++)
        {
            if (chkl_studhed.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == chkl_studhed.Items.Count)
            {
                chk_studhed.Checked = true;
                txt_studhed.Text = "Header(" + (chkl_studhed.Items.Count) + ")";
            }
            else
            {
                txt_studhed.Text = "Header(" + (commcount) + ")";
            }
        }
    }
    /// <summary>
    /// Toggles every ledger; btnsearch_Click needs at least one ticked to run its query.
    /// </summary>
    protected void chk_studled_OnCheckedChanged(object sender, EventArgs e)
    {
        if (chk_studled.Checked == true)
        {
            for (int i = 0; i < chkl_studled.Items.Count; i++)
            {
                chkl_studled.Items[i].Selected = true;
            }
            txt_studled.Text = "Ledger(" + (chkl_studled.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < chkl_studled.Items.Count; i++)
            {
                chkl_studled.Items[i].Selected = false;
            }
            txt_studled.Text = "---Select---";
        }
    }
    protected void chkl_studled_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        chk_studled.Checked = false;
        int commcount = 0;
        txt_studled.Text = "--Select--";
        for (int i = 0; i < chkl_studled.Items.Count; i++)
        {
            if (chkl_studled.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == chkl_studled.Items.Count)
            {
                chk_studled.Checked = true;
                txt_studled.Text = "Ledger(" + (chkl_studled.Items.Count) + ")";
            }
            else
            {
                txt_studled.Text = "Ledger(" + (commcount) + ")";
            }
        }
    }
    /// <summary>
    /// Toggles every finance year; btnsearch_Click needs at least one ticked.
    /// </summary>
    protected void chkfyear_changed(object sender, EventArgs e)
    {
        if (chkfyear.Checked == true)
        {
            for (int i = 0; i < chklsfyear.Items.Count; i++)
            {
                chklsfyear.Items[i].Selected = true;
            }
            txtfyear.Text = "Finance Year(" + (chklsfyear.Items.Count) + ")";
        }
        else
        {
            for (int i = 0; i < chklsfyear.Items.Count; i++)
            {
                chklsfyear.Items[i].Selected = false;
            }
            txtfyear.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked finance years, e.g. 1 of 3 gives "Finance Year(1)".
    /// </summary>
    protected void chklsfyear_selected(object sender, EventArgs e)
    {
        chkfyear.Checked = false;
        int commcount = 0;
        txtfyear.Text = "--Select--";
        for (int i = 0; i < chklsfyear.Items.Count; i++)
        {
            if (chklsfyear.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == chklsfyear.Items.Count)
            {
                chkfyear.Checked = true;
                txtfyear.Text = "Finance Year(" + (chklsfyear.Items.Count) + ")";
            }
            else
            {
                txtfyear.Text = "Finance Year(" + (commcount) + ")";
            }
        }
    }

    //Department
    protected void binddept()
    {
        // Loads HR departments for the session college codes into the staff department list, all
        // ticked; this method has no try block, so an exception here propagates to Page_Load.
        cbl_staffdept.Items.Clear();
        string query = "  select dept_name,dept_code from hrdept_master where college_code in (" + usercollegecode + ") order by dept_name";
        ds = d2.select_method(query, hat, "Text");
        cbl_staffdept.DataSource = ds;
        cbl_staffdept.DataValueField = "dept_code";
        cbl_staffdept.DataTextField = "dept_name";
        cbl_staffdept.DataBind();
        if (cbl_staffdept.Items.Count > 0)
        {
            for (int i = 0; i < cbl_staffdept.Items.Count; i++)
            {
                cbl_staffdept.Items[i].Selected = true;
            }
            txt_staffdept.Text = "Department(" + cbl_staffdept.Items.Count + ")";
            cb_staffdept.Checked = true;
        }
    }
    /// <summary>
    /// The summary text is set inside the loop, so with no items it stays "--Select--".
    /// </summary>
    protected void cb_staffdept_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_staffdept.Text = "--Select--";
        if (cb_staffdept.Checked == true)
        {
            for (int i = 0; i < cbl_staffdept.Items.Count; i++)
            {
                cbl_staffdept.Items[i].Selected = true;
                txt_staffdept.Text = "Department(" + (cbl_staffdept.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_staffdept.Items.Count; i++)
            {
                cbl_staffdept.Items[i].Selected = false;
            }
            txt_staffdept.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked staff departments like the other list handlers.
    /// </summary>
    protected void cbl_staffdept_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_staffdept.Checked = false;
        int commcount = 0;
        txt_staffdept.Text = "--Select--";
        for (int i = 0; i < cbl_staffdept.Items.Count; i++)
        {
            if (cbl_staffdept.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }

        }
        if (commcount > 0)
        {
            if (commcount == cbl_staffdept.Items.Count)
            {
                cb_staffdept.Checked = true;
                txt_staffdept.Text = "Department(" + (cbl_staffdept.Items.Count) + ")";
            }
            else
            {
                txt_staffdept.Text = "Department(" + (commcount) + ")";
            }
        }
    }
    #region // designation
    /// <summary>
    /// Loads designations for the session college codes into the staff designation list, all
    /// ticked; like binddept it has no try block.
    /// </summary>
    protected void binddesignation()
    {
        cbl_staffdesg.Items.Clear();
        string query = "    select  desig_name,desig_code from desig_master where college_code in (" + usercollegecode + ") order by desig_name";
        ds = d2.select_method(query, hat, "Text");
        cbl_staffdesg.DataSource = ds;
        cbl_staffdesg.DataValueField = "desig_code";
        cbl_staffdesg.DataTextField = "desig_name";
        cbl_staffdesg.DataBind();
        if (cbl_staffdesg.Items.Count > 0)
        {
            for (int i = 0; i < cbl_staffdesg.Items.Count; i++)
            {
                cbl_staffdesg.Items[i].Selected = true;
            }
            txt_staffdesg.Text = "Desination(" + cbl_staffdesg.Items.Count + ")";
            cb_staffdesg.Checked = true;
        }
    }
    /// <summary>
    /// The summary text is set inside the loop, so an empty list leaves "--Select--".
    /// </summary>
    protected void cb_staffdesg_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_staffdesg.Text = "--Select--";

        if (cb_staffdesg.Checked == true)
        {
            for (int i = 0; i < cbl_staffdesg.Items.Count; i++)
            {
                cbl_staffdesg.Items[i].Selected = true;
                txt_staffdesg.Text = "Destination(" + (cbl_staffdesg.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_staffdesg.Items.Count; i++)
            {
                cbl_staffdesg.Items[i].Selected = false;
            }
            txt_staffdesg.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked designations, e.g. 4 of 9 gives "Designation(4)".
    /// </summary>
    protected void cbl_staffdesg_OnSelectedIndexChanged(object sender, EventArgs e)
    {

        cb_staffdesg.Checked = false;
        int commcount = 0;
        txt_staffdesg.Text = "--Select--";
        for (int i = 0; i < cbl_staffdesg.Items.Count; i++)
        {
            if (cbl_staffdesg.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }
        }
        if (commcount > 0)
        {
            if (commcount == cbl_staffdesg.Items.Count)
            {
                cb_staffdesg.Checked = true;
                txt_staffdesg.Text = "Designation(" + (cbl_staffdesg.Items.Count) + ")";
            }
            else
            {
                txt_staffdesg.Text = "Designation(" + (commcount) + ")";
            }
        }
    }
    #endregion // designation



    //-------------------------Staff Type----------------------------
    #region // stafftype
    protected void stafftype()
    {
        // Uses a local ds, so the page-level DataSet is left as it was; value and text are both
        // the stftype string, which btnsearch_Click compares with stafftrans.stftype.
        cbl_stafftype.Items.Clear();
        string query = " select  stftype,stftype from stafftrans order by stftype ";
        DataSet ds = d2.select_method(query, hat, "Text");
        cbl_stafftype.DataSource = ds;
        cbl_stafftype.DataValueField = "stftype";
        cbl_stafftype.DataTextField = "stftype";
        cbl_stafftype.DataBind();
        if (cbl_stafftype.Items.Count > 0)
        {
            for (int i = 0; i < cbl_stafftype.Items.Count; i++)
            {
                cbl_stafftype.Items[i].Selected = true;
            }
            txt_stafftype.Text = "Type(" + cbl_stafftype.Items.Count + ")";
            cb_stafftype.Checked = true;
        }
    }

    /// <summary>
    /// With no items the summary stays "--Select--" because it is only set inside the loop.
    /// </summary>
    protected void cb_stafftype_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_stafftype.Text = "--Select--";
        if (cb_stafftype.Checked == true)
        {
            for (int i = 0; i < cbl_stafftype.Items.Count; i++)
            {
                cbl_stafftype.Items[i].Selected = true;
                txt_stafftype.Text = "Type(" + (cbl_stafftype.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_stafftype.Items.Count; i++)
            {
                cbl_stafftype.Items[i].Selected = false;
            }
            txt_stafftype.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked staff types like the other list handlers.
    /// </summary>
    protected void cbl_stafftype_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        cb_stafftype.Checked = false;
        int commcount = 0;
        txt_stafftype.Text = "--Select--";
        for (int i = 0; i < cbl_stafftype.Items.Count; i++)
        {
            if (cbl_stafftype.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }

        }
        if (commcount > 0)
        {
            if (commcount == cbl_stafftype.Items.Count)
            {
                cb_stafftype.Checked = true;
                txt_stafftype.Text = "Stafftype(" + (cbl_stafftype.Items.Count) + ")";
            }
            else
            {
                txt_stafftype.Text = "Stafftype(" + (commcount) + ")";
            }
        }
    }//---------------Vendor Code----------------

    #endregion // stafftype

    #region //vendorcodes
    protected void vendorcode()
    {
        // Lists vendors of type 'C' with status '1' and Inactive '0', ordered by vendorpk; the
        // value is vendorpk, which btnsearch_Click compares with the transaction's App_No.
        cbl_vendorcode.Items.Clear();
        string query = "select distinct vendorcode,vendorpk  from co_vendormaster where vendor_type in ('C') and vendor_status in('1') and Inactive ='0' order by vendorpk";


        ds = d2.select_method(query, hat, "Text");
        cbl_vendorcode.DataSource = ds;
        cbl_vendorcode.DataValueField = "vendorpk";
        cbl_vendorcode.DataTextField = "vendorcode";
        cbl_vendorcode.DataBind();
        if (cbl_vendorcode.Items.Count > 0)
        {
            for (int i = 0; i < cbl_vendorcode.Items.Count; i++)
            {
                cbl_vendorcode.Items[i].Selected = true;
            }
            txt_vendorcode.Text = "Vendor Code(" + cbl_vendorcode.Items.Count + ")";
            cb_vendorcode.Checked = true;
        }
    }
    /// <summary>
    /// Ticks or unticks every vendor code; the summary is only set inside the loop.
    /// </summary>
    protected void cb_vendorcode_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_vendorcode.Text = "--Select--";
        if (cb_vendorcode.Checked == true)
        {
            for (int i = 0; i < cbl_vendorcode.Items.Count; i++)
            {
                cbl_vendorcode.Items[i].Selected = true;
                txt_vendorcode.Text = "Vendor Code(" + (cbl_vendorcode.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_vendorcode.Items.Count; i++)
            {
                cbl_vendorcode.Items[i].Selected = false;
            }
            txt_vendorcode.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked vendor codes like the other list handlers.
    /// </summary>
    protected void cbl_vendorcode_OnSelectedIndexChanged(object sender, EventArgs e)
    {

        cb_vendorcode.Checked = false;
        int commcount = 0;
        txt_vendorcode.Text = "--Select--";
        for (int i = 0; i < cbl_vendorcode.Items.Count; i++)
        {
            if (cbl_vendorcode.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }

        }
        if (commcount > 0)
        {
            if (commcount == cbl_vendorcode.Items.Count)
            {
                cb_vendorcode.Checked = true;
                txt_vendorcode.Text = "Vendorcode(" + (cbl_vendorcode.Items.Count) + ")";
            }
            else
            {
                txt_vendorcode.Text = "Vendorcode(" + (commcount) + ")";
            }
        }

    }
    #endregion // vendorcodes

    #region //vendorname
    protected void vendorname()
    {
        cbl_vendorname.Items.Clear();
        // Same vendor filter as vendorcode and keyed by the same vendorpk, shown by name, so the
        // search keeps a vendor's rows only when that vendor is ticked in all three vendor lists.
        string query = "select distinct v.name,vendorpk  from co_vendormaster  v where vendor_type in ('C') and vendor_status in('1') and Inactive ='0' order by vendorpk";


        ds = d2.select_method(query, hat, "Text");
        cbl_vendorname.DataSource = ds;
        cbl_vendorname.DataValueField = "vendorpk";
        cbl_vendorname.DataTextField = "Name";
        cbl_vendorname.DataBind();
        if (cbl_vendorname.Items.Count > 0)
        {
            for (int i = 0; i < cbl_vendorname.Items.Count; i++)
            {
                cbl_vendorname.Items[i].Selected = true;
            }
            txt_vendorname.Text = "Vendor Name(" + cbl_vendorname.Items.Count + ")";
            cb_vendorname.Checked = true;
        }
    }
    /// <summary>
    /// Ticks or unticks every vendor name.
    /// </summary>
    protected void cb_vendorname_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_vendorname.Text = "--Select--";
        if (cb_vendorname.Checked == true)
        {
            for (int i = 0; i < cbl_vendorname.Items.Count; i++)
            {
                cbl_vendorname.Items[i].Selected = true;
                txt_vendorname.Text = "Vendor Name(" + (cbl_vendorname.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_vendorname.Items.Count; i++)
            {
                cbl_vendorname.Items[i].Selected = false;
            }
            txt_vendorname.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked vendor names like the other list handlers.
    /// </summary>
    protected void cbl_vendorname_OnSelectedIndexChanged(object sender, EventArgs e)
    {

        cb_vendorname.Checked = false;
        int commcount = 0;
        txt_vendorname.Text = "--Select--";
        for (int i = 0; i < cbl_vendorname.Items.Count; i++)
        {
            if (cbl_vendorname.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }

        }
        if (commcount > 0)
        {
            if (commcount == cbl_vendorname.Items.Count)
            {
                cb_vendorname.Checked = true;
                txt_vendorname.Text = "Vendor Name(" + (cbl_vendorname.Items.Count) + ")";
            }
            else
            {
                txt_vendorname.Text = "Vendor Name(" + (commcount) + ")";
            }
        }

    }
    #endregion // vendorname
    #region //vendorcontact
    protected void vendorcontact()
    {
        cbl_vendorcont.Items.Clear();
        // Third list over the same vendors, keyed by vendorpk and showing the contact person name.
        string query = "select distinct cpername,vendorpk  from co_vendormaster where vendor_type in ('C') and vendor_status in('1') and Inactive ='0' order by vendorpk";


        ds = d2.select_method(query, hat, "Text");
        cbl_vendorcont.DataSource = ds;
        cbl_vendorcont.DataValueField = "vendorpk";
        cbl_vendorcont.DataTextField = "cpername";
        cbl_vendorcont.DataBind();
        if (cbl_vendorcont.Items.Count > 0)
        {
            for (int i = 0; i < cbl_vendorcont.Items.Count; i++)
            {
                cbl_vendorcont.Items[i].Selected = true;
            }
            txt_vendorcont.Text = "Vendor Name(" + cbl_vendorcont.Items.Count + ")";
            cb_vendorcont.Checked = true;
        }
    }
    /// <summary>
    /// Ticks or unticks every vendor contact.
    /// </summary>
    protected void cb_vendorcont_OnCheckedChanged(object sender, EventArgs e)
    {
        txt_vendorcont.Text = "--Select--";
        if (cb_vendorcont.Checked == true)
        {
            for (int i = 0; i < cbl_vendorcont.Items.Count; i++)
            {
                cbl_vendorcont.Items[i].Selected = true;
                txt_vendorcont.Text = "Vendor Name(" + (cbl_vendorcont.Items.Count) + ")";
            }
        }
        else
        {
            for (int i = 0; i < cbl_vendorcont.Items.Count; i++)
            {
                cbl_vendorcont.Items[i].Selected = false;
            }
            txt_vendorcont.Text = "---Select---";
        }
    }
    /// <summary>
    /// Counts ticked vendor contacts like the other list handlers.
    /// </summary>
    protected void cbl_vendorcont_OnSelectedIndexChanged(object sender, EventArgs e)
    {

        cb_vendorcont.Checked = false;
        int commcount = 0;
        txt_vendorcont.Text = "--Select--";
        for (int i = 0; i < cbl_vendorcont.Items.Count; i++)
        {
            if (cbl_vendorcont.Items[i].Selected == true)
            {
                commcount = commcount + 1;
            }

        }
        if (commcount > 0)
        {
            if (commcount == cbl_vendorcont.Items.Count)
            {
                cb_vendorcont.Checked = true;
                txt_vendorcont.Text = "Vendor Name(" + (cbl_vendorcont.Items.Count) + ")";
            }
            else
            {
                txt_vendorcont.Text = "Vendor Name(" + (commcount) + ")";
            }
        }

    }
    #endregion // vendorcontact


    /// <summary>
    /// Offers Roll No, Reg No and Admission No with values 1 to 3; choosing one clears the search
    /// box through rbl_rollno_OnSelectedIndexChanged.
    /// </summary>
    protected void Load_rollnoname()
    {
        rbl_rollno.Items.Clear();
        ListItem li1 = new ListItem();
        ListItem li2 = new ListItem();
        ListItem li3 = new ListItem();

        li1.Text = "Roll No";
        li1.Value = "1";
        li2.Text = "Reg No";
        li2.Value = "2";
        li3.Text = "Admission No";
        li3.Value = "3";

        rbl_rollno.Items.Add(li1);
        rbl_rollno.Items.Add(li2);
        rbl_rollno.Items.Add(li3);



    }
    #endregion
    #region Print, pdf and excel
    /// <summary>
    /// Passes the grid and the name typed in txtexcelname to printexcelreport; an empty name only
    /// shows a prompt. A name containing ':' is split first: the text after ':' up to ';' becomes
    /// the report name and a second ';' part the paper name, e.g. "Daily:Sheet;A4" gives report
    /// "Sheet" and paper "A4".
    /// </summary>
    protected void btnExcel_Click(object sender, EventArgs e)
    {
        try
        {
            string reportname = txtexcelname.Text;
            if (reportname.Trim() != "")
            {
                string papername = "";
                if (reportname.Contains(':'))
                {
                    string[] split1 = reportname.Split(':');
                    reportname = split1[0];
                    string[] split2 = split1[1].Split(';');
                    // GetUpperBound(0) == 1 means exactly two ';' parts; any other count leaves
                    // the paper name empty.
                    if (split2.GetUpperBound(0) == 1)
                        papername = split2[1];
                    reportname = split2[0];
                }
                d2.printexcelreport(FpSpread1, reportname);
                lblvalidation1.Visible = false;

                // When a paper name was found, the report name goes to strexcelname and the name
                // box is left showing the paper name.
                if (!string.IsNullOrEmpty(papername.Trim()))
                {
                    strexcelname = reportname;
                    txtexcelname.Text = papername;
                    txtexcelname.Visible = true;
                    return;
                }
            }
            else
            {
                lblvalidation1.Text = "Please Enter Your Report Name";
                lblvalidation1.Visible = true;
            }

        }
        catch
        {

        }
    }

    protected void btnprintmaster_Click(object sender, EventArgs e)
    {
        // Hands the grid, this page's path and the title "Daily Payment Report" to
        // Printcontrolhed.loadspreaddetails, then shows that control.
        Printcontrolhed.loadspreaddetails(FpSpread1, "Finance/FinanceMod/DailyPayment_Report.aspx", "Daily Payment Report");
        Printcontrolhed.Visible = true;
    }


    #endregion
    /// <summary>
    /// Picks the member mode from the logged-in user. A match with a staff member whose resign and
    /// settled are 0 and who is linked through staffmode_track to the 'Emp Mode' setting for
    /// courseid forces staff mode; otherwise a match on a student's roll, register or admission
    /// number in the session college, not debarred, forces student mode; otherwise every filter
    /// cell is hidden. In both matched cases cbAll is cleared and studledgerload runs before the
    /// cells are set again.
    /// </summary>
    public void setusertype()
    {
        // These locals hide the fields of the same name; the staff lookup filters on courseid
        // while the student lookup uses the session college code.
        string usercode = Convert.ToString(Session["usercode"]);
        string collegecode = Convert.ToString(Session["collegecode"]);
        string staffapplyno = d2.GetFunction("select staff_code from staffmaster where resign=0 and settled=0 and staff_code in (select staff_code from staff_appl_master where appl_no in(SELECT appl_no FROM staffmode_track inner join MasterSettings on settingvalue=mode where UserCode ='" + usercode.Replace("'", "''") + "' and APP_No in((select app_no from staff_appl_master where appl_no = staffmaster.appl_id and college_code = staffmaster.college_code)) and CollegeCode ='" + courseid.Replace("'", "''") + "' and TextCode='txt_staffmode' and TextVal='Emp Mode' and col_Tt=1) and college_code ='" + courseid.Replace("'", "''") + "')");

        // A lookup result that trims to "" or "0" counts as no match.
        if (staffapplyno.Trim() != "" && staffapplyno.Trim() != null && staffapplyno.Trim() != "0")
        {
            rbstud.Checked = false;
            rbstaff.Checked = true;
            cbAll.Checked = false;
            studledgerload();

            tdddlstr.Visible = false;
            tdstr.Visible = false;

            tdbatch.Visible = false;
            tdcblbatch.Visible = false;
            tddegree.Visible = false;
            tdcbldegree.Visible = false;
            tdsem.Visible = false;
            tdcblsem.Visible = false;

            tdsec.Visible = false;
            tdcblsec.Visible = false;
            tddept.Visible = false;
            tdcbldept.Visible = false;
            lblhead.Visible = false;

            tdstaffdept.Visible = true;
            tdstaffdesg.Visible = true;
            tdstafftype.Visible = true;
            tdvendorcode.Visible = false;
            tdvendorname.Visible = false;
            tdvendorcont.Visible = false;
            tdcblstaffdesg.Visible = true;
            tdcblstaffdept.Visible = true;
            tdcblstafftype.Visible = true;
            tdcblvendorcode.Visible = false;
            tdcblvendorcont.Visible = false;
            tdcblvendorname.Visible = false;
        }
        else
        {
            // The student must exist in Registration, have an applyn entry whose admission form
            // status is not 1, not be flagged 'Debar', and match usercode on any of the three
            // numbers.
            string studapplyno = d2.GetFunction("select app_no from registration where app_no in(select app_no from applyn where app_formno in (select app_formno from admissionform where Admission_Status <>1)) and exam_flag <> 'Debar' and (rollno='" + usercode.Replace("'", "''") + "' or regno='" + usercode.Replace("'", "''") + "' or roll_admit='" + usercode.Replace("'", "''") + "') and college_code ='" + collegecode.Replace("'", "''") + "'");
            if (studapplyno.Trim() != "" && studapplyno.Trim() != null && studapplyno.Trim() != "0")
            {
                rbstaff.Checked = false;
                rbstud.Checked = true;
                cbAll.Checked = false;
                studledgerload();

                tdddlstr.Visible = true;
                tdstr.Visible = true;

                tdbatch.Visible = true;
                tdcblbatch.Visible = true;
                tddegree.Visible = true;
                tdcbldegree.Visible = true;
                tdsem.Visible = true;
                tdcblsem.Visible = true;

                tdsec.Visible = true;
                tdcblsec.Visible = true;
                tddept.Visible = true;
                tdcbldept.Visible = true;
                lblhead.Visible = false;

                tdstaffdept.Visible = false;
                tdstaffdesg.Visible = false;
                tdstafftype.Visible = false;
                tdvendorcode.Visible = false;
                tdvendorname.Visible = false;
                tdvendorcont.Visible = false;
                tdcblstaffdesg.Visible = false;
                tdcblstaffdept.Visible = false;
                tdcblstafftype.Visible = false;
                tdcblvendorcode.Visible = false;
                tdcblvendorcont.Visible = false;
                tdcblvendorname.Visible = false;
            }
            else
            {
                // Neither lookup matched: only rbstaff is cleared and studledgerload is not
                // called, so the account types and headers stay as Page_Load left them.
                rbstaff.Checked = false;

                tdddlstr.Visible = false;
                tdstr.Visible = false;

                tdbatch.Visible = false;
                tdcblbatch.Visible = false;
                tddegree.Visible = false;
                tdcbldegree.Visible = false;
                tdsem.Visible = false;
                tdcblsem.Visible = false;

                tdsec.Visible = false;
                tdcblsec.Visible = false;
                tddept.Visible = false;
                tdcbldept.Visible = false;
                lblhead.Visible = false;

                tdstaffdept.Visible = false;
                tdstaffdesg.Visible = false;
                tdstafftype.Visible = false;
                tdvendorcode.Visible = false;
                tdvendorname.Visible = false;
                tdvendorcont.Visible = false;
                tdcblstaffdesg.Visible = false;
                tdcblstaffdept.Visible = false;
                tdcblstafftype.Visible = false;
                tdcblvendorcode.Visible = false;
                tdcblvendorcont.Visible = false;
                tdcblvendorname.Visible = false;
            }

        }

    }
    #region Search
    /// <summary>
    /// A new college rebinds every list that reads ddl_collegename, including finance years and
    /// headers; the staff and vendor lists are not rebound because they do not filter on it.
    /// </summary>
    protected void ddl_collegename_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindbatch();
        binddegree();
        bindbranch();
        bindsem();
        bindsec();
        bindfinyear();
        bindheaderledger();
    }
    /// <summary>
    /// A stream change rebinds the student filter lists, resetting them all to ticked.
    /// </summary>
    protected void ddlstream_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        bindbatch();
        binddegree();
        bindbranch();
        bindsem();
        bindsec();
    }
    /// <summary>
    /// A new account type rebinds headers and ledgers, resetting both to all ticked.
    /// </summary>
    protected void ddlacctype_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        bindheaderledger();
    }
    /// <summary>
    /// Changing receipt, payment or cumulative options hides the previous grid and print area until
    /// Search runs again.
    /// </summary>
    protected void cbReceipt_Changed(object sender, EventArgs e)
    {
        FpSpread1.Visible = false;
        print.Visible = false;
    }
    protected void cbPayment_Changed(object sender, EventArgs e)
    {
        FpSpread1.Visible = false;
        print.Visible = false;
    }
    protected void chkcumul_OnCheckedChanged(object sender, EventArgs e)
    {
        FpSpread1.Visible = false;
        print.Visible = false;
    }
    /// <summary>
    /// Clears the search box whenever a different number type is chosen.
    /// </summary>
    protected void rbl_rollno_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        txtsearch.Text = "";
    }
    /// <summary>
    /// Lists the selected college's finance years newest first as "from-to" in dd/MM/yyyy with
    /// FinYearPK as value, all ticked. The list is cleared first, so Items[i] is always the item
    /// just added; with no years the box stays "--Select--" and the all box unticked.
    /// </summary>
    protected void bindfinyear()
    {
        try
        {
            chklsfyear.Items.Clear();
            chkfyear.Checked = false;
            txtfyear.Text = "--Select--";
            string query = "select FinYearPK,FRDate,TODate from FinYearMaster where CollegeCode='" + ddl_collegename.SelectedValue.Replace("'", "''") + "' order by FRDate desc";
            ds = d2.select_method_wo_parameter(query, "Text");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string fyear = Convert.ToDateTime(ds.Tables[0].Rows[i]["FRDate"]).ToString("dd/MM/yyyy") + "-" + Convert.ToDateTime(ds.Tables[0].Rows[i]["TODate"]).ToString("dd/MM/yyyy");
                chklsfyear.Items.Add(new ListItem(fyear, Convert.ToString(ds.Tables[0].Rows[i]["FinYearPK"])));
                chklsfyear.Items[i].Selected = true;
            }
            if (chklsfyear.Items.Count > 0)
            {
                txtfyear.Text = "Finance Year(" + chklsfyear.Items.Count + ")";
                chkfyear.Checked = true;
            }
        }
        catch
        {

        }
    }
    // The college's headers of the selected account type and their ledgers, all ticked.
    protected void bindheaderledger()
    {
        try
        {
            // Both lists and their all boxes are reset first, so a college or account type without
            // headers leaves them empty and btnsearch_Click then skips its query.
            chkl_studhed.Items.Clear();
            chkl_studled.Items.Clear();
            chk_studhed.Checked = false;
            chk_studled.Checked = false;
            txt_studhed.Text = "--Select--";
            txt_studled.Text = "--Select--";
            string collegecode = ddl_collegename.SelectedValue.Replace("'", "''");
            // The account type is matched by the dropdown's selected text, e.g. "Staff", against
            // FinHeaderMaster.AccountType.
            string query = "select HeaderName,HeaderPK from FinHeaderMaster where CollegeCode='" + collegecode + "' and AccountType='" + ddlacctype.SelectedItem.Text.Replace("'", "''") + "' order by HeaderName";
            ds = d2.select_method_wo_parameter(query, "Text");
            chkl_studhed.DataSource = ds;
            chkl_studhed.DataTextField = "HeaderName";
            chkl_studhed.DataValueField = "HeaderPK";
            chkl_studhed.DataBind();
            if (chkl_studhed.Items.Count > 0)
            {
                for (int i = 0; i < chkl_studhed.Items.Count; i++)
                    chkl_studhed.Items[i].Selected = true;
                txt_studhed.Text = "Header(" + chkl_studhed.Items.Count + ")";
                chk_studhed.Checked = true;
                // Ledgers are loaded only when headers exist, and for every header at once because
                // all headers were just ticked.
                query = "select LedgerName,LedgerPK from FinLedgerMaster where CollegeCode='" + collegecode + "' and HeaderFK in (" + getcblvalue(chkl_studhed) + ") order by LedgerName";
                ds = d2.select_method_wo_parameter(query, "Text");
                chkl_studled.DataSource = ds;
                chkl_studled.DataTextField = "LedgerName";
                chkl_studled.DataValueField = "LedgerPK";
                chkl_studled.DataBind();
                if (chkl_studled.Items.Count > 0)
                {
                    for (int i = 0; i < chkl_studled.Items.Count; i++)
                        chkl_studled.Items[i].Selected = true;
                    txt_studled.Text = "Ledger(" + chkl_studled.Items.Count + ")";
                    chk_studled.Checked = true;
                }
            }
        }
        catch
        {

        }
    }
    // The ticked values of the list, quoted for an in (...) clause; "" when nothing is ticked.
    protected string getcblvalue(CheckBoxList cbl)
    {
        string value = "";
        // Each ticked value has its quotes doubled and is wrapped in quotes, e.g. ticked values 7
        // and O'K give '7','O''K'.
        for (int i = 0; i < cbl.Items.Count; i++)
        {
            if (cbl.Items[i].Selected == true)
            {
                if (value != "")
                    value = value + ",";
                value = value + "'" + cbl.Items[i].Value.Replace("'", "''") + "'";
            }
        }
        return value;
    }
    /// <summary>
    /// Runs the report: hides the old grid, builds SQL list fragments from the relevant checkbox
    /// lists, and queries only when each required list has something ticked; otherwise the
    /// no-records popup appears. Matching rows fill the grid, followed by a totals row; any
    /// exception is swallowed.
    /// </summary>
    protected void btnsearch_Click(object sender, EventArgs e)
    {
        try
        {
            FpSpread1.Visible = false;
            print.Visible = false;
            string transtype = "";
            // Receipt maps to TransType '1' and Payment to '2'; both ticked gives '1','2'.
            if (cbReceipt.Checked)
                transtype = "'1'";
            if (cbPayment.Checked)
                transtype = transtype == "" ? "'2'" : transtype + ",'2'";
            // The boxes hold dd/MM/yyyy and the parts are reordered to yyyy-MM-dd for the between
            // clause; a box without two slashes makes the indexing throw into the catch.
            string[] fdate = txt_fromdate.Text.Split('/');
            string[] tdate = txt_todate.Text.Split('/');
            string fromdate = fdate[2] + "-" + fdate[1] + "-" + fdate[0];
            string todate = tdate[2] + "-" + tdate[1] + "-" + tdate[0];
            string fyear = getcblvalue(chklsfyear);
            string header = getcblvalue(chkl_studhed);
            string ledger = getcblvalue(chkl_studled);
            // getcblvalue returns "" for a list with nothing ticked, which would leave an empty in
            // () clause, so any such required list sets notick and skips the query.
            bool notick = transtype == "" || fyear == "" || header == "" || ledger == "";
            // Default member condition, kept for others mode and when no mode branch below
            // applies.
            string memfilter = "t.MemType=4";
            // Student and all modes share the registration subquery: student mode requires MemType
            // 1 and a match, while all mode keeps every non-student row plus matching students,
            // e.g. a staff row passes in all mode whatever the student filters say.
            if (rbstud.Checked || cbAll.Checked)
            {
                string batchyear = getcblvalue(cbl_batch);
                string degree = getcblvalue(cbl_degree);
                string dept = getcblvalue(cbl_dept);
                string sem = getcblvalue(cbl_sem);
                string sec = getcblvalue(cbl_sect);
                notick = notick || batchyear == "" || degree == "" || dept == "" || sem == "" || sec == "";
                string stream = "";
                // A stream condition is added only when the dropdown holds a real type rather than
                // the "--Select--" placeholder.
                if (ddlstream.Items.Count > 0 && ddlstream.SelectedItem.Text != "--Select--")
                    stream = " and d.type='" + ddlstream.SelectedItem.Text.Replace("'", "''") + "'";
                // coalesce turns a null section into '' so it is compared against the ticked
                // section values as that text.
                memfilter = "t.App_No in (select r.App_No from Registration r,Degree d where r.degree_code=d.Degree_Code and r.batch_year in (" + batchyear + ") and r.degree_code in (" + degree + ") and d.Dept_Code in (" + dept + ") and r.current_semester in (" + sem + ") and coalesce(r.Sections,'') in (" + sec + ")" + stream + ")";
                memfilter = rbstud.Checked ? "t.MemType=1 and " + memfilter : "(t.MemType<>1 or " + memfilter + ")";
            }
            else if (rbstaff.Checked)
            {
                string staffdept = getcblvalue(cbl_staffdept);
                string desig = getcblvalue(cbl_staffdesg);
                string stftype = getcblvalue(cbl_stafftype);
                notick = notick || staffdept == "" || desig == "" || stftype == "";
                // Staff rows match on the staff member's stafftrans record with latestrec=1, by
                // department, designation and type.
                memfilter = "t.MemType=2 and t.App_No in (select sa.app_no from staff_appl_master sa,staffmaster sm,stafftrans st where sa.appl_no=sm.appl_id and sm.staff_code=st.staff_code and st.latestrec=1 and st.dept_code in (" + staffdept + ") and st.desig_code in (" + desig + ") and st.stftype in (" + stftype + "))";
            }
            else if (rbvendor.Checked)
            {
                string vendorcode = getcblvalue(cbl_vendorcode);
                string vendorname = getcblvalue(cbl_vendorname);
                string vendorcont = getcblvalue(cbl_vendorcont);
                notick = notick || vendorcode == "" || vendorname == "" || vendorcont == "";
                // All three vendor lists hold vendorpk values, so a vendor's rows appear only when
                // it is ticked in every one of them.
                memfilter = "t.MemType=3 and t.App_No in (" + vendorcode + ") and t.App_No in (" + vendorname + ") and t.App_No in (" + vendorcont + ")";
            }
            // Clearing empties the last query's tables, so when the query is skipped the row check
            // below fails and the popup shows.
            ds.Clear();
            if (!notick)
            {
                // The left joins are conditioned on MemType, so each row takes its name from the
                // student, staff or vendor table; other member types fall back to PartyName.
                string query = "select t.TransDate,t.TransCode,case t.MemType when 1 then r.stud_name when 2 then sm.staff_name when 3 then v.name else t.PartyName end as Name,h.HeaderName,l.LedgerName,t.TransType,t.Amount from FinDailyTransaction t inner join FinHeaderMaster h on h.HeaderPK=t.HeaderFK inner join FinLedgerMaster l on l.LedgerPK=t.LedgerFK left join Registration r on t.MemType=1 and r.App_No=t.App_No left join staff_appl_master sa on t.MemType=2 and sa.app_no=t.App_No left join staffmaster sm on sm.appl_id=sa.appl_no left join co_vendormaster v on t.MemType=3 and v.VendorPK=t.App_No";
                // Rows are limited to the college, the inclusive date range, the ticked
                // transaction types, finance years, headers and ledgers, and the member condition,
                // then ordered by date and transaction code.
                query = query + " where t.CollegeCode='" + ddl_collegename.SelectedValue.Replace("'", "''") + "' and t.TransDate between '" + fromdate.Replace("'", "''") + "' and '" + todate.Replace("'", "''") + "' and t.TransType in (" + transtype + ") and t.FinYearFK in (" + fyear + ") and t.HeaderFK in (" + header + ") and t.LedgerFK in (" + ledger + ") and " + memfilter + " order by t.TransDate,t.TransCode";
                ds = d2.select_method_wo_parameter(query, "Text");
            }
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string[] colname = { "S.No", "Date", "Trans No", "Name", "Header", "Ledger", "Receipt", "Payment" };
                // The grid is reset to zero rows and the eight headers before filling, so a new
                // search never appends to the last one.
                FpSpread1.Sheets[0].RowCount = 0;
                FpSpread1.Sheets[0].ColumnCount = sprdcol;
                for (int col = 0; col < sprdcol; col++)
                    FpSpread1.Sheets[0].ColumnHeader.Cells[0, col].Text = colname[col];
                decimal receipt = 0;
                decimal payment = 0;
                // Grid row i holds data row i, and S.No counts from 1.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    FpSpread1.Sheets[0].RowCount++;
                    FpSpread1.Sheets[0].Cells[i, 0].Text = Convert.ToString(i + 1);
                    FpSpread1.Sheets[0].Cells[i, 1].Text = Convert.ToDateTime(dr["TransDate"]).ToString("dd/MM/yyyy");
                    FpSpread1.Sheets[0].Cells[i, 2].Text = Convert.ToString(dr["TransCode"]);
                    FpSpread1.Sheets[0].Cells[i, 3].Text = Convert.ToString(dr["Name"]);
                    FpSpread1.Sheets[0].Cells[i, 4].Text = Convert.ToString(dr["HeaderName"]);
                    FpSpread1.Sheets[0].Cells[i, 5].Text = Convert.ToString(dr["LedgerName"]);
                    decimal amount = Convert.ToDecimal(dr["Amount"]);
                    // TransType '1' amounts go to the Receipt column and any other type to
                    // Payment, each summed on its own; e.g. a receipt of 100, a payment of 40 and
                    // a receipt of 60 give totals 160 and 40.
                    if (Convert.ToString(dr["TransType"]) == "1")
                    {
                        FpSpread1.Sheets[0].Cells[i, 6].Text = Convert.ToString(amount);
                        receipt = receipt + amount;
                    }
                    else
                    {
                        FpSpread1.Sheets[0].Cells[i, 7].Text = Convert.ToString(amount);
                        payment = payment + amount;
                    }
                }
                // The totals row is appended after the data, so its index is RowCount-1, e.g.
                // three data rows put the totals in row 3.
                FpSpread1.Sheets[0].RowCount++;
                int total = FpSpread1.Sheets[0].RowCount - 1;
                FpSpread1.Sheets[0].Cells[total, 0].Text = "Total";
                FpSpread1.Sheets[0].Cells[total, 6].Text = Convert.ToString(receipt);
                FpSpread1.Sheets[0].Cells[total, 7].Text = Convert.ToString(payment);
                FpSpread1.Visible = true;
                print.Visible = true;
            }
            else
            {
                // The popup shows both for an empty result and for a skipped query.
                pupdiv.Visible = true;
                lbl_alert.Text = "No Records Found";
            }
        }
        catch
        {

        }
    }
    #endregion
    #region Alert popup
    /// <summary>
    /// Closes the alert popup and clears its text.
    /// </summary>
    protected void btn_errorclose_Click(object sender, EventArgs e)
    {
        lbl_alert.Text = "";
        pupdiv.Visible = false;
    }
    #endregion
}
