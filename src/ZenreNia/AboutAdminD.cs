/*
 * Wraps the Admin_Infor and Admin_channel queries used for admin sign-in, listing, editing,
 * deletion and password reset, all run through the inherited DBclass1 helpers. Lookups return 1 or
 * 0 from ExecScalar according to whether a row came back. Writes return 1 once ExecuteSql finishes
 * without throwing. Lists come back as DataSets whose table takes the caller's name, and the
 * queries that read, edit or delete admins filter out the account named '系统站长'.
 */
using System.Web;
using System.Data;
using System.Data.OleDb;
using jalrilin;
namespace ZenreNia
{
	/// <summary>
	/// AbountAdmin数据库访问对象
	/// </summary>
	public class AboutAdminD :DBclass1
	{
		public AboutAdminD()
		{
			// Needs a live HttpContext. OpenDebug keeps the response writer only when debugging is
			// switched on in DBclass1.
			OpenDebug(HttpContext.Current.Response.Output);
		}

		//验证管理员用户名密码
		public int SelectUsernameA(string username,string userpass)
		{
			// A row comes back when the name matches and the password equals either AdminWord or
			// AdminWordBy, so a valid pair gives 1 and anything else gives 0.
			OleDbCommand scmd=new OleDbCommand("Select AdminCount from Admin_Infor where AdminCount=? and (AdminWord=? or AdminWordBy=?)");
			// OleDb binds '?' placeholders by position, not by name, so these values must be added
			// in placeholder order; a null value becomes an empty string.
			scmd.Parameters.AddWithValue("@AdminCount",username==null?"":username);
			scmd.Parameters.AddWithValue("@AdminWord",userpass==null?"":userpass);
			scmd.Parameters.AddWithValue("@AdminWordBy",userpass==null?"":userpass);
			return ExecScalar(scmd);
		}

		//查询管理员列表
		public DataSet AdminList(string tablename)
		{
			string sqlstr = @"Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminManage,AdminLastLogin,AdminLastLoginIp,AdminPower from Admin_Infor where AdminCount<>'系统站长' order by AdminId Asc";
			return ExecuteSqlDs(sqlstr,tablename);
		}


		//查询管理员资料
		public DataSet AdminEdit(int AdminIdA,string tablename)
		{
			string sqlstr = @"Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage,AdminLastLogin,AdminLastLoginIp from Admin_Infor where AdminCount<>'系统站长' and AdminId="+AdminIdA+" ";
			return ExecuteSqlDs(sqlstr,tablename);
		}

		//查询管理员频道及类别列表
		public DataSet AdminChannelList(string tablename)
		{
			// Only rows with a nonzero ChannelParent are returned, so top-level channels are left
			// out.
			string sqlstr = @"Select ChannelId,ChannelTitle,ChannelCode  from Admin_channel where ChannelParent<>0 order by ChannelParent Asc";
			return ExecuteSqlDs(sqlstr,tablename);
		}


		//添加管理员
		public int AddAdminExits(string AdminCountA)
		{
			OleDbCommand scmd=new OleDbCommand("Select AdminCount from Admin_Infor where AdminCount=?");
			scmd.Parameters.AddWithValue("@AdminCount",AdminCountA==null?"":AdminCountA);
			return ExecScalar(scmd);
		}

		public int  AddAdmin(string AdminCountA,string AdminWordA,string AdminEmailA,int AdminPowerA,string AdminManageA)
		{
			int result = 0;
			// AdminPowerA is written into the text as a number, so the four parameters fill the
			// remaining '?' placeholders in order: name, password, email, manage.
			OleDbCommand scmd=new OleDbCommand("Insert into Admin_Infor(AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage)"+
				"values(?,?,?,"+AdminPowerA+",?)");
			scmd.Parameters.AddWithValue("@AdminCount",AdminCountA==null?"":AdminCountA);
			scmd.Parameters.AddWithValue("@AdminWord",AdminWordA==null?"":AdminWordA);
			scmd.Parameters.AddWithValue("@AdminEmail",AdminEmailA==null?"":AdminEmailA);
			scmd.Parameters.AddWithValue("@AdminManage",AdminManageA==null?"":AdminManageA);
			result=ExecuteSql(scmd);
			if(result==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		//修改管理员
		public int  EditAdmin(string AdminWordA,string AdminEmailA,int AdminPowerA,string AdminManageA,int AdminIdA)
		{
			int result = 0;
			// Power and id go into the text as numbers, leaving three placeholders for password,
			// email and manage, in that order.
			OleDbCommand scmd=new OleDbCommand("update Admin_Infor set AdminWord=?,"+
				"AdminEmail=?,AdminPower="+AdminPowerA+",AdminManage=? where AdminId="+AdminIdA+"");
			scmd.Parameters.AddWithValue("@AdminWord",AdminWordA==null?"":AdminWordA);
			scmd.Parameters.AddWithValue("@AdminEmail",AdminEmailA==null?"":AdminEmailA);
			scmd.Parameters.AddWithValue("@AdminManage",AdminManageA==null?"":AdminManageA);
			result=ExecuteSql(scmd);
			if(result==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		//删除管理员
		public int DelAdminCount(string tablename)
		{
			// Counts the admins whose AdminPower is 2.
			string sqlstr = @"Select Count(AdminId) from Admin_Infor where AdminPower=2";
			return ExecuteCount(sqlstr);
		}

		public DataSet DelAdminDetail(int AdminIdA,string tablename)
		{
			// An empty table here means the id is missing or belongs to the protected account.
			string sqlstr = @"Select AdminPower from Admin_Infor where AdminCount<>'系统站长' and AdminId="+AdminIdA+" ";
			return ExecuteSqlDs(sqlstr,tablename);
		}

		public int  DelAdmin(int AdminIdA)
		{
			int result = 0;
			// The name filter keeps the protected account from being removed even by its id.
			// ExecuteSql returns 1 whether or not a row matched.
			string mySql="Delete from Admin_Infor where AdminId="+AdminIdA+" and AdminCount<>'系统站长' ";    
			result=ExecuteSql(mySql);
			if(result==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		//找回密码
		public int  EditPass(string AdminCountA,string AdminWordA)
		{
			int result = 0;
			// Clearing AdminWordBy means that after a reset only the new AdminWord passes
			// SelectUsernameA.
			OleDbCommand scmd=new OleDbCommand("update Admin_Infor set AdminWord=?,"+
				"AdminWordBy='' where AdminCount=? ");
			scmd.Parameters.AddWithValue("@AdminWord",AdminWordA==null?"":AdminWordA);
			scmd.Parameters.AddWithValue("@AdminCount",AdminCountA==null?"":AdminCountA);
			result=ExecuteSql(scmd);
			if(result==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}


	}
}
