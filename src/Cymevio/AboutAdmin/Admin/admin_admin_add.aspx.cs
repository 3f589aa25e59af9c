/*
 * Creates a new administrator account. After the session check, the first GET fills the managelist
 * check boxes with channel titles and codes from Admin_Channel, and later postbacks keep those
 * items through view state. On submit, Button1_Click joins the ticked channel codes into a comma
 * list and rejects a name that AddAdminExits reports as taken. It then stores the password as an
 * MD5 hash, passes everything to AddAdmin, and swaps TABLE1 for TABLE2 to show the outcome.
 */
namespace Cymevio.AboutAdmin.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using ZenreNia;

    

	/// <summary>
	/// admin_admin_add 的摘要说明。
	/// </summary>
	public class admin_admin_add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox count;
		protected System.Web.UI.WebControls.TextBox word;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.DropDownList power;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.CheckBoxList managelist;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Labelist;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		/// <summary>
		/// Return code of AddAdmin: 1 shows the success text, and any other value redirects to the
		/// login page.
		/// </summary>
		public int AddResult;
		/// <summary>
		/// Return code of AddAdminExits: 1 means the account name is already in use.
		/// </summary>
		public int result;
		public AboutAdminD channeltype=new AboutAdminD();
		private void Page_Load(object sender, System.EventArgs e)
		{
         // Requires the admincheck, adminchannel and adminpower entries to be set whenever adminj
         // is, since each is converted with ToString.
         if(Session["adminj"]!=null)
         {
          AboutCheck ac=new AboutCheck("XYZASP",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
         }
		else
         {
                Response.Redirect("../logine.aspx");
          }

			// Binding only on the first request keeps the user's ticks. Rebinding on a postback
			// would replace the items before Button1_Click reads their Selected state.
			if(!IsPostBack)
			{
				DataSet recset=channeltype.AdminChannelList("Admin_Channel");	
				managelist.DataSource=recset.Tables["Admin_Channel"].DefaultView;
				managelist.DataTextField=recset.Tables["Admin_Channel"].Columns["ChannelTitle"].ToString();
				managelist.DataValueField=recset.Tables["Admin_Channel"].Columns["ChannelCode"].ToString();
				managelist.DataBind();
			}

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			TABLE1.Visible=false;
			TABLE2.Visible=true;

			int i;
			// Collects the checked channel codes, each followed by a comma. For example, ticking
			// codes 2 and 5 appends "2,5,", and the block below strips the last comma to give
			// "2,5".
			for(i=0;i<managelist.Items.Count;i++)
			if(managelist.Items[i].Selected==true)
			{Labelist.Text=Labelist.Text+managelist.Items[i].Value+",";}
			
			int j;

			if(Labelist.Text!="")
			{
				j=Labelist.Text.Length;
				Labelist.Text=Labelist.Text.Substring(0,j-1);
			}
			else
				Labelist.Text="";
			
			// A taken name ends the response after the alert script, so the insert below never
			// runs for it.
			result=channeltype.AddAdminExits(count.Text.Trim());
            if(result==1)
            {
               Response.Write("<script>alert('此用户名已经存在!');history.back();</script>");
               Response.End();
            }

            string mwrod;
            mwrod=FormsAuthentication.HashPasswordForStoringInConfigFile(word.Text.Trim(),"MD5");


            // Power is the dropdown's selected value parsed as an integer, so every item value in
            // that list must be numeric.
            AddResult=channeltype.AddAdmin(count.Text.Trim(),mwrod,email.Text.Trim(),Convert.ToInt32(power.SelectedValue.Trim()),Labelist.Text.Trim());
            if(AddResult==1)
               Label6.Text="管理员添加成功，";
			else
				Response.Redirect("../login.aspx");
		}
	}
}
