/*
 * Edits an existing administrator chosen by the id query string. On the first GET, Page_Load reads
 * the record by column position into labels and inputs, selects the matching power entry, binds
 * the channel check boxes and ticks those listed in the record's comma-separated channel field.
 * Labels such as eid and eword keep their text in view state, so Button1_Click can still use the
 * record id and the old password hash on the postback. The click joins the ticked channels, keeps
 * or rehashes the password and saves through EditAdmin.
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
	/// admin_admin_edit 的摘要说明。
	/// </summary>
	public class admin_admin_edit : System.Web.UI.Page
	{
	
	
		public AboutAdminD recoredit=new AboutAdminD();
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label Labelist;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CheckBoxList managelist;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DropDownList power;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox word;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Label eid;
		protected System.Web.UI.WebControls.Label count;
		protected System.Web.UI.WebControls.Label eword;
		protected System.Web.UI.WebControls.Label Label7;
	

		private void Page_Load(object sender, System.EventArgs e)
		{

			if(Session["adminj"]!=null)
			{
				AboutCheck ac=new AboutCheck("XYZASP",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else
			{
				Response.Redirect("../logine.aspx");
			}

			if(!IsPostBack)
			{
				//声明管理员列表
				DataSet recset;
				//返回管理员所有资料
                recset=recoredit.AdminEdit(Convert.ToInt32(Request.QueryString["id"]),"Admin_Infor");
                // Columns are read by position: 0 id, 1 account name, 2 stored password hash, 3
                // email, 4 power, 5 channel codes. An id with no record leaves no row 0, and this
                // line throws.
                eid.Text=recset.Tables["Admin_Infor"].Rows[0][0].ToString();
				count.Text=recset.Tables["Admin_Infor"].Rows[0][1].ToString();
				eword.Text=recset.Tables["Admin_Infor"].Rows[0][2].ToString();
				email.Text=recset.Tables["Admin_Infor"].Rows[0][3].ToString();
          		//循环输出权限值
                int i;                
                // Selects the last power item whose value equals column 4. If none matches, the
                // dropdown keeps its default selection.
                for(i=0;i<=power.Items.Count-1;i++)
                {
		            if(power.Items[i].Value==recset.Tables["Admin_Infor"].Rows[0][4].ToString())
                    { 
						//输出该管理员所属权限
						power.SelectedIndex=i;
                    }
                }

			
				//返回栏目列表
				DataSet recset2=recoredit.AdminChannelList("Admin_Channel");	
				managelist.DataSource=recset2.Tables["Admin_Channel"].DefaultView;
				managelist.DataTextField=recset2.Tables["Admin_Channel"].Columns["ChannelTitle"].ToString();
				managelist.DataValueField=recset2.Tables["Admin_Channel"].Columns["ChannelCode"].ToString();
				managelist.DataBind();

				string strmanage;
				strmanage=recset.Tables["Admin_Infor"].Rows[0][5].ToString();
				int j;
				for(j=0;j<=managelist.Items.Count-1;j++)
				{
					int k;
					// Wrapping both sides in commas matches whole codes only. For a stored list
					// "12,3" the search text is ",12,3,", so code 3 (",3,") is found while code 1
					// (",1,") is not.
					k=(","+strmanage+",").IndexOf(","+managelist.Items[j].Value+",");
					if(k>=0)
					{
						managelist.Items[j].Selected=true;
					}
		
				}			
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
          int i;
          // Builds the channel list in the same way as the add page: ticked codes 1 and 4 become
          // "1,4", and with nothing ticked the text stays empty.
          for(i=0;i<managelist.Items.Count;i++)
            if(managelist.Items[i].Selected==true)
			{Labelist.Text=Labelist.Text+managelist.Items[i].Value+",";}

            int j=Labelist.Text.Length;
			if(j>0)
				Labelist.Text=Labelist.Text.Substring(0,j-1);	

		   TABLE1.Visible=false;
		   TABLE2.Visible=true;


		   string gword;

  
		   // A blank password box keeps the hash already stored, taken from eword. Otherwise the
		   // new text is hashed with MD5, as on the add page.
		   if(word.Text.Trim()=="")
           {
             gword=eword.Text.Trim();		   
            }
           else
            {
             string temp;
             temp=word.Text.Trim();
             gword=FormsAuthentication.HashPasswordForStoringInConfigFile(temp,"MD5");
             
            }

int i1;
// Argument order is: hash, email, numeric power, channel list, then the record id restored from
// eid.
i1=recoredit.EditAdmin(gword,email.Text.Trim(),Convert.ToInt32(power.SelectedValue.Trim()),Labelist.Text.Trim(),Convert.ToInt32(eid.Text.Trim()));
   if(i1==1)
   {
     Label6.Text="管理员编辑成功，";
     // Points the follow-up link back at this record's edit page.
     HyperLink2.NavigateUrl="admin_admin_edit.aspx?id="+eid.Text;
   }
   else
     Response.Redirect("../login.aspx");
	
	}

	}
}
