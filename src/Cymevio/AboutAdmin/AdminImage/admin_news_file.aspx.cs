/*
 * Shows the attached file of one record and links to upload, edit or delete it. The aboutype query
 * value picks the table, the key column and the image folder. NewsListF then returns the record
 * for the id query value. Whether that record's file column is empty decides between the file
 * panel and the upload table. LabelPic is rebuilt as an HTML table on every load.
 */
namespace Cymevio.AboutAdmin.AdminImage
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		admin_news_file 的摘要说明。
	/// </summary>
	public class admin_news_file : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label LabelPic;
		protected System.Web.UI.WebControls.Panel PanelImages;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
	

		//调用类
		public ZenreNia.AboutFileUp recordup = new ZenreNia.AboutFileUp();
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		
	//申明页面变量
	public int imageid;
	public string filename;
	public int maxnum;
	public string tablename;
	public string tablefield;
	public string imagefile;
	public string aboutype;

	private void Page_Load(object sender, System.EventArgs e)
	{
		// aboutype must be present, since ToString on a missing query value throws
		// NullReferenceException.
		aboutype=Request.QueryString["aboutype"].ToString();
		if (aboutype=="1")
		{
			tablename="News_List";
			tablefield="NewsId";
			imagefile="AboutNewsFile";
			maxnum=5;
		}
		if (aboutype=="2")
		{
			tablename="Prod_List";
			tablefield="ProdId";
			imagefile="ProdListFile";
			maxnum=1;
		}
		if (aboutype=="3")
		{
			tablename="Site_Winpop";
			tablefield="WinpopId";
			imagefile="WinpopFile";
			maxnum=1;
		}


		DataSet dsimage = recordup.NewsListF(Convert.ToInt32(Request.QueryString["id"]),tablename,tablefield);
		// Column 0 becomes imageid and column 1 the file name. Later links use imageid, not the
		// raw id query value: with aboutype 2 and column 0 holding 7, HyperLink2 points to
		// admin_news_fileup.aspx?id=7&aboutype=2.
		imageid = Convert.ToInt32(dsimage.Tables[tablename].Rows[0][0].ToString());
		filename = dsimage.Tables[tablename].Rows[0][1].ToString();
		HyperLink2.NavigateUrl="admin_news_fileup.aspx?id="+imageid+"&aboutype="+aboutype;
                // An empty file name hides the panel and shows TABLE1; any non-empty name does the
                // opposite.
                if (filename != "")
		{
			PanelImages.Visible = true;
			TABLE1.Visible=false;
		}
		else
		{
			PanelImages.Visible = false;	
			TABLE1.Visible=true;
		}

		// Hides the upload link once a file exists, so this page offers no upload while a file is
		// attached.
		if(filename != "") HyperLink2.Visible = false;
		LabelPic.Text = "<TABLE borderColor=#6595d6 cellSpacing=0 cellPadding=2 width=97% border=1>";
		LabelPic.Text += "<TR>";
		// The file name is HTML-encoded both in the link target and in the visible text, while
		// imagefile comes from the fixed mapping above.
		LabelPic.Text += "<TD width=50% align=center>文件浏览：<a href='../../JianImages/"+@imagefile+"/"+Server.HtmlEncode(filename)+"' target=_blank>"+Server.HtmlEncode(filename)+"</a> </TD>";
		              	  
		// The file name is URL-encoded for the delete link's query string, so spaces or ampersands
		// in it do not split the parameters.
		LabelPic.Text +="<TD width=30% align=left><a href=admin_news_fileedit.aspx?id="+imageid+"&aboutype="+aboutype+">[编辑]</a><a href=admin_news_filedel.aspx?id="+imageid+"&aboutype="+aboutype+"&filename="+Server.UrlEncode(filename)+">[删除]</a></TD>";
		LabelPic.Text += "</TR>";
		LabelPic.Text += "</TABLE>";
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
	///		设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{    
		this.Load += new System.EventHandler(this.Page_Load);

	}
#endregion


}
}
