// Stand-in for jmail, the Dimac w3 JMail COM component (jmail.Message / jmail.MessageClass)
// that ZenreNia.AboutJmail sends the forgotten-password mail with; it is not served here.
// Only the members AboutJmail calls. Send(host, ...) delivers over SMTP with
// System.Net.Mail.SmtpClient to "host" or "host:port" (port 25 when none is given).
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace jmail
{
	public interface Message
	{
		bool Silent { get; set; }
		bool Logging { get; set; }
		string Charset { get; set; }
		string From { get; set; }
		string MailServerUserName { get; set; }
		string MailServerPassWord { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		void AddRecipient(string emailAddress, string recipientName, string pgpKey);
		bool Send(string mailServer, bool enque);
		void Close();
	}

	public class MessageClass : Message
	{
		private MailAddressCollection recipients=new MailAddressCollection();
		private bool silent;
		private bool logging;
		private string charset="";
		private string from="";
		private string userName="";
		private string passWord="";
		private string subject="";
		private string body="";

		public bool Silent { get { return silent; } set { silent=value; } }
		public bool Logging { get { return logging; } set { logging=value; } }
		public string Charset { get { return charset; } set { charset=value; } }
		public string From { get { return from; } set { from=value; } }
		public string MailServerUserName { get { return userName; } set { userName=value; } }
		public string MailServerPassWord { get { return passWord; } set { passWord=value; } }
		public string Subject { get { return subject; } set { subject=value; } }
		public string Body { get { return body; } set { body=value; } }

		/// <summary>
		/// pgpKey is ignored here, so no mail is encrypted; w3 JMail takes it as the PGP key to
		/// encrypt for that recipient.
		/// </summary>
		public void AddRecipient(string emailAddress, string recipientName, string pgpKey)
		{
			if(recipientName==null || recipientName=="")
				recipients.Add(new MailAddress(emailAddress));
			else
				recipients.Add(new MailAddress(emailAddress,recipientName));
		}

		// Silent: errors return false instead of being thrown.
		public bool Send(string mailServer, bool enque)
		{
			try
			{
				string host=mailServer;
				int port=25;
				int colon=mailServer.LastIndexOf(':');
				if(colon>0)
				{
					host=mailServer.Substring(0,colon);
					port=int.Parse(mailServer.Substring(colon+1));
				}
				Encoding encoding=Encoding.UTF8;
				if(charset!=null && charset!="")
				{
					try { encoding=Encoding.GetEncoding(charset); }
					catch(ArgumentException) { }
				}
				using(MailMessage mail=new MailMessage())
				{
					mail.From=new MailAddress(from);
					foreach(MailAddress to in recipients)
						mail.To.Add(to);
					mail.Subject=subject;
					mail.Body=body;
					mail.SubjectEncoding=encoding;
					mail.BodyEncoding=encoding;
					SmtpClient client=new SmtpClient(host,port);
					if(userName!=null && userName!="")
						client.Credentials=new NetworkCredential(userName,passWord);
					client.Send(mail);
				}
				return true;
			}
			catch(Exception)
			{
				if(!silent)
					throw;
				return false;
			}
		}

		public void Close()
		{
			recipients.Clear();
		}
	}
}
