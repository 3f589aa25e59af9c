/*
 * Lets a logged-in user browse and manage files in a per-user folder beneath the page's own
 * directory. Page_Load reads a command from the hidden field cmd and star-separated paths,
 * relative to the site root, from name1. It checks those paths with IsUnder against the user
 * folder, then creates, opens, archives, extracts, renames, deletes, splits, merges, copies or
 * moves. NameExisted picks target names that do not clash with existing ones. Shared state lives
 * in files in the site root: DirState.dat lists the expanded folders, action.dat holds the pending
 * copy or cut, and list<session id>.dat feeds paths to the archiver. Every request ends by
 * rendering the tree into td1 with BrowseDir and pruning stale DirState.dat entries.
 */
namespace WebApplication17
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Linq;
	using System.Diagnostics;
	/// <summary>
	/// Every request runs the whole command dispatch in Page_Load and then redraws the listing, so
	/// a request with an empty command only redraws.
	/// </summary>
	public class managefiles : System.Web.UI.Page
	{
		/// <summary>
		/// Command name written by client-side script, such as "open" or "paste". An empty value
		/// does nothing before the listing is drawn.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden cmd;
		/// <summary>
		/// Command arguments as star-separated paths relative to the site root, e.g.
		/// "alice\docs*alice\a.txt". Some commands read the first or last element as an extra
		/// value.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden name1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlTableCell td1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Star-separated folders to show with their whole subtree open. Only the expand_dir
		/// command sets it, and Expand reads it while BrowseDir runs.
		/// </summary>
		public string Expand_Dir;

		private void Page_Load(object sender, System.EventArgs e) {
			// Any other session marker redirects. Response.Redirect with one argument ends the
			// response, so the code below runs only for a logged-in session.
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{ 
				string xinxi="对不起，您还没有登录。请先登录。";
				Response.Redirect("error.aspx?xinxi='"+xinxi+"'");
			}
			string s=Session["name"].ToString();
			Label2.Text=s;
			// The user folder is created on the first visit so that BrowseDir always has a folder
			// to list. Client paths that pass IsUnder start with this folder's name.
			string con=MapPath(".")+"\\"+s+"\\";
			if(!System.IO.Directory.Exists(con))
				System.IO.Directory.CreateDirectory(con);
			string top_dir = MapPath(".")+Path.DirectorySeparatorChar;
			Expand_Dir="";
			switch ( cmd.Value ) {
				//default
				case "":
					break;
				//open
				case "open":
					// Each listed folder is marked expanded. The first existing file found instead
					// redirects the browser to its URL, which ends the request.
					string[] dir_names = name1.Value.Split('*');
					foreach (string dir_name in dir_names)
						if ( IsUnder(dir_name, con) && Directory.Exists(top_dir+dir_name) ) {
							AddDirState(dir_name);
						} else if ( IsUnder(dir_name, con) && File.Exists(top_dir+dir_name) ) {
										Response.Redirect(ResolveUrl(dir_name));
									}
					break;
				//newdir
				case "newdir":
					string[] newdir_names = name1.Value.Split('*');
					// Expects exactly "parent*newname", where an empty parent means the user
					// folder. The parent is then marked expanded so the new folder shows.
					if ( newdir_names.Length==2 ) {
						if ( newdir_names[0]=="" )
							newdir_names[0]=s;
						if ( CheckName(newdir_names[1]) && IsUnder(newdir_names[0], con) && Directory.Exists(top_dir+newdir_names[0]) ) {
							string newdir = top_dir+newdir_names[0]+"\\"+newdir_names[1];
							NameExisted(1, newdir, out newdir);
							Directory.CreateDirectory(newdir);
							AddDirState(newdir_names[0]);
						}
					}
					break;
				//expand_dir
				case "expand_dir":
					Expand_Dir=name1.Value;
					break;
				//zip
				case "zip":					
					string[] zip_names=name1.Value.Split('*');
					// The last element is the archive name and the earlier ones are the paths to
					// pack. Any ".zip" is stripped from the name and added back once.
					string zip_dir = zip_names[zip_names.Length-1];
					if ( CheckName(zip_dir) ) {
						string zip_name=zip_dir.Replace(".zip","");
						// From here on zip_name holds the full, non-clashing archive path inside
						// the user folder.
						NameExisted(1, con+zip_name+".zip", out zip_name);
						// The per-session list file is emptied first. Each path under the user
						// folder is then appended as one absolute line, and other paths are
						// skipped.
						StreamWriter streamWriter=File.CreateText(top_dir+"list"+Session.SessionID+".dat");
						streamWriter.Write("");
						streamWriter.Close();
						for (int i=0; i<zip_names.Length-1; i++) {
							if ( !IsUnder(zip_names[i], con) )
								continue;
							StreamWriter sw=new StreamWriter(top_dir+"list"+Session.SessionID+".dat", true, System.Text.Encoding.Default);
							sw.WriteLine(top_dir+zip_names[i]);
							sw.Close();
						}
						// The archiver reads the list through the @ argument. The loop waits until
						// it exits, so the archive exists before the folder is listed.
						Process p=new Process();
						p.StartInfo.FileName=top_dir+"Winrar.exe";
						p.StartInfo.Arguments=" a  -ep1 -inul -y \""+zip_name+"\" @"+top_dir+"list"+Session.SessionID+".dat";
						p.Start();
						do {
						}while(p.HasExited==false);
					}
					break;	
				//unzip
				case "unzip":
					string[] unzip_names=name1.Value.Split('*');
					// tms adds one second per archive so that archives extracted within the same
					// second get distinct folders. If two archives are extracted at 10:05:07, the
					// second goes to "Unzip-<date>-10-5-8". Names containing a double quote are
					// skipped because each name is quoted in the argument line.
					int tms=0;
					foreach (string unzip_name in unzip_names)
						if ( unzip_name!="" && unzip_name.IndexOf('"')<0 && IsUnder(unzip_name, con) ) {
							string dt=DateTime.Now.ToShortDateString().Replace("/","-")+"-"+DateTime.Now.Hour.ToString()+"-"+DateTime.Now.Minute.ToString()+"-"+(DateTime.Now.Second+tms).ToString();
							string unzip_dir=con+"Unzip-"+dt;
							Directory.CreateDirectory(unzip_dir);
							// The new folder is appended to DirState.dat directly so that it
							// renders expanded.
							StreamWriter index=File.AppendText(top_dir+"DirState.dat");
							index.Write(s+"\\Unzip-"+dt+"*");
							index.Close();
							Process p=new Process();
							p.StartInfo.FileName=top_dir+"Winrar.exe";
							p.StartInfo.Arguments=" x -inul -y \""+top_dir+unzip_name+"\" \""+unzip_dir+"\"";
							p.Start();
							do {
							}while(p.HasExited==false);
							tms++;
						}
					break;
				//upload
				case "upload":
					string[] up_names=name1.Value.Split('*');
					// An empty first element stands for the user folder. Server.Transfer hands the
					// request to UpLoad.aspx with the folder in query d and ends this page.
					if ( (up_names[0]=="" || IsUnder(up_names[0], con)) && Directory.Exists(top_dir+up_names[0])) {
						AddDirState(up_names[0]);
						if ( up_names[0]=="" )
							up_names[0]=s;
						Server.Transfer("UpLoad.aspx?d="+up_names[0]);
					}
					break;	
					//download
				case "download":
					string[] down_names=name1.Value.Split('*');
					int n=0;
					bool down_ok=true;
					// n counts the non-empty names. If any name lies outside the user folder, n is
					// reset to 0 and nothing is served.
					foreach (string down_name in down_names)
						if (down_name != "" ) {
							n++;
							if ( !IsUnder(down_name, con) )
								down_ok=false;
						}
					if ( !down_ok )
						n=0;
				
					// One file is served by redirecting to its URL. The false argument lets the
					// page keep running and render. Several names, or a single folder, go through
					// the archive branch instead.
					if ( n==1 && !Directory.Exists(top_dir+down_names[0])) {
						if ( File.Exists(top_dir+down_names[0]))
							Response.Redirect(ResolveUrl(down_names[0]), false);
					} else if (n!=0) {						
							StreamWriter tmpsw=File.CreateText(top_dir+"list"+Session.SessionID+".dat");
							tmpsw.Write("");
							tmpsw.Close();
							for (int down_i =0; down_i<down_names.Length; down_i++)
								if ( down_names[down_i] !="" ) {
									StreamWriter sw=new StreamWriter(top_dir+"list"+Session.SessionID+".dat", true, System.Text.Encoding.Default);
									sw.WriteLine(top_dir+down_names[down_i]);
									sw.Close();
								}
							// The previous download archive for this session is removed before
							// DownLoad<session id>.zip is rebuilt in the site root and the browser
							// is redirected to it.
							if ( File.Exists(top_dir+"\\DownLoad"+Session.SessionID+".zip") )
								File.Delete(top_dir+"\\DownLoad"+Session.SessionID+".zip");
							string download_file="DownLoad"+Session.SessionID+".zip";
							Process p=new Process();
							p.StartInfo.FileName=top_dir+"Winrar.exe";
							p.StartInfo.Arguments=" a  -ep1 -inul -y "+top_dir+download_file+" @"+top_dir+"list"+Session.SessionID+".dat";
							p.Start();
							do {
							}while(p.HasExited==false);
							Response.Redirect(ResolveUrl(download_file));
						}
					break;
						//rename
				case "rename":
					string[] rename_names = name1.Value.Split('*');
					// Expects "path*newname". For "alice\docs\a.txt", lastLevel is 11 and notePos
					// is 5, so path becomes "alice\docs\". NameExisted then turns it into an
					// absolute target path that does not clash.
					if ( rename_names.Length==2 && CheckName(rename_names[1]) && IsUnder(rename_names[0], con) ) {
						int lastLevel;
						int notePos;
						string path;
						lastLevel=rename_names[0].LastIndexOf("\\")+1;
						notePos=rename_names[0].Length-lastLevel;
						path=rename_names[0].Remove(lastLevel, notePos);
						NameExisted(1, top_dir+path+rename_names[1], out path);
						if ( Directory.Exists(top_dir+rename_names[0]) )
							Directory.Move(top_dir+rename_names[0],path);
						else
							if ( File.Exists(top_dir+rename_names[0]) )
								File.Move(top_dir+rename_names[0], path);
					}
					break;	
					//del
				case "del":
					string[] del_names = name1.Value.Split('*');
					// Items in the user folder are moved into the shared Recycler folder. Items
					// whose path contains "\Recycler" are deleted for good, except the Recycler
					// folder itself.
					if ( !Directory.Exists(top_dir+"\\Recycler"))
						Directory.CreateDirectory(top_dir+"\\Recycler");
					foreach (string del_name in del_names)
						if ( del_name != "" && (IsUnder(del_name, con) || IsUnder(del_name, top_dir+"Recycler")) ) {
							AddDirState("\\Recycler");
							int lastLevel=del_name.LastIndexOf("\\")+1;
							// notePos first holds the last segment, e.g. "a.txt" for
							// "alice\a.txt", and then the absolute free target path inside
							// Recycler.
							string notePos=del_name.Substring(lastLevel, del_name.Length-lastLevel);
							if ( Directory.Exists(top_dir+del_name) ) {
								if (del_name.IndexOf("\\Recycler")<0) {
									NameExisted(1, top_dir+"\\Recycler\\"+notePos, out notePos);
									Directory.Move(top_dir+del_name, notePos);
								} else 
								if ( del_name!="\\Recycler" )
									Directory.Delete(top_dir+del_name, true);
							}
							else
								if ( File.Exists(top_dir+del_name) )
									if (del_name.IndexOf("\\Recycler")<0) {
										NameExisted(1, top_dir+"\\Recycler\\"+notePos, out notePos);
										File.Move(top_dir+del_name, notePos);
									} else
										File.Delete(top_dir+del_name);
						}
					break;	
					//close
				case "close":
					// Each named folder and its trailing star are removed from the text of
					// DirState.dat, so the folder renders collapsed on the next draw.
					StreamReader dc=new StreamReader(top_dir+"DirState.dat");
					string dir_content=dc.ReadToEnd();
					dc.Close();
					string[] close_dirs=name1.Value.Split('*');
					foreach (string close_dir in close_dirs)
						if ( close_dir != "" )
							dir_content=dir_content.Replace(close_dir+"*","");
					StreamWriter ic=File.CreateText(top_dir+"DirState.dat");
					ic.Write(dir_content);
					ic.Close();
					break;
					//split
				case "split":
					// Expects "file*count". A count that does not parse falls back to 2, and
					// counts outside 2 to 5 do nothing.
					string[] split_names=name1.Value.Split('*');
					string split_name=top_dir+split_names[0];
					int split_l=0;
					try {
						split_l=int.Parse(split_names[split_names.Length-1]);
					} catch {
						split_l = 2;
					}
					if ( IsUnder(split_names[0], con) && File.Exists(split_name) && split_l<=5 && split_l>=2) {
						FileStream fs=new FileStream(split_name, FileMode.Open);
						int length=(int)fs.Length;
						// The first count-1 pieces get length/count bytes each and the last piece
						// gets the rest, so 10 bytes in 3 parts gives 3, 3 and 4. For "a.txt",
						// NameExisted yields "a(2).txt", then "a(3).txt", because each piece
						// exists before the next call.
						for (int i=1; i<=split_l; i++) {
							byte[] buf=new byte[0];
							string split_name_=""; 
							NameExisted(1, split_name, out split_name_);
							if (i!=split_l) {
								buf=new byte[length/split_l];
								fs.Read(buf, 0, (length/split_l));
								FileStream file=new FileStream(split_name_, FileMode.Create);
								file.Write(buf, 0, length/split_l);
								file.Close();
							} else {
								buf=new byte[length-(i-1)*(length/split_l)];
								fs.Read(buf, 0, length-(i-1)*(length/split_l));
								FileStream file=new FileStream(split_name_, FileMode.Create);
								file.Write(buf, 0, length-(i-1)*(length/split_l));
								file.Close();
							}
						}
						fs.Close();
					}
					break;
					//merge
				case "merge":
					string[] merge_names=name1.Value.Split('*');
					// Every non-empty name must be a file under the user folder. A single-element
					// list is refused.
					bool allfile=true;
					foreach (string merge_name in merge_names) 
						if ( merge_name != "" && (!IsUnder(merge_name, con) || Directory.Exists(top_dir+merge_name)) ) allfile=false;
					if ( merge_names.Length==1 ) allfile=false;
					if ( allfile ) {
						if ( !Directory.Exists(top_dir+"\\Recycler"))
							Directory.CreateDirectory(top_dir+"\\Recycler");
						string merge_name_="";
						// With n=0, the first file is copied to a free name such as "a(1).txt".
						// All inputs are then moved to Recycler, and the later files are appended
						// to the copy in the order given.
						NameExisted(0, top_dir+merge_names[0], out merge_name_);
						File.Copy(top_dir+merge_names[0], merge_name_, true);
						int position = merge_names[0].LastIndexOf("\\");
						string name_=merge_names[0].Substring(position, merge_names[0].Length-position);
						NameExisted(1, top_dir+"\\Recycler"+name_, out name_);
						File.Move(top_dir+merge_names[0], name_);
						FileStream fs=new FileStream(merge_name_, FileMode.Append);
						for (int i=1; i<merge_names.Length; i++)
							if ( merge_names[i]!="" ) {
								// Each later file is read whole into memory, moved to Recycler,
								// and then appended to the output.
								FileStream fs1=new FileStream(top_dir+merge_names[i], FileMode.Open);
								byte[] buf=new byte[fs1.Length];
								int length=(int)fs1.Length;
								fs1.Read(buf, 0, length);
								fs1.Close();
								int position1=merge_names[i].LastIndexOf("\\");
								string name_1=merge_names[i].Substring(position1, merge_names[i].Length-position1);
								NameExisted(1, top_dir+"\\Recycler"+name_1, out name_1);
								File.Move(top_dir+merge_names[i], name_1);
								fs.Write(buf, 0, length);
							}
						fs.Close();
					}
					break;
					//copy
				case "copy":
					// Only records the clipboard in action.dat as "copy*path*path*". Nothing is
					// copied until paste runs.
					StreamWriter fo=File.CreateText(top_dir+"action.dat");
					fo.Write("copy*");
					string[] copy_names=name1.Value.Split('*');
					foreach (string copy_name in copy_names)
						if ( copy_name != "" ) 
							fo.Write(copy_name+"*");
					fo.Close();
					break;
					//cut
				case "cut":
					// Same layout as copy, with "cut" in front. Paste moves these entries instead
					// of copying them.
					StreamWriter fd=File.CreateText(top_dir+"action.dat");
					fd.Write("cut*");
					string[] cut_names=name1.Value.Split('*'); 
					foreach (string cut_name in cut_names)
						if ( cut_name != "" ) 
							fd.Write(cut_name+"*");
					fd.Close();
					break;
					//paste
				case "paste":
					string[] paste_name=name1.Value.Split('*'); 
					// The first element is the target folder, and an empty value means the user
					// folder. A target outside the user folder does nothing.
					if ( paste_name[0]=="" ) paste_name[0]=s;
					StreamReader ss=new StreamReader(top_dir+"action.dat");
					string cpm=ss.ReadToEnd();
					ss.Close();
					string[] mm=cpm.Split('*');
					if ( paste_name[0]!="" && !IsUnder(paste_name[0], con) ) {
					} else if ( mm[0]=="copy" ) {
						string path="";
						for ( int i=1; i<mm.Length; i++)
							if ( mm[i]!= "" && IsUnder(mm[i], con) ) {
								int lastLevel=mm[i].LastIndexOf("\\");
								// file_name keeps its leading backslash, e.g. "\a.txt", so
								// appending it to top_dir plus the target builds a valid path.
								string file_name = mm[i].Substring(lastLevel, mm[i].Length-lastLevel);
								if (Directory.Exists(top_dir+mm[i])) {
									// Folders are copied recursively through CopyDir and files are
									// overwritten at a free target name. Clipboard entries outside
									// the user folder are skipped.
									NameExisted(1, top_dir+paste_name[0]+file_name, out path);
									CopyDir(top_dir+mm[i], path);
								}
								else
									if (File.Exists(top_dir+mm[i])) {
										NameExisted(1, top_dir+paste_name[0]+file_name, out path);
										File.Copy(top_dir+mm[i], path, true);
									}
							}
					} else if ( mm[0]=="cut" ) {
						string path="";
						for ( int i=1; i<mm.Length; i++ )
							if ( mm[i] != "" && IsUnder(mm[i], con) ) {
								int lastLevel=mm[i].LastIndexOf("\\");
								string file_name = mm[i].Substring(lastLevel, mm[i].Length-lastLevel);
								if ( Directory.Exists(top_dir+mm[i]) )  {
									NameExisted(1, top_dir+paste_name[0]+file_name, out path);
									Directory.Move(top_dir+ mm[i], path);
								} else
									if ( File.Exists(top_dir+mm[i]) ) {
										NameExisted(1, top_dir+paste_name[0]+file_name, out path);
										File.Move(top_dir+mm[i], path); 
									}
							}
					}
					// The target is marked expanded and action.dat is emptied, so each copy or cut
					// can be pasted only once.
					AddDirState(paste_name[0]);
					StreamWriter tempo=File.CreateText(top_dir+"action.dat");
					tempo.Write("");
					tempo.Close();
					break;				
				}
			// Runs after every command: the tree is drawn from the user folder at indent level 1,
			// then entries for folders that no longer exist are removed.
			BrowseDir(con+"", 1, false);
			ClearDirState();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Reports whether a site-relative folder is recorded as expanded. Creates an empty
		/// DirState.dat if it is missing; AddDirState and ClearDirState open that file without
		/// checking.
		/// </summary>
		public bool DirState(string dir_name) {
			string top_dir = MapPath(".")+"\\";
			if ( !File.Exists(top_dir+"DirState.dat") ) {
				StreamWriter ic=File.CreateText(top_dir+"DirState.dat");
				ic.Write("");
				ic.Close();
			}
			StreamReader index=new StreamReader(top_dir+"DirState.dat");
			string str=index.ReadToEnd();
			index.Close();
			string[] names=str.Split('*');
			bool tag=false;
			foreach (string name in names)
				if ( name == dir_name )
					tag=true;
			return tag;
		}
		/// <summary>
		/// Each indent step is four non-breaking spaces. BrowseDir adds two steps per depth.
		/// </summary>
		public string Space (int n) {
			string space="";
			for (int i=1; i<=n; i++)
				space+="&nbsp;&nbsp;&nbsp;&nbsp;";
			return space;
		}
		/// <summary>
		/// Converts an absolute path into the site-relative, backslash form used in DirState.dat,
		/// Expand_Dir and the posted checkbox names.
		/// </summary>
		public string ShortDir(string s) {
			string top_dir = MapPath(".")+"\\";
			string shortDir=s.Substring(top_dir.Length, s.Length-top_dir.Length).Replace("/","\\");
			return shortDir;
		} 
		/// <summary>
		/// Doubles each separator, so "alice\docs" becomes "alice\\docs". This keeps the
		/// backslashes when the path is written inside the single-quoted JavaScript string passed
		/// to Go.
		/// </summary>
		public string OtherName(string s) {
			string top_dir = MapPath(".")+"\\";
			string otherDir=s.Remove(0, top_dir.Length);
			string[] s1=otherDir.Split('\\','/');
			string sd="";
			for ( int i=0; i<s1.Length; i++ )
				if ( i!=0 ) sd+="\\\\"+s1[i];
				else sd+=s1[i];
			return sd;
		}
		/// <summary>
		/// Writes one row per subfolder and then one per file, each sorted by name ignoring case. A
		/// folder is drawn open and recursed into if expand is set, it is in Expand_Dir, or it is
		/// in DirState.dat. Only the first two cases pass expand down, so expand_dir opens a whole
		/// subtree while DirState.dat opens a single level.
		/// </summary>
		public void BrowseDir(string dir, int level, bool expand) {
			DirectoryInfo dirInfo = new DirectoryInfo(dir);
			foreach (DirectoryInfo temp in dirInfo.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase)) {
				// Sizes of 1024 bytes or more show whole KB, so 1536 bytes shows 1 KB. DirSize
				// walks the folder's whole subtree for each row.
				long size = DirSize(temp.FullName);
				string Size="";
				if ( size>=1024)
					Size=(size/1024).ToString()+"&nbsp; KB";
				else Size=size.ToString()+"&nbsp; 字节";
				if ( expand || Expand(ShortDir(temp.FullName)) || DirState(ShortDir(temp.FullName) )) {
					// Records folders opened through expand as well, so they stay open on later
					// requests.
					AddDirState(ShortDir(temp.FullName));
					td1.Controls.Add(new LiteralControl(Space(level)+"<input type=\"checkbox\" name=\""+ShortDir(temp.FullName)));
					td1.Controls.Add(new LiteralControl("\"value=\"dir\"><IMG alt=\"\" src=\"OPENFOLD.BMP\">&nbsp;&nbsp;<a href=\"javascript: Go('open','"+OtherName(temp.FullName)+"');\">"));
					td1.Controls.Add(new LiteralControl(temp.Name+"</a>"+Space(2)+"<font size=2>"+Size+Space(1)));
					td1.Controls.Add(new LiteralControl(temp.LastWriteTime.ToShortDateString()+"  "+temp.LastWriteTime.ToShortTimeString()+"</font><br>"));
					if ( expand || Expand(ShortDir(temp.FullName)) )
						BrowseDir(temp.FullName, level+2, true);
					else
						BrowseDir(temp.FullName, level+2, false);					
				} else {
					td1.Controls.Add(new LiteralControl(Space(level)+"<input type=\"checkbox\" name=\""+ShortDir(temp.FullName)));
					td1.Controls.Add(new LiteralControl("\"value=\"dir\"><IMG alt=\"\" src=\"CLSDFOLD.BMP\">&nbsp;&nbsp;<a href=\"javascript: Go('open','"+OtherName(temp.FullName)+"');\">"));
					td1.Controls.Add(new LiteralControl(temp.Name+"</a>"+Space(2)+"<font size=2>"+Size+Space(1)));
					td1.Controls.Add(new LiteralControl(temp.LastWriteTime.ToShortDateString()+"  "+temp.LastWriteTime.ToShortTimeString()+"</font><br>"));
				}
			}
			foreach (FileInfo temp in dirInfo.GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase)) {
				string Size="";
				if ( temp.Length>=1024)
				Size=(temp.Length/1024).ToString()+"&nbsp; KB";
					else Size=temp.Length.ToString()+"&nbsp; 字节";
					td1.Controls.Add(new LiteralControl(Space(level)+"<input type=\"checkbox\" name=\""+ShortDir(temp.FullName)));
					td1.Controls.Add(new LiteralControl("\"value=\"file\"><IMG alt=\"\" src=\"TXT.BMP\">&nbsp;&nbsp;<a href=\"javascript: Go('open','"+OtherName(temp.FullName)+"');\">"));
					td1.Controls.Add(new LiteralControl(temp.Name+"</a>"+Space(2)+"<font size=2>"+Size+Space(1)));
					td1.Controls.Add(new LiteralControl(temp.LastWriteTime.ToShortDateString()+" "+temp.LastWriteTime.ToShortTimeString()+"</font><br>"));
			}
		}
		/// <summary>
		/// Exact, case-sensitive match against the entries of Expand_Dir.
		/// </summary>
		public bool Expand(string s) {
			string[] E=Expand_Dir.Split('*');
			bool sd=false;
			foreach ( string e in E )
				if ( e==s ) sd=true;
			return sd;
		}
		/// <summary>
		/// Returns in SN a path that names no existing folder or file. Each clash appends "(n)" to
		/// the last segment, with n starting one above the given value; for files the number goes
		/// before the last dot. With n=1, an existing "x\a.txt" gives "x\a(2).txt", then
		/// "x\a(3).txt". A free path is returned unchanged.
		/// </summary>
		public void NameExisted(int n, string path, out string SN) {
			string[] ss=path.Split('\\');
			string s=ss[ss.Length-1];
			int lm=path.LastIndexOf("\\")+1;
			while (true) {
				// tm above 1 means the last "(" and ")" enclose at least one character. A trailing
				// group like "(2)" is then removed before the new number is added, so numbers do
				// not pile up.
				int tm=s.LastIndexOf(")")-s.LastIndexOf("(");
				if ( Directory.Exists(path) ) {
					n=n+1;
					if ( tm>1 && s.Length==s.LastIndexOf(")")+1 )
						s=s.Remove(s.LastIndexOf("("), tm+1);
					s=s+"("+n+")";
					path=path.Remove(lm, path.Length-lm);
					path=path+s;
				} else
					if ( File.Exists(path) ) {
					n=n+1;
					int la=s.LastIndexOf(".");
					if ( la<0 ) {
						if ( tm>1 && s.Length==s.LastIndexOf(")")+1 )
							s=s.Remove(s.LastIndexOf("("), tm+1);
						s=s+"("+n+")";
					} else {
						if ( tm>1 && la==s.LastIndexOf(")")+1 )
							s=s.Remove(s.LastIndexOf("("), tm+1);
						s=s.Insert(s.LastIndexOf("."), "("+n+")");
					}
					path=path.Remove(lm, path.Length-lm);
					path=path+s;
				} else
					break;
			}
			SN=path;
		}
		/// <summary>
		/// Drops DirState.dat entries whose folders are gone, for example after a delete, move or
		/// rename.
		/// </summary>
		public void ClearDirState() {
			string top_dir = MapPath(".")+"\\";
			StreamReader index=new StreamReader(top_dir+"DirState.dat");
			string str=index.ReadToEnd();
			index.Close();
			string[] names=str.Split('*');
			foreach (string name in names)
				if ( name != "" && !Directory.Exists(top_dir+name))
					str=str.Replace(name+"*","");
			StreamWriter sw=File.CreateText(top_dir+"DirState.dat");
			sw.Write(str);
			sw.Close();
		}
		/// <summary>
		/// Appends the folder with a star unless "dir*" already appears anywhere in the file's
		/// text.
		/// </summary>
		public void AddDirState(string dir) {
			string top_dir = MapPath(".")+"\\";
			StreamReader index=new StreamReader(top_dir+"DirState.dat");
			string str=index.ReadToEnd();
			index.Close();
			if ( str.IndexOf(dir+"*") <0) {
				StreamWriter sw=File.AppendText(top_dir+"DirState.dat");
				sw.Write(dir+"*");
				sw.Close();
			}
		}
		/// <summary>
		/// Sums the bytes of all files in the folder and, recursively, in its subfolders.
		/// </summary>
		public long DirSize(string d) {
			long size=0;
			DirectoryInfo dirInfo = new DirectoryInfo(d);
			foreach (FileInfo temp in dirInfo.GetFiles()) {
				size+=temp.Length;
			}
			foreach (DirectoryInfo temp in dirInfo.GetDirectories()) {
				size+=DirSize(temp.FullName);
			}
			return size;
		}
		/// <summary>
		/// Resolves name relative to the site root and compares both full paths with a trailing
		/// separator, ignoring case. The separator stops "alice2" from counting as under "alice",
		/// and ".." segments are resolved first. A path that cannot be resolved returns false.
		/// </summary>
		private bool IsUnder(string name, string baseDir) {
			try {
				string root=Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
				string full=Path.GetFullPath(MapPath(".")+"\\"+name).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			} catch {
				return false;
			}
		}
		/// <summary>
		/// Rejects empty names and names with characters not allowed in Windows file names,
		/// including the star that separates arguments.
		/// </summary>
		public bool CheckName(string s) {
			bool tag=true;
			if ( s.IndexOfAny(new char[]{'?','/','\\','<','>',':','*','"','|'})>=0 || s=="" )
				tag=false;
			return tag;
		}
		/// <summary>
		/// Creates the target and copies subfolders recursively before the files, overwriting files
		/// that already exist there.
		/// </summary>
		public void CopyDir(string srcPath,string tatPath)   {   
			Directory.CreateDirectory(tatPath);
			DirectoryInfo p = new DirectoryInfo(srcPath);
			foreach (DirectoryInfo temp in p.GetDirectories()) {
				CopyDir(temp.FullName, tatPath+"\\"+temp.Name  );
			}
			foreach (FileInfo temp in p.GetFiles()) 
				temp.CopyTo(tatPath+"\\"+temp.Name, true);
		}
	}
}
