/*
 * Guards an admin page by redirecting to the login page on a session mismatch, or when the account
 * is not the hard-coded name, lacks power "2", and this channel id is missing from its
 * comma-separated channel list.
 */
using System;
using System.Web;


namespace ZenreNia
{

	/// <summary>
	/// AboutCheck.
	/// </summary>
	public class AboutCheck
	{
		public AboutCheck(string chanellidA,string admincheckA,string adminjA,string adminchannelA,string adminpowerA,string SessionIDA)
		{
			if (admincheckA!=SessionIDA)
			{
				HttpContext.Current.Response.Redirect("../logine.aspx");
			}
			//判断管理权限
			if (adminjA!="示例站长" && adminpowerA!="2")
			{

				// Wrapping both strings in commas makes ids match only as whole entries: with list
				// "3,12,7", id "2" searches for ",2," in ",3,12,7," and gets -1, while id "12" is
				// found.
				int StringPower=(","+adminchannelA+",").IndexOf(","+chanellidA+",");
				if (StringPower < 0)
				{
					HttpContext.Current.Response.Redirect("../logine.aspx");
				}
			}

		}

	}
}
