/*
 * Lets an administrator manage pictures and picture categories stored in an Access .mdb file, read
 * through the Jet OLE DB provider. Page_Load turns away requests that lack the session flag, then
 * uses the action query value to show one of four panels. databind reloads both grids from the pic
 * and piclb tables, and every grid or button handler calls it again after changing edit, page or
 * row state. The upload handlers build a thumbnail with GetThumbnailImage and save both files
 * under the configured folder before writing their paths to the pic table. Each database step
 * opens its own connection from GreatConn and closes it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace jalrilin.admin
{
	/// <summary>
	/// admin_pic 的摘要说明。
	/// </summary>
	public partial class admin_pic : System.Web.UI.Page
	{
		/// <summary>
		/// Page_Load shows exactly one of Panel1, Panel2, Panel4 and Panel5 for a given action;
		/// DataGrid1 lists pictures and piclbdatagrid lists categories.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button tianjia;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.TextBox picname;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.TextBox tx1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.DropDownList piclb;
		protected System.Web.UI.WebControls.DataGrid piclbdatagrid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
	

	protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		/// <summary>
		/// Runs on every request, but it switches panels and binds data only on the first GET; on
		/// postbacks, panel state comes from view state and each handler rebinds for itself.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//验证是否为合法用户
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				// A request without the expected session value is sent to error.aspx. Redirect
				// ends the response, so none of the code below runs for it.
				string xinxi="您不是管理员";
					Response.Redirect("error.aspx?xinxi='"+xinxi+"'");
			}
			if (!IsPostBack)
			{
	
				//初始化
				string action;
				action=Request.QueryString["action"];
				//新添加
				if(action=="newpic")
				{
					// The category dropdown for the add form is filled from a live reader. Its
					// value is piclb_id, but tianjia_Click stores the selected item's text, not
					// its value.
					OleDbConnection conn=GreatConn();
					conn.Open();
					OleDbCommand cmd=new OleDbCommand("select * from piclb",conn);
					OleDbDataReader dr=cmd.ExecuteReader();
					piclb.DataTextField="piclb_name";
					piclb.DataValueField="piclb_id";
					piclb.DataSource=dr;
					piclb.DataBind();
					databind();
					dr.Close();
					cmd.Dispose();
					conn.Close();
			
					//显示图片添加界面
					Panel4.Visible=false;
					Panel5.Visible=false;
					Panel1.Visible=false;
					Panel2.Visible=true;
					// Also sets every child control of the panel to visible, together with the
					// panel itself.
					for(int i=0;i<Panel2.Controls.Count;i++){Panel2.Controls[i].Visible=true;}
				}
				//图片管理--新加部分不可能在第一次打开时显示
				if(action=="pic")
				{
					Panel5.Visible=false;
					Panel4.Visible=false;
					Panel2.Visible=false;
					Panel1.Visible=true;
					for(int i=0;i<Panel1.Controls.Count;i++){Panel1.Controls[i].Visible=true;}
				}
				//新添加图片类别
				if(action=="newpiclb")
				{
			
					Panel1.Visible=false;
					Panel2.Visible=false;
					Panel4.Visible=false;
					Panel5.Visible=true;
					for(int i=0;i<Panel5.Controls.Count;i++){Panel5.Controls[i].Visible=true;}
				}
				//显示图片类别界面
				if(action=="piclb")
				{
					Panel1.Visible=false;
					Panel2.Visible=false;
					Panel5.Visible=false;
					Panel4.Visible=true;
					for(int i=0;i<Panel4.Controls.Count;i++){Panel4.Controls[i].Visible=true;}
				}
				//图像管理
				databind();
			}
		
	
		}
		/// <summary>
		/// Fills one DataSet with two tables, each from its own adapter, and binds both grids on
		/// every call. The grid's CurrentPageIndex and EditItemIndex decide which rows and which
		/// edit row appear.
		/// </summary>
		private void databind()
		{
			//创建GreatConn实例
			OleDbConnection conn=GreatConn();
			conn.Open();
			//图像管理panel
			OleDbCommand cmd=new OleDbCommand("select pic_id,pic_name,pic_lb,spic_path from pic order by pic_id desc",conn);
			OleDbDataAdapter adp=new OleDbDataAdapter();
			adp.SelectCommand=cmd;
			//图像类别管理panel
			OleDbCommand cmd2=new OleDbCommand("select * from piclb",conn);
			OleDbDataAdapter adp2=new OleDbDataAdapter();
			adp2.SelectCommand=cmd2;
			DataSet ds=new DataSet();
			adp.Fill(ds,"pic");
			adp2.Fill(ds,"piclb");
			DataGrid1.DataSource=ds.Tables["pic"];
			// DataKeyField must be set before binding, because the handlers read
			// DataKeys[ItemIndex] to get the pic_id of the clicked row.
			DataGrid1.DataKeyField="pic_id";
			DataGrid1.DataBind();
			piclbdatagrid.DataSource=ds.Tables["piclb"];
			piclbdatagrid.DataKeyField="piclb_id";
			piclbdatagrid.DataBind();
			cmd.Dispose();		
			conn.Close();
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the handlers, including Page_Load, before base.OnInit, so
		/// they are in place when the page events fire.
		/// </summary>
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.tianjia.Click += new System.EventHandler(this.tianjia_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.piclbdatagrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.piclbdatagrid_PageIndexChanged);
			this.piclbdatagrid.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.piclbdatagrid_CancelCommand);
			this.piclbdatagrid.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.piclbdatagrid_EditCommand);
			this.piclbdatagrid.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.piclbdatagrid_UpdateCommand);
			this.piclbdatagrid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.piclbdatagrid_DeleteCommand);
			this.piclbdatagrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.piclbdatagrid_ItemDataBound);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// The grid shows the new page only after it is bound again, so databind must follow the
		/// index change.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			//行索引设为当前页索引
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			//刷新表格数据
			databind();
		}

		/// <summary>
		/// Setting EditItemIndex and rebinding makes that row render with its edit template, which
		/// triggers the ItemDataBound logic below.
		/// </summary>
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//行索引设为选定行索引
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			//刷新表格数据
			databind();
		}

		/// <summary>
		/// Runs for each bound row. Only the row being edited gets its DropDownList1 filled with
		/// every category from piclb.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//编辑行:填充图片类别,选中该图片原来的类别
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				DropDownList ddl=(DropDownList)e.Item.FindControl("DropDownList1");
				OleDbConnection conn=GreatConn();
				conn.Open();
				OleDbCommand cmd=new OleDbCommand("select * from piclb",conn);
				OleDbDataReader dr=cmd.ExecuteReader();
				ddl.DataTextField="piclb_name";
				ddl.DataValueField="piclb_id";
				ddl.DataSource=dr;
				ddl.DataBind();
				dr.Close();
				cmd.Dispose();
				conn.Close();
				// pic_lb holds a category name, so the match is by text. If no item has that text,
				// nothing is marked selected and the list shows its first item.
				ListItem li=ddl.Items.FindByText(Convert.ToString(DataBinder.Eval(e.Item.DataItem,"pic_lb")));
				if(li!=null)
					li.Selected=true;
			}
		}

		/// <summary>
		/// Reads the stored path first, deletes the image and its thumbnail from disk, then deletes
		/// the row. Both commands use the grid's DataKeys value for the clicked row.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			//删除文件
			OleDbCommand cmdsel=new OleDbCommand("select pic_path from pic where pic_id=@id",conn);
			cmdsel.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));			
			cmdsel.Parameters["@id"].Value=this.DataGrid1.DataKeys[e.Item.ItemIndex];
			string picpath=Convert.ToString(cmdsel.ExecuteScalar());
			string picpath2=Server.MapPath("..\\"+picpath);
			string picpath1=Server.MapPath("..\\"+Path.ChangeExtension(picpath,null)+"_thumb.gif");
			//删除与图像对应的略缩图
			if(File.Exists(picpath2))
				File.Delete(picpath2);
			if(File.Exists(picpath1))
				File.Delete(picpath1);
			cmdsel.Dispose();
			//从数据源中删除数据
			String strSQL="delete from pic where pic_id=@id";
			
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));			
			cmd.Parameters["@id"].Value=this.DataGrid1.DataKeys[e.Item.ItemIndex];
			cmd.ExecuteNonQuery();
			cmd.Dispose();
		
			conn.Close();	
			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// Items.Count still holds the rows shown before the delete, so a count of 1 means the
			// current page is now empty.
			databind();
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//恢复默认值
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Updates one picture row. The old file paths are kept unless the request carries a named
		/// file; in that case the files are saved again and the stored paths are replaced.
		/// </summary>
		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//略缩图 宽
			int ThumbWidth=Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["intFeThumbWidth"]);
			//定义图像
			System.Drawing.Image picSmall,picNormal;
			//图片保存路径
			string strSavepath="../"+System.Configuration.ConfigurationSettings.AppSettings["strFePicSavePath"];
			//略缩图保存格式
			string strThumbFormat=System.Configuration.ConfigurationSettings.AppSettings["strFePicThumbFormat"];
			OleDbConnection theConnection=GreatConn();
			theConnection.Open();
			// Loads the row's current paths so they can be written back unchanged when no new file
			// is uploaded.
			OleDbCommand theCmd=new OleDbCommand("select pic_path,spic_path from pic where pic_id=@id",theConnection);
				theCmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));			
				theCmd.Parameters["@id"].Value=this.DataGrid1.DataKeys[e.Item.ItemIndex];
				OleDbDataReader thedr=theCmd.ExecuteReader();
				thedr.Read();
			string picpath=Convert.ToString(thedr["pic_path"]);
			string spicpath=Convert.ToString(thedr["spic_path"]);
				thedr.Close();
			//判断上传文件是否为空
		if((Path.GetFileName(Request.Files[0].FileName)!=null)&&(Path.GetFileName(Request.Files[0].FileName)!="")){
		// The new stored paths come from the first posted file only. The thumbnail path always
		// ends in "_thumb.gif", whatever strThumbFormat says.
		try
		{ 
			picpath="up/"+Path.GetFileName(Request.Files[0].FileName);
			spicpath="up/"+Path.GetFileNameWithoutExtension(Request.Files[0].FileName)+"_thumb.gif";
			//遍历所有上传的文件
			for(int c=0;c<Request.Files.Count;c++)
			{
				//选中第c个文件
				HttpPostedFile theFile=Request.Files[c];
				//获得上传文件的文件名
				string strFilename=Path.GetFileName(theFile.FileName);
				string strFilename2=Path.GetFileNameWithoutExtension(theFile.FileName);
				//获得上传文件的扩展名
				string strExtname=Path.GetExtension(theFile.FileName).ToLower();
							
				//生成大小图像
				picNormal=System.Drawing.Image.FromStream(theFile.InputStream);
				// The thumbnail keeps the aspect ratio using integer arithmetic. For example, with
				// intFeThumbWidth 120 and an 800×600 image, the size is 120 × (120*600/800) =
				// 120×90.
				picSmall=picNormal.GetThumbnailImage(ThumbWidth,ThumbWidth*picNormal.Height/picNormal.Width,null,new IntPtr(0));
				//保存原始图像				
				switch (strExtname)
				{
					// Only .jpg, .gif and .png originals are saved. Any other extension matches no
					// case, so the original is not written, while the thumbnail below still is.
					case ".jpg"://保存为JPG格式
						picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Jpeg);
						break;
					case ".gif":
						picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Gif);
						break;
					case ".png":
						picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Png);
						break;
				}
				//保存略缩图
				switch (strThumbFormat)
				{
					case "jpg"://保存为JPG格式
						picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.jpg",ImageFormat.Jpeg);
						break;
					case "gif":
						picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.gif",ImageFormat.Gif);
						break;
					case "png":
						picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.png",ImageFormat.Png);
						break;
					// A missing or unknown strFePicThumbFormat falls back to a JPEG thumbnail.
					default:
						picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.jpg",ImageFormat.Jpeg);
						break;
				}
			}
		}
		catch(Exception x)
		{
			// The error message is written into the page, and execution continues to the database
			// update with the paths already assigned.
			Response.Write(x.Message);
		}
		}
			// TextBox1 and DropDownList1 come from the edit template. The category is stored by
			// its visible text, which matches how ItemDataBound selects it.
			TextBox ctr=(TextBox)e.Item.FindControl("TextBox1");
			string picname=ctr.Text;
			string piclb=((DropDownList)e.Item.FindControl("DropDownList1")).SelectedItem.Text;
			string id=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			string strSQL="update  pic set pic_name=@pic_name,pic_lb=@pic_lb,pic_path=@pic_path,spic_path=@spic_path where pic_id=@id";
			
			// OLE DB binds parameters by position, not by name, so the Add calls must follow the
			// order of the placeholders in strSQL.
			OleDbCommand cmd=new OleDbCommand(strSQL,theConnection);
			cmd.Parameters.Add(new OleDbParameter("@pic_name",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@pic_lb",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@pic_path",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@spic_path",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));
			cmd.Parameters["@pic_name"].Value=picname;
			cmd.Parameters["@pic_lb"].Value=piclb;
			cmd.Parameters["@pic_path"].Value=picpath;
			cmd.Parameters["@spic_path"].Value=spicpath;
			cmd.Parameters["@id"].Value=id;
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			theConnection.Close();

			DataGrid1.EditItemIndex=-1;
		
			databind();

		}

		/// <summary>
		/// Saves every posted file and its thumbnail, then inserts one pic row. The stored paths
		/// are built from the first file alone.
		/// </summary>
		private void tianjia_Click(object sender, System.EventArgs e)
		{
			//略缩图 宽
			int ThumbWidth=Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["intFeThumbWidth"]);
			//定义图像
			System.Drawing.Image picSmall,picNormal;
			//图片保存路径
			string strSavepath="../"+System.Configuration.ConfigurationSettings.AppSettings["strFePicSavePath"];
			//略缩图保存格式
			string strThumbFormat=System.Configuration.ConfigurationSettings.AppSettings["strFePicThumbFormat"];
			
			try
			{ 
				//遍历所有上传的文件
				for(int c=0;c<Request.Files.Count;c++)
				{
					//选中第c个文件
					HttpPostedFile theFile=Request.Files[c];
					//获得上传文件的文件名
					string strFilename=Path.GetFileName(theFile.FileName);
					string strFilename2=Path.GetFileNameWithoutExtension(theFile.FileName);
					//获得上传文件的扩展名
					string strExtname=Path.GetExtension(theFile.FileName).ToLower();
					//生成大小图像
					picNormal=System.Drawing.Image.FromStream(theFile.InputStream);
					// Thumbnail width comes from configuration, and the height is scaled from it
					// as in DataGrid1_UpdateCommand.
					picSmall=picNormal.GetThumbnailImage(ThumbWidth,ThumbWidth*picNormal.Height/picNormal.Width,null,new IntPtr(0));
					//保存原始图像
					switch (strExtname)
					{
						case ".jpg"://保存为JPG格式
							picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Jpeg);
							break;
						case ".gif":
							picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Gif);
							break;
						case ".png":
							picNormal.Save(Server.MapPath(strSavepath)+strFilename,ImageFormat.Png);
							break;
					}
					//保存略缩图
					switch (strThumbFormat)
					{
						case "jpg"://保存为JPG格式
							picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.jpg",ImageFormat.Jpeg);
							break;
						case "gif":
							picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.gif",ImageFormat.Gif);
							break;
						case "png":
							picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.png",ImageFormat.Png);
							break;
						default:
							picSmall.Save(Server.MapPath(strSavepath)+strFilename2+"_thumb.jpg",ImageFormat.Jpeg);
							break;
					}
				}
			}
			catch(Exception x)
			{
				// The whole exception is written to the page. The insert below still runs even if
				// saving threw.
				Response.Write(x);
			}
			//生成上传的图像路径 
			string picpath="";
			//生成上传图像的略缩图路径
			string spicpath="";
			//判断上传文件是否为空
			if((Path.GetFileName(Request.Files[0].FileName)!=null)&&(Path.GetFileName(Request.Files[0].FileName)!=""))
			{
				// If the first file input was left empty, both paths stay as empty strings and are
				// stored that way.
				picpath="up/"+Path.GetFileName(Request.Files[0].FileName);
				spicpath="up/"+Path.GetFileNameWithoutExtension(Request.Files[0].FileName)+"_thumb.gif";

			}
			// pic_tj is stored as the text "1" or "0", taken from CheckBox1.
			string pictj="";//获取图像推荐
			if(CheckBox1.Checked)
				pictj="1";
			else
				pictj="0";
			string picname=this.picname.Text;//获取图像名称
			string piclb=this.piclb.SelectedItem.Text;//所类
			//创建OleDb对象
			OleDbConnection conn=GreatConn();
			conn.Open();
			
			// The five parameters are added in the same order as the VALUES list, as positional
			// OLE DB binding requires.
			string strSQL="insert into pic (pic_name,pic_lb,pic_path,spic_path,pic_tj) values (@pic_name,@pic_lb,@pic_path,@spic_path,@pic_tj)";
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			cmd.Parameters.Add(new OleDbParameter("@pic_name",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@pic_lb",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@pic_path",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@spic_path",OleDbType.VarWChar));
			cmd.Parameters.Add(new OleDbParameter("@pic_tj",OleDbType.VarWChar));
			cmd.Parameters["@pic_name"].Value=picname;
			cmd.Parameters["@pic_lb"].Value=piclb;
			cmd.Parameters["@pic_path"].Value=picpath;
			cmd.Parameters["@spic_path"].Value=spicpath;
			cmd.Parameters["@pic_tj"].Value=pictj;
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			conn.Close();
		
			// After the insert, the page rebinds and switches from the add form (Panel2) to the
			// picture list (Panel1).
			databind();
			this.Panel1.Visible=true;
			this.Panel2.Visible=false;
			for(int i=0;i<this.Panel1.Controls.Count;i++){Panel1.Controls[i].Visible=true;}
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}

		/// <summary>
		/// Inserts one category with the typed name. The name is not checked for being empty or a
		/// duplicate.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			//获取输入文本框的值
			string classname=tx1.Text;
			//创建GreatConn对象
			OleDbConnection conn=GreatConn();
			conn.Open();
			//创建字符串--增加图像-类别
			string strSQL="insert into piclb (piclb_name) values (@piclb_name)";
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			cmd.Parameters.Add(new OleDbParameter("@piclb_name",OleDbType.VarWChar));
			cmd.Parameters["@piclb_name"].Value=classname;
			//添加
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			conn.Close();
			databind();
			// The redirect reloads the page as a fresh GET with action=piclb, so Page_Load shows
			// the category panel with the new row.
			Response.Redirect("admin_pic.aspx?action=piclb");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			//删除原来的数据
			OleDbConnection conn=GreatConn();
			conn.Open();
			String strSQL="delete from piclb where piclb_id=@id";
			
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));			
			
			CheckBox ctr;
			int n=0;
			foreach (DataGridItem i in piclbdatagrid.Items)
			{
				ctr=(CheckBox)i.FindControl("ch1");
				if(ctr.Checked)
				{
					cmd.Parameters["@id"].Value=this.piclbdatagrid.DataKeys[i.ItemIndex];
					cmd.ExecuteNonQuery();
					n++;
				}
			}
			cmd.Dispose();
			conn.Close();	
			//删除了末页的全部行:回到前一页
			if(piclbdatagrid.Items.Count==n&&piclbdatagrid.CurrentPageIndex>0)
				piclbdatagrid.CurrentPageIndex--;
			// For example, if a page showed 3 rows and all 3 were ticked, n equals Items.Count, so
			// the grid steps back one page before it is bound again.
			databind();
		}

		private void piclbdatagrid_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//恢复默认值
			piclbdatagrid.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Deletes a single category by key. Picture rows that store this category's name are not
		/// changed.
		/// </summary>
		private void piclbdatagrid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//删除原来的数据
			OleDbConnection conn=GreatConn();
			conn.Open();
			String strSQL="delete from piclb where piclb_id=@id";
			
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));			
			cmd.Parameters["@id"].Value=this.piclbdatagrid.DataKeys[e.Item.ItemIndex];
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			conn.Close();	
			//删除了末页仅有的一行:回到前一页
			if(piclbdatagrid.Items.Count==1&&piclbdatagrid.CurrentPageIndex>0)
				piclbdatagrid.CurrentPageIndex--;
			databind();
		}

		private void piclbdatagrid_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			piclbdatagrid.EditItemIndex=e.Item.ItemIndex;
			//刷新表格数据
			databind();
		}

		private void piclbdatagrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			//行索引设为当前页索引
			piclbdatagrid.CurrentPageIndex=e.NewPageIndex;
			//刷新表格数据
			databind();
		}

		private void piclbdatagrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		/// <summary>
		/// Saves the edited category name, leaves edit mode and rebinds the grid.
		/// </summary>
		private void piclbdatagrid_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			String strSql="UPDATE piclb SET piclb_name=@piclb_name where piclb_id=@id";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			// @piclb_name is added before @id to match the placeholder order in strSql; the order
			// in which values are assigned does not matter.
			cmd.Parameters.Add(new OleDbParameter("@piclb_name",OleDbType.VarChar,50));	
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer ,4));	
			cmd.Parameters["@id"].Value=this.piclbdatagrid.DataKeys[e.Item.ItemIndex].ToString();
			// Cells[1].Controls[0] is the text box that the grid's column shows in edit mode.
			cmd.Parameters["@piclb_name"].Value=((TextBox)e.Item.Cells[1].Controls[0]).Text;
			cmd.ExecuteNonQuery();
			piclbdatagrid.EditItemIndex=-1;

			cmd.Dispose();
			conn.Close();
			databind();
		}

		/// <summary>
		/// Reloads the page as a GET so Page_Load shows the category panel.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("admin_pic.aspx?action=piclb");
		}

		/// <summary>
		/// Reloads the page as a GET so Page_Load shows the picture panel.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("admin_pic.aspx?action=pic");
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

		}
		/// <summary>
		/// Returns an unopened connection to ../mdb/wxy.Mdb, with the path resolved relative to
		/// this page. Callers open it and close it.
		/// </summary>
		public OleDbConnection GreatConn()
		{
			String connstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection objconn=new OleDbConnection(connstr);
			return objconn;
		}
	}
}
