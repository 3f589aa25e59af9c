/*
 * Overrides the upload click while keeping the parent's session check and table choice: it deletes
 * the recorded file when its name is not empty, clears the record, then returns to the list.
 */
namespace Cymevio.AboutAdmin.AdminImage
{
	using System;
	using System.IO;

	/// <summary>
	/// 删除附件并清除记录(页面检查与参数同 admin_news_fileup)
	/// </summary>
	public class admin_news_filedel : admin_news_fileup
	{
		protected override void Button1_Click(object sender, System.EventArgs e)
		{
			string filename=recordup.NewsListF(imageid,tablename,tablefield).Tables[tablename].Rows[0][1].ToString();
			if (filename!="")
				File.Delete(Server.MapPath("../../JianImages/"+imagefile+"/"+filename));
			recordup.NewsListFileE(imageid,tablename,tablefield);
			Response.Redirect("admin_news_file.aspx?id="+imageid+"&aboutype="+aboutype);
		}
	}
}
