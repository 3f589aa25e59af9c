/*
 * Counts a visit once per browser session and records it in an Access database. Page_Load runs
 * through the Load event that OnInit and InitializeComponent attach. It checks a marker cookie,
 * then works out the client IP, its numeric form and its location, the referring source, the
 * browser and the operating system. It then updates daily, total, yearly, monthly and per-category
 * tallies and overwrites the oldest row of a recent-visitor table. The nested User class parses
 * the User-Agent header, and GreatConn builds the connection that Page_Load opens and closes
 * around every query.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.OleDb;
using System.Text;

using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Cymevio.AboutAdminData
{
    /// <summary>
    /// A new instance is created for each request, so the public fields start empty each time and
    /// are filled only when a visit is counted.
    /// </summary>
    public class sitecounter : System.Web.UI.UserControl
    {
        public string VisitedIP;
        public string VisitedAddress;
        public string VisitedIplocal;
        public string VisitedMethod;
        public string VisitedRefer;
        public string VisitedIe;
        public string VisitedSystem;
        public int AddResult;
        public int EditResult;
        public int Cyear;
        public int Cmonth;
        public int Cday;
        public int CountMonth;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The cookie gets no expiry, so it lasts for the browser session; while it is present
            // nothing below runs and every public field keeps its default.
            if (Request.Cookies["havecount"] == null)
            {
                Response.Cookies["havecount"].Value = "yes";

                #region IP
                // When a Via header shows a proxy, the first comma-separated entry of
                // X-Forwarded-For is taken, falling back to REMOTE_ADDR; otherwise REMOTE_ADDR is
                // used directly.
                if (Request.ServerVariables["HTTP_VIA"] != null) VisitedIP = (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"]).Split(',')[0].Trim();
                else if (Request.ServerVariables["HTTP_VIA"] != null) VisitedIP = (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"]).Split(',')[0].Trim();
                else VisitedIP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                #endregion

                #region 统计IP地址
                StringBuilder countR = new StringBuilder();
                string[] IPsplit;
                IPsplit = VisitedIP.Split('.');
                foreach (string s in IPsplit)
                {
                    if (s.Length == 1)
                    {
                        countR.Append("00");
                        countR.Append(s);
                        countR.Append(".");
                    }
                    if (s.Length == 2)
                    {
                        countR.Append("0");
                        countR.Append(s);
                        countR.Append(".");
                    }
                    if (s.Length == 3)
                    {
                        countR.Append(s);
                        countR.Append(".");
                    }
                }
                // IPv6 addresses, or any result shorter than the 15-character padded form, fall
                // back to all zeros; otherwise the trailing dot is cut off. The fixed offsets
                // below depend on exactly this layout.
                string IP = (VisitedIP.IndexOf(':') >= 0 || countR.Length < 15 ? "000.000.000.000" : countR.ToString().Substring(0, 15)).Trim();
                string IP1 = IP.Substring(0, 3);
                string IP2 = IP.Substring(4, 3);
                string IP3 = IP.Substring(8, 3);
                string IP4 = IP.Substring(12, 3);
                double IPrecord = Convert.ToInt64(IP1) * 256 * 256 * 256 + Convert.ToInt32(IP2) * 256 * 256 + Convert.ToInt32(IP3) * 256 + Convert.ToInt32(IP4) - 1;
                #endregion

                #region 统计IP登陆次数
                // Today as an integer in yyyyMMdd form, which is the key of the per-day row.
                int Countday = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                // One connection serves every query below, and the outer finally closes it even on
                // an exception or redirect.
                OleDbConnection myConnection = GreatConn();
                myConnection.Open();

                try
                {
                string mySql = "select count(day_date) from count_day where day_date=" + Countday + "";
                OleDbCommand myCommand = new OleDbCommand(mySql, myConnection);
                int count = Convert.ToInt32(myCommand.ExecuteScalar());
                // No row for today means this is the first counted visit of the day, so a row
                // starting at 1 is inserted; otherwise the existing row is incremented.
                if (count == 0)
                {
                    mySql = "insert into count_day (day_date,day_visited) values ('" + Countday + "',1)";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.ExecuteNonQuery();
                }
                else
                {

                    mySql = "update count_day set day_visited=day_visited+1 where day_date=" + Countday + "";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.ExecuteNonQuery();
                }

                // A single running total lives in the row with count_id 1; if that row is missing,
                // the update changes nothing.
                mySql = "update count_count set count_count=count_count+1 where count_id=1";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.ExecuteNonQuery();
                #endregion
                #region 查看表里面的ip地址
                // Finds the range whose inclusive bounds ip1 and ip2 enclose the numeric address.
                mySql = "select top 1 city,country from ip_address where ip1<= " + IPrecord + " and ip2 >=" + IPrecord + "";
                myCommand = new OleDbCommand(mySql, myConnection);
                OleDbDataReader myReader = myCommand.ExecuteReader();
                try
                {
                    myReader.Read();
                    // With no matching range, VisitedAddress and VisitedIplocal stay null and are
                    // later stored as empty strings.
                    if (myReader.HasRows)
                    {
                        VisitedAddress = Convert.ToString(myReader["country"]);
                        // Country text longer than three characters is cut to its first two
                        // characters; text of up to three characters is kept whole.
                        if (VisitedAddress.Length > 3) VisitedAddress = VisitedAddress.Substring(0, 2);
                        VisitedIplocal = Convert.ToString(myReader["city"]);
                    }
                }
                catch (OleDbException myError)
                {
                    string myErrors = myError.Message;
                    // Response.Redirect ends the request by throwing, so the finally blocks still
                    // close the reader and the connection.
                    this.Response.Redirect("errorzy.aspx?xinxi='" + myErrors + "'");
                }
                finally
                {
                    // 确认阅读器已关闭
                    myReader.Close();

                }
                #endregion
                // Loopback and 192.168 addresses get a fixed reserved-address label in place of
                // any looked-up country, so they also fall into a single bucket in Count_Local.
                if (VisitedIP.StartsWith("127.0") || VisitedIP.StartsWith("192.168")) VisitedAddress = "保留IP地址";

                #region 访问来源
                // The referrer goes through ViewState and is read back as a Uri; with no referrer
                // the cast yields null and the direct-entry branch runs.
                this.ViewState["url"] = Request.UrlReferrer;
                Uri myrefurl = (Uri)this.ViewState["url"];
                if (this.ViewState["url"] != null)
                {
                    // Pairs of a host fragment and the source label recorded for it; each fragment
                    // is matched as a case-sensitive substring anywhere in the referrer URL.
                    string[,] indtmethod ={ {"sina.com.cn","新浪搜索"},{"sohu.com","搜狐搜索"},{"baidu.com","百度搜索"},{"online.sh.cn","上海热线"},
                                      {"163.com","网易搜索"},{"yahoo.com","Yahoo"},{"21cn.com","21cn搜索"},{"google.com","Google"},{"china.com","中华网"},{"3721.com","网络实名"},
                                      {"lycos.com","Lycos搜索"},{"fm365.com","FM365搜索"},{"tom.com","Tom搜索"},{"61.145.114.84","网络实名"},{"218.244.44.36","网络实名"},
                                      {"218.244.44.6","网络实名"},{"218.244.44.37","网络实名"}};
                    int i, j;
                    int x;
                    int y = indtmethod.GetLength(0);
                    // Every entry is tested and each hit overwrites VisitedMethod, so when several
                    // fragments occur in one URL, the one latest in the table wins.
                    for (x = 0; x < y; x++)
                        for (j = 0; j < 2; j++)
                        {
                            i = myrefurl.ToString().IndexOf(indtmethod[x, 0]);
                            if (i >= 0) VisitedMethod = indtmethod[x, 1];
                        }
                    // A referrer that matches no fragment gets the generic other-location label,
                    // and the full referrer URL is still kept.
                    if (VisitedMethod == null) VisitedMethod = "其他位置";
                    VisitedRefer = this.ViewState["url"].ToString();
                }
                else
                {
                    // A request with no referrer is recorded as a typed-in address with an empty
                    // referrer.
                    VisitedMethod = "域名输入";
                    VisitedRefer = "";
                }
                #endregion

                // Indexes 1 and 2 select the browser and operating-system parts of the User-Agent,
                // already mapped to display names.
                VisitedIe = User.Agent(1);
                VisitedSystem = User.Agent(2);
                #region 统计信息
                // Count_Visitor works as a fixed ring of recent visits: no row is inserted, and
                // the row with the oldest CountLogtime, lowest CountId on ties, is overwritten. An
                // empty table records nothing. The log time is stored as DateTime.Now.ToString(),
                // so its text follows the server culture.
                mySql = "update Count_Visitor set CountIp=?,CountLogtime=?,CountCountry=?,CountLocal=?,CountReferer=?,CountBrowser=?,CountOs=?,CountMethod=? where CountId=(select top 1 CountId from Count_Visitor order by CountLogtime asc,CountId asc)";
                myCommand = new OleDbCommand(mySql, myConnection);
                // OleDb binds ? placeholders by position, so these parameters must stay in the
                // same order as the columns in the SQL; null values are sent as empty strings.
                myCommand.Parameters.AddWithValue("?", VisitedIP ?? "");
                myCommand.Parameters.AddWithValue("?", DateTime.Now.ToString());
                myCommand.Parameters.AddWithValue("?", VisitedAddress ?? "");
                myCommand.Parameters.AddWithValue("?", VisitedIplocal ?? "");
                myCommand.Parameters.AddWithValue("?", VisitedRefer ?? "");
                myCommand.Parameters.AddWithValue("?", VisitedIe ?? "");
                myCommand.Parameters.AddWithValue("?", VisitedSystem ?? "");
                myCommand.Parameters.AddWithValue("?", VisitedMethod ?? "");
                myCommand.ExecuteNonQuery();
                #endregion

                #region //统计年月
                Cyear = Convert.ToInt32(DateTime.Now.ToString("yyyy"));
                Cmonth = Convert.ToInt32(DateTime.Now.ToString("MM"));
                Cday = Convert.ToInt32(DateTime.Now.ToString("dd"));
                CountMonth = Convert.ToInt32(DateTime.Now.ToString("yyyyMM"));
                mySql = "Select Count(CountYear) from Count_Year where CountYear=" + Cyear + "";
                myCommand = new OleDbCommand(mySql, myConnection);
                AddResult = Convert.ToInt32(myCommand.ExecuteScalar());
                // A row for the year is created the first time it is needed.
                if (AddResult == 0)
                {
                    mySql = "Insert into Count_Year(CountYear)";
                    mySql = mySql + "values(" + Cyear + ")";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.ExecuteNonQuery();
                }
                // Raises the column named CountM plus the unpadded month number, so a March visit
                // updates CountM3.
                mySql = "update Count_Year set CountM" + Cmonth + "=CountM" + Cmonth + "+1 ";
                mySql = mySql + " where CountYear=" + Cyear + "";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.ExecuteNonQuery();

                mySql = "Select Count(CountMonth) from Count_Month where CountMonth=" + CountMonth + "";
                myCommand = new OleDbCommand(mySql, myConnection);
                EditResult = Convert.ToInt32(myCommand.ExecuteScalar());
                if (EditResult == 0)
                {
                    mySql = "Insert into Count_Month(CountMonth)";
                    mySql = mySql + "values(" + CountMonth + ")";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.ExecuteNonQuery();
                }
                // The same scheme applies per month: the yyyyMM row is created if missing, and
                // CountD plus the unpadded day is raised, so the 7th updates CountD7.
                mySql = "update Count_Month set CountD" + Cday + "=CountD" + Cday + "+1 ";
                mySql = mySql + " where CountMonth=" + CountMonth + "";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.ExecuteNonQuery();
                #endregion
                #region  //统计浏览器
                // The browser, system, region and source tallies all follow one get-or-create
                // pattern: count rows with the key, insert a row holding only the key when there
                // are none, then increment Count_Count for that key.
                mySql = "Select Count(Count_Browser) from Count_Browser where Count_Browser=?";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedIe ?? "");
                Int32 CountXiu = Convert.ToInt32(myCommand.ExecuteScalar());
                if (CountXiu == 0)
                {
                    mySql = "Insert into Count_Browser (Count_Browser)";
                    mySql = mySql + "values(?)";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.Parameters.AddWithValue("?", VisitedIe ?? "");
                    myCommand.ExecuteNonQuery();
                }
                mySql = "update Count_Browser set Count_Count=Count_Count+1 where Count_Browser=? ";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedIe ?? "");
                myCommand.ExecuteNonQuery();
                #endregion
                #region  //统计系统
                mySql = "Select Count(Count_Os) from Count_Os where Count_Os=?";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedSystem ?? "");
                Int32 CountXOss = Convert.ToInt32(myCommand.ExecuteScalar());
                if (CountXOss == 0)
                {
                    mySql = "Insert into Count_Os (Count_Os)";
                    mySql = mySql + "values(?)";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.Parameters.AddWithValue("?", VisitedSystem ?? "");
                    myCommand.ExecuteNonQuery();
                }
                mySql = "update  Count_Os set Count_Count=Count_Count+1 where Count_Os=? ";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedSystem ?? "");
                myCommand.ExecuteNonQuery();
                #endregion
                #region  //统计地区
                // The region key is the country text after the reserved-address override, or an
                // empty string when the lookup found nothing.
                mySql = "Select Count(Count_Local) from Count_Local where Count_Local=?";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedAddress ?? "");
                Int32 CountLocal = Convert.ToInt32(myCommand.ExecuteScalar());
                if (CountLocal == 0)
                {
                    mySql = "Insert into Count_Local (Count_Local)";
                    mySql = mySql + "values(?)";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.Parameters.AddWithValue("?", VisitedAddress ?? "");
                    myCommand.ExecuteNonQuery();
                }
                mySql = "update  Count_Local set Count_Count=Count_Count+1 where Count_Local=? ";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedAddress ?? "");
                myCommand.ExecuteNonQuery();
                #endregion
                #region  //统计方式
                mySql = "Select Count(Count_Site) from Count_Site where Count_Site=?";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedMethod ?? "");
                Int32 CountSite = Convert.ToInt32(myCommand.ExecuteScalar());
                if (CountSite == 0)
                {
                    mySql = "Insert into Count_Site (Count_Site)";
                    mySql = mySql + "values(?)";
                    myCommand = new OleDbCommand(mySql, myConnection);
                    myCommand.Parameters.AddWithValue("?", VisitedMethod ?? "");
                    myCommand.ExecuteNonQuery();
                }
                mySql = "update  Count_Site set Count_Count=Count_Count+1 where Count_Site=? ";
                myCommand = new OleDbCommand(mySql, myConnection);
                myCommand.Parameters.AddWithValue("?", VisitedMethod ?? "");
                myCommand.ExecuteNonQuery();
                #endregion
                myCommand.Dispose();
                }
                finally
                {
                    myConnection.Close();
                }
            }
        }
        /// <summary>
        /// These helpers read the User-Agent of the current request through HttpContext.Current, so
        /// they only work while a request is being handled.
        /// </summary>
        public class User
        {
            /// <summary>
            /// This splits the User-Agent on ';' and takes part intNum (1 for the browser, 2 for
            /// the system), then trims it and strips the parentheses. For example, "Mozilla/4.0
            /// (compatible; MSIE 6.0; Windows NT 5.1)" gives "MSIE 6.0" and "Windows NT 5.1". The
            /// header gives an empty part when it has fewer parts.
            /// </summary>
            public static string Agent(int intNum)
            {
                // The appended ";;" guarantees at least three parts, so indexes 1 and 2 never go
                // out of range; a null User-Agent becomes just ";;" and yields empty parts. An
                // index above 2 can still go out of range.
                string strPara = (HttpContext.Current.Request.UserAgent + ";;").Split(';')[intNum].Trim().Replace("(", "").Replace(")", "");
                switch (intNum)
                {
                    case 1:
                        strPara = Browser(strPara);
                        break;
                    case 2:
                        strPara = System(strPara);
                        break;
                    // Any other index returns the cleaned part unmapped.
                    default:
                        break;
                }
                return strPara;
            }
            public static string System(string strPara)
            {
                string strSystem = null;
                // Only exact matches on these tokens are mapped to names; any other token,
                // including later Windows versions or an empty part, becomes the other-system
                // label.
                switch (strPara)
                {
                    case "Windows 4.10":
                        strSystem = "Windows 98";
                        break;
                    case "Windows 4.9":
                        strSystem = "Windows Me";
                        break;
                    case "Windows NT 5.0":
                        strSystem = "Windows 2000";
                        break;
                    case "Windows NT 5.1":
                        strSystem = "Windows XP";
                        break;
                    case "Windows NT 5.2":
                        strSystem = "Windows Server 2003";
                        break;
                    default:
                        strSystem = "其他系统";
                        break;
                }
                return strSystem;
            }
            public static string Browser(string strPara)
            {
                // Only the MSIE token is renamed, so MSIE 6.0 becomes Internet Explorer 6.0; any
                // other text passes through unchanged.
                string strBrowser = strPara.Replace("MSIE", "Internet Explorer");
                return strBrowser;
            }
        }
        public OleDbConnection GreatConn()
        {
            // Uses the Jet 4.0 OLE DB provider over an Access file, and MapPath resolves the
            // relative path against the current request's directory. The connection is returned
            // unopened, so the caller must open and close it.
            string connectionString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("mdb/wxy.Mdb") + ";";
            OleDbConnection myConnection = new OleDbConnection(connectionString);
            return myConnection;
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent attaches Page_Load before base.OnInit runs, so the counting
            // happens in this control's Load event.
            base.OnInit(e);
            
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
