/*
 * Drives the administrator login form. On first load it shows a random four-character code. On
 * submit, three server validators check that the name exists, that the MD5 hash of the password
 * matches that name's stored hash, and that the typed code equals the one shown. Button1_Click
 * acts only after validation passes: it marks the session as logged in and swaps Panel1 for
 * Panel2. Every database check opens its own connection from GreatConn and closes it afterwards.
 */
namespace jalrilin.admin
{
	using System;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	/// <summary>
	/// admin 的摘要说明。
	/// </summary>
	public class admin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Label suijishu;
		protected System.Web.UI.WebControls.TextBox yanzhengma;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox pwd;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form2;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// The code is made only on the first request. Postbacks keep the label's text from
				// view state, so CustomValidator4 compares against the same code the user saw.
				string suiji=RndNum(4);
				suijishu.Text=suiji;
			}
		}
		/// <summary>
		/// Builds a string of VcodeNum characters from the digits and lowercase letters. After the
		/// first pick, the generator is reseeded from the step number, the previous index and the
		/// clock ticks. If two picks in a row land on the same index, the whole string is started
		/// over, so no character ever repeats its neighbour.
		/// </summary>
		public string RndNum(int VcodeNum)
		{
			string Vchar="0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z"; 
			string [] VcArray=Vchar.Split(new Char[]{','});
			string VNum="";
			int t=-1;
			System.Random rand = new Random();
			for(int i=1;i<VcodeNum+1;i++)
			{
				if(t!=-1)
					rand=new System.Random(i*t*unchecked((int)DateTime.Now.Ticks));
				int t1=rand.Next(35);  
				if(t!=-1&&t==t1)
					return RndNum(VcodeNum);
				t=t1;
				VNum+=VcArray[t1];
			}
			return VNum;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
			this.CustomValidator3.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator3_ServerValidate);
			this.CustomValidator4.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator4_ServerValidate);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void CustomValidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			
			string name=args.Value.Trim();
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand cmd=new OleDbCommand("select count(*) from admin where admin_name=@name",conn);
			cmd.Parameters.Add(new OleDbParameter("@name",name));
			Int32 intCount=Convert.ToInt32(cmd.ExecuteScalar()) ;
			if(intCount>0)
				args.IsValid=true;
			else
				args.IsValid=false;
			conn.Close();

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
			  // Admin_admin's Page_Load lets the user in only when "denglu" holds this exact
			  // value.
			  Session["denglu"]="zhengque";
			  Session["name"]=name.Text;
              Panel1.Visible=false;
			  Panel2.Visible=true;
			}
		}

		private void CustomValidator3_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Hashed the same way as when accounts are saved, so the hex digest can be compared
			// with admin_password directly.
			string password=FormsAuthentication.HashPasswordForStoringInConfigFile(args.Value.Trim(),"MD5");
			// Queries only when the name check passed; otherwise this handler leaves args.IsValid
			// untouched.
			if(CustomValidator1.IsValid)
			{
				OleDbConnection conn=GreatConn();
				conn.Open();
				OleDbCommand cmd=new OleDbCommand("select count(*) from admin where admin_name=@name and admin_password=@password",conn);
				cmd.Parameters.Add(new OleDbParameter("@name",name.Text.Trim()));
				cmd.Parameters.Add(new OleDbParameter("@password",password));
				Int32 intCount=Convert.ToInt32(cmd.ExecuteScalar()) ;
				if(intCount>0)
					args.IsValid=true;
				else
					args.IsValid=false;
				conn.Close();
			}
		}

		private void CustomValidator4_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string s=args.Value;
            string ss=suijishu.Text;
			if(s==ss)
				args.IsValid=true;
			else
				args.IsValid=false;

		}
		public OleDbConnection GreatConn()
		{
			// Returns an unopened connection to the Jet database, with the path resolved relative
			// to this page; each caller opens and closes it.
			string dbstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection myconn=new OleDbConnection(dbstr);
			return myconn;
		}

	}
}
