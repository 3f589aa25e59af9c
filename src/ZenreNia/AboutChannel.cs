/*
 * Maintains a two-level channel tree in Admin_Channel, where ChannelParent 0 marks a top-level
 * channel and any other value is the ChannelId of its parent. Reads fill a DataSet table named by
 * the caller. Inserts and updates quote text through SqlText and return 1 only when the inherited
 * ExecuteSql yields exactly 1.
 */
using System;
using System.Web;

using System.Data;
using jalrilin;


namespace ZenreNia
{
	/// <summary>
	/// AboutChannel.
	/// </summary>
	public class AboutChannel :DBclass1
	{
		/// <summary>
		/// Construction needs a current HttpContext, because its Response writer is passed to
		/// OpenDebug.
		/// </summary>
		public AboutChannel()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		public  DataSet MainChannel(string tablename)
		{

			string sqlStr="Select  * from Admin_Channel where ChannelParent=0 order by ChannelOrder Asc";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		public  DataSet MainSChannel(int ChannelParentA,string tablename)
		{

			// Passing 0 lists the same top-level rows as MainChannel; any other id lists that
			// channel's children in ChannelOrder.
			string sqlStr="Select  * from Admin_Channel where ChannelParent="+ChannelParentA+" order by ChannelOrder asc ";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		public int AddChannelExits(string ChannelTitleA)
		{

			string sqlStr="Select ChannelTitle from Admin_Channel where ChannelTitle='"+SqlText(ChannelTitleA)+"'";
			// Exact-title lookup through the inherited ExecScalar, whose int result is returned
			// unchanged.
			return ExecScalar(sqlStr);
		}
		public DataSet MainChannelDetail(int ChannelIdA,string tablename)
		{

			string sqlStr="Select  ChannelId,ChannelTitle,ChannelOrder,ChannelCode,ChannelLink from Admin_Channel where ChannelId="+ChannelIdA+" ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int AddChannel(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA)
		{
			int retval=0;
			// ChannelLink and ChannelParent are left out of the column list; the S variants set
			// both for child channels.
			string sqlStr="Insert into Admin_Channel(ChannelTitle,ChannelOrder,ChannelCode)";
			sqlStr=sqlStr+"values('"+SqlText(ChannelTitleA)+"',"+ChannelOrderA+",'"+SqlText(ChannelCodeA)+"')";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int AddChannelS(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA,string ChannelLinkA,int ChannelParentA)
		{
			int retval=0;
			string sqlStr="Insert into Admin_Channel(ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent)";
			sqlStr=sqlStr+"values('"+SqlText(ChannelTitleA)+"',"+ChannelOrderA+",'"+SqlText(ChannelCodeA)+"','"+SqlText(ChannelLinkA)+"',"+ChannelParentA+")";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public int EditChannel(string ChannelTitleA,int ChannelOrderA,int ChannelIdA,string ChannelCodeA)
		{
			int retval=0;
			string sqlStr;
			sqlStr="update Admin_Channel set ChannelTitle='"+SqlText(ChannelTitleA)+"',ChannelOrder="+ChannelOrderA+",ChannelCode='"+SqlText(ChannelCodeA)+"' where ChannelId="+ChannelIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int EditChannelS(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA,string ChannelLinkA,int ChannelIdA)
		{
			int retval=0;
			string sqlStr;
			// Unlike EditChannel, this also rewrites ChannelLink; neither update touches
			// ChannelParent, so a channel cannot be moved to another parent here.
			sqlStr="update Admin_Channel set ChannelTitle='"+SqlText(ChannelTitleA)+"',ChannelOrder="+ChannelOrderA+",ChannelCode='"+SqlText(ChannelCodeA)+"',ChannelLink='"+SqlText(ChannelLinkA)+"' where ChannelId="+ChannelIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public int DelChannel(int ChannelIdA)
		{
			int retval=0;
			// Removes the channel and every row whose ChannelParent is its id in a single
			// statement.
			string sqlStr="Delete from Admin_Channel where ChannelId="+ChannelIdA+" or ChannelParent="+ChannelIdA+"";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

	}
}
