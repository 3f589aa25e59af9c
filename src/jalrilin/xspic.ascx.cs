/*
 * Shows one picture record from an Access database as two links to showpic.aspx: one with the
 * picture's name as text, one showing its thumbnail image. The host sets PicID before Load.
 * Page_Load then gets a connection from GreatConn, looks up that id in the pic table, and fills
 * both hyperlinks only if a row is found.
 */
namespace jalrilin {
    using System;
    using System.Data.OleDb;
    using System.Drawing.Imaging;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;


	public class xspic : UserControl {

		string picID = "";

		
		public string PicID {
			set { picID = value.ToString(); }
		}
		
		private void Page_Load(object sender, System.EventArgs e) {
			// An unset or blank id falls back to picture 40.
			if (picID == null || picID.Trim() == "") picID = "40";
			OleDbConnection conn = GreatConn();
			conn.Open();
			OleDbCommand cmd = new OleDbCommand("select pic_id,pic_name,pic_path from pic where pic_id=?",conn);
			cmd.Parameters.AddWithValue("@pic_id", Convert.ToInt32(picID));
			OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read()) {
				this.HyperLink1.Text = Convert.ToString(dr["pic_name"]);
				string path = Convert.ToString(dr["pic_path"]);
				// Drops the last four characters, such as a ".jpg" extension, and appends
				// "_thumb.gif", so "img/a.jpg" becomes "img/a_thumb.gif".
				this.HyperLink2.ImageUrl = path.Substring(0, path.Length - 4)+"_thumb.gif";
				this.HyperLink1.NavigateUrl = "showpic.aspx?id=" + picID;
				this.HyperLink2.NavigateUrl = "showpic.aspx?id="+ picID;
			}
			dr.Close();
			cmd.Dispose();
			conn.Close();
		}
		//专门用于数据库的连接函数.
		public OleDbConnection GreatConn() {
			string connectionString = "provider=Microsoft.jet.OLEDB.4.0;data Source="+ Server.MapPath("mdb/wxy.Mdb") +";"; 
			OleDbConnection objConnection = new OleDbConnection( connectionString);
			return objConnection;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
	}
}
