// Stand-in for Wuqi.Webdiyer.AspNetPager, the third-party paging control (webdiyer's AspNetPager)
// the board's lists use; it is not served here. Only what the code and its markup use:
// RecordCount, PageSize (default 10), CurrentPageIndex (1-based), PageCount, CustomInfoText and the
// PageChanged event. Its page links post back and raise PageChanged with the new page index.
// Markup: <%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
//         <webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
	public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

	public class PageChangedEventArgs : EventArgs
	{
		private int newPageIndex;

		public PageChangedEventArgs(int newPageIndex)
		{
			this.newPageIndex=newPageIndex;
		}

		public int NewPageIndex
		{
			get { return newPageIndex; }
		}
	}

	public class AspNetPager : WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		public AspNetPager() : base(HtmlTextWriterTag.Div)
		{
		}

		public int RecordCount
		{
			get { object o=ViewState["RecordCount"]; return o==null ? 0 : (int)o; }
			set { ViewState["RecordCount"]=value; }
		}

		public int PageSize
		{
			get { object o=ViewState["PageSize"]; return o==null ? 10 : (int)o; }
			set { ViewState["PageSize"]=value>0 ? value : 10; }
		}

		// 1-based
		public int CurrentPageIndex
		{
			get { object o=ViewState["CurrentPageIndex"]; return o==null ? 1 : (int)o; }
			set { ViewState["CurrentPageIndex"]=value<1 ? 1 : value; }
		}

		public int PageCount
		{
			get { return (RecordCount+PageSize-1)/PageSize; }
		}

		// HTML shown before the page links
		public string CustomInfoText
		{
			get { object o=ViewState["CustomInfoText"]; return o==null ? "" : (string)o; }
			set { ViewState["CustomInfoText"]=value; }
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			Page.ClientScript.ValidateEvent(UniqueID,eventArgument);
			int index;
			if(!int.TryParse(eventArgument,out index))
				return;
			if(index>PageCount)
				index=PageCount;
			if(index<1)
				index=1;
			if(PageChanged!=null)
				PageChanged(this,new PageChangedEventArgs(index));
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<span>"+CustomInfoText+"</span> ");
			int count=PageCount;
			int current=CurrentPageIndex;
			if(count<=1)
				return;
			RenderLink(writer,1,"首页",current>1);
			RenderLink(writer,current-1,"上一页",current>1);
			// up to ten numbered links around the current page
			int first=Math.Max(1,current-4);
			int last=Math.Min(count,first+9);
			first=Math.Max(1,last-9);
			for(int i=first;i<=last;i++)
				RenderLink(writer,i,i.ToString(),i!=current);
			RenderLink(writer,current+1,"下一页",current<count);
			RenderLink(writer,count,"尾页",current<count);
		}

		private void RenderLink(HtmlTextWriter writer,int index,string text,bool enabled)
		{
			if(enabled)
			{
				string href=Page.ClientScript.GetPostBackClientHyperlink(this,index.ToString(),true);
				writer.Write("<a href=\""+href+"\">"+text+"</a> ");
			}
			else
				writer.Write("<span>"+text+"</span> ");
		}
	}
}
