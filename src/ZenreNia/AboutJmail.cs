/*
 * Sends one e-mail as a side effect of construction, through the jmail component, using the
 * server, sender, login and charset read from appSettings keys prefixed Cymevio.MailConfig.
 */
using System;
using System.Web;

using jmail;


namespace ZenreNia
{
	/// <summary>
	/// JmailEmail.
	/// </summary>
	public class AboutJmail
	{
		public AboutJmail(string SubjectA,string BodyA,string ToEmailA)
		{
			///config.web 配置要自已手动修改,邮局不一定支持HTML
			string Asp600MailConfigUserName=System.Configuration.ConfigurationSettings.AppSettings["Cymevio.MailConfigUserName"];
			string Asp600MailConfigPassWord=System.Configuration.ConfigurationSettings.AppSettings["Cymevio.MailConfigPassWord"];
			string Asp600MailConfigFromEmail=System.Configuration.ConfigurationSettings.AppSettings["Cymevio.MailConfigFromEmail"];
			string Asp600MailConfigEmailHost=System.Configuration.ConfigurationSettings.AppSettings["Cymevio.MailConfigEmailHost"];
			string Asp600MailConfigEmailCharset=System.Configuration.ConfigurationSettings.AppSettings["Cymevio.MailConfigEmailCharset"];

			///发送邮件
			jmail.Message  Jmail=new jmail.MessageClass();
			// Captured once and appended after a newline, so a body of "Hi" is sent as "Hi", a
			// line break, then the local time in the server culture's default format.
			DateTime DateTimeNo=System.DateTime.Now;
			///邮件参数
			string Subject=SubjectA;
			string Body=BodyA;
			string ToEmail=ToEmailA;
			///邮件参数
			Jmail.Silent=false;
			Jmail.Logging=true;
			Jmail.Charset=Asp600MailConfigEmailCharset;
			Jmail.AddRecipient(ToEmail,"","");
			Jmail.From=Asp600MailConfigFromEmail;
			Jmail.MailServerUserName=Asp600MailConfigUserName;
			Jmail.MailServerPassWord=Asp600MailConfigPassWord;
			Jmail.Subject=Subject; 
			Jmail.Body=Body+"\n"+DateTimeNo;
			Jmail.Send(Asp600MailConfigEmailHost,false);
			// Close runs only when Send returns; an exception from Send skips it.
			Jmail.Close();
		}
	}
}
