// Stand-in for FreeTextBoxControls.FreeTextBox, the third-party rich-text (HTML) editor the news,
// tutorial and board forms use; it is not served here. It renders a plain textarea whose Text
// survives the postback, and validators can point at it (ValidationProperty "Text").
// Markup: <%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Site" %>
//         <FTB:FreeTextBox id="Content" runat="server" />
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	[ValidationProperty("Text")]
	public class FreeTextBox : WebControl, IPostBackDataHandler
	{
		public FreeTextBox() : base(HtmlTextWriterTag.Textarea)
		{
		}

		public string Text
		{
			get { object o=ViewState["Text"]; return o==null ? "" : (string)o; }
			set { ViewState["Text"]=value; }
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted=postCollection[postDataKey];
			if(posted==null || posted==Text)
				return false;
			Text=posted;
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name,UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows,"15");
			writer.AddAttribute(HtmlTextWriterAttribute.Cols,"70");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// the browser drops one newline right after <textarea>
			writer.Write("\n"+HttpUtility.HtmlEncode(Text));
		}
	}
}
