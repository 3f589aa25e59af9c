/*
 * Exercises the admin file manager by posting the cmd and name1 fields that its page script would
 * send. Each test then checks the files on disk under the copied web folder and the page that
 * comes back. Names in name1 are joined with '*'. For several commands the last item is an
 * argument rather than a name: a new folder name, a new name, a part count or an archive name.
 * Every test logs in again and works in its own subfolder, because all tests share one site and
 * one folder tree.
 */
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The site admin's file manager admin/managefiles.aspx: its folder is admin/admin/ (the login name), items are
/// named as its checkboxes are, relative to admin/ with '\'.</summary>
public class FileManagerTests
{
	/// <summary>
	/// Disk path of a name inside the admin's own folder; with no name, the folder itself.
	/// </summary>
	static string Own(string name = "") => Path.Combine(Site.Shared.Web, "admin", "admin", name);
	/// <summary>
	/// Disk path in the recycler, where deleted items and merged parts are moved.
	/// </summary>
	static string Recycler(string name) => Path.Combine(Site.Shared.Web, "admin", "Recycler", name);

	static Browser Open()
	{
		var b = AdminTests.Login();
		b.Get("admin/managefiles.aspx");
		return b;
	}

	/// <summary>What the page's Go(cmd, name) script posts.</summary>
	static string Go(Browser b, string cmd, string names) => b.Post(null, ("cmd", cmd), ("name1", names));

	/// <summary>
	/// Creates the parent folders first, so a name like "del/keep.txt" can be written in one call.
	/// </summary>
	static void Write(string name, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Own(name)));
		File.WriteAllText(Own(name), text);
	}

	[Fact]
	public void NewFolderAndRenameStayInOwnFolder()
	{
		var stranger = new Browser();
		stranger.Get("admin/managefiles.aspx");
		// Without an admin login, the page redirects to admin/error.aspx.
		Assert.Contains("admin/error.aspx", stranger.Page.ToString());

		var b = Open();
		// Two folders named nf: the second is made as nf(2), which the rename below relies on.
		Go(b, "newdir", "*nf");
		Go(b, "newdir", "*nf");
		// A folder named before the '*' makes the new folder inside it.
		Go(b, "newdir", @"admin\nf*inner");
		Assert.True(Directory.Exists(Own("nf/inner")));
		Go(b, "rename", @"admin\nf(2)*renamed");
		Assert.True(Directory.Exists(Own("renamed")));
		Assert.False(Directory.Exists(Own("nf(2)")));
		// The listing names items relative to admin/ with backslashes, and the open script escapes
		// each backslash.
		Assert.Contains(@"name=""admin\renamed""", b.Html);
		Assert.Contains(@"Go('open','admin\\nf\\inner')", b.Html);

		// a name with '/' and a target outside the admin's folder are refused
		Go(b, "rename", @"admin\renamed*a/b");
		Go(b, "rename", @"..\menu.aspx*menu2.aspx");
		Go(b, "newdir", @"..*outside");
		// None of the refused commands changed the disk.
		Assert.True(Directory.Exists(Own("renamed")));
		Assert.True(File.Exists(Path.Combine(Site.Shared.Web, "admin", "menu.aspx")));
		Assert.False(Directory.Exists(Path.Combine(Site.Shared.Web, "outside")));
	}

	[Fact]
	public void DeleteMovesIntoRecycler()
	{
		// One folder holding a file and one loose file. The third name points outside the admin's
		// folder and must be left alone.
		Write("del/keep.txt", "k");
		Write("deltxt.txt", "d");
		var b = Open();
		Go(b, "del", @"admin\del*admin\deltxt.txt*..\top.aspx");
		// A deleted folder moves into the recycler with its contents.
		Assert.True(File.Exists(Recycler("del/keep.txt")));
		Assert.True(File.Exists(Recycler("deltxt.txt")));
		Assert.False(Directory.Exists(Own("del")));
		Assert.DoesNotContain(@"name=""admin\deltxt.txt""", b.Html);
		Assert.True(File.Exists(Path.Combine(Site.Shared.Web, "admin", "top.aspx")));
	}

	[Fact]
	public void CopyOrCutThenPaste()
	{
		Write("cp/a.txt", "copied");
		Write("cp/sub/b.txt", "in sub");
		// Copy remembers the ticked items, and paste puts them into the ticked folder; a folder is
		// copied with its subfolders.
		Directory.CreateDirectory(Own("cpto"));
		var b = Open();
		Go(b, "copy", @"admin\cp\a.txt*admin\cp\sub");
		Go(b, "paste", @"admin\cpto");
		Assert.Equal("copied", File.ReadAllText(Own("cpto/a.txt")));
		Assert.Equal("in sub", File.ReadAllText(Own("cpto/sub/b.txt")));
		// Copy leaves the source in place.
		Assert.True(File.Exists(Own("cp/a.txt")));

		// cut, then paste with nothing ticked: into the admin's own folder; a second copy gets a (2) name
		Go(b, "cut", @"admin\cpto\a.txt");
		Go(b, "paste", "");
		Assert.Equal("copied", File.ReadAllText(Own("a.txt")));
		Assert.False(File.Exists(Own("cpto/a.txt")));
		Go(b, "copy", @"admin\a.txt");
		Go(b, "paste", "");
		Assert.True(File.Exists(Own("a(2).txt")));
		// The paste leaves admin/action.dat, which holds the pending copy or cut, empty.
		Assert.Equal("", File.ReadAllText(Path.Combine(Site.Shared.Web, "admin", "action.dat")));
	}

	[Fact]
	public void SplitAndMerge()
	{
		// Twenty bytes, so a split into 3 gives parts of 6, 6 and 8: part(2) holds 012345, part(3)
		// 6789AB and part(4) CDEFGHIJ.
		Write("sm/part.txt", "0123456789ABCDEFGHIJ");
		var b = Open();
		// the recycler not made yet
		Directory.Delete(Recycler(""), true);
		// A split into 9 makes no file.
		Go(b, "split", @"admin\sm\part.txt*9");
		Assert.Single(Directory.GetFiles(Own("sm")));
		// Opening the folder makes the page list its files, which Parts reads the names from.
		Go(b, "open", @"admin\sm");
		Go(b, "split", @"admin\sm\part.txt*3");
		Assert.Equal("012345", File.ReadAllText(Own("sm/part(2).txt")));
		Assert.Equal("CDEFGHIJ", File.ReadAllText(Own("sm/part(4).txt")));
		// the three parts ticked in the order the page lists them
		string Parts() => string.Join("*", Regex.Matches(b.Html, @"name=""(admin\\sm\\part\([2-4]\)\.txt)""").Select(m => m.Groups[1].Value));
		// Merge joins the ticked parts in order into a new file and moves the parts to the
		// recycler, which it makes since it was deleted above.
		Go(b, "merge", Parts());
		Assert.Equal("0123456789ABCDEFGHIJ", File.ReadAllText(Own("sm/part(1).txt")));
		Assert.False(File.Exists(Own("sm/part(3).txt")));
		Assert.True(File.Exists(Recycler("part(3).txt")));

		// again: the parts take free names in the recycler
		Go(b, "split", @"admin\sm\part.txt*3");
		Go(b, "merge", Parts());
		// The second merge meets part names already in the recycler and still succeeds.
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.Equal("0123456789ABCDEFGHIJ", File.ReadAllText(Own("sm/part(5).txt")));
		Assert.False(File.Exists(Own("sm/part(2).txt")));
	}

	[Fact]
	public void ZipAndUnzip()
	{
		Write("z/x.txt", "xx");
		Write("z/in/y.txt", "yy");
		var b = Open();
		// The last item is the archive name: zz becomes zz.zip in the admin's folder, with a
		// ticked folder's files stored under that folder's name.
		Go(b, "zip", @"admin\z\x.txt*admin\z\in*zz");
		using (var zip = ZipFile.OpenRead(Own("zz.zip")))
			Assert.Equal(new[] { "in/y.txt", "x.txt" }, zip.Entries.Select(e => e.FullName).Order());
		// An archive name with ':' makes no file.
		Go(b, "zip", @"admin\z\x.txt*bad:name");
		Assert.Empty(Directory.GetFiles(Own(), "bad*"));

		// Unzip makes a new folder named Unzip- plus a suffix; taking the difference from the
		// folders there before finds it.
		var before = Directory.GetDirectories(Own(), "Unzip-*");
		Go(b, "unzip", @"admin\zz.zip");
		var made = Directory.GetDirectories(Own(), "Unzip-*").Except(before).Single();
		Assert.Equal("yy", File.ReadAllText(Path.Combine(made, "in", "y.txt")));
		// The new folder is listed as a folder, with the open-folder icon.
		Assert.Contains(@"name=""admin\" + Path.GetFileName(made) + @"""value=""dir""><IMG alt="""" src=""OPENFOLD.BMP"">", b.Html);
	}

	[Fact]
	public void UploadSavesIntoTickedFolder()
	{
		Directory.CreateDirectory(Own("up"));
		var b = Open();
		// Ticking a folder with the upload command leads to the upload form for that folder.
		Go(b, "upload", @"admin\up");
		// The text of the key after '|' is the uploaded file's name.
		b.Post("Button1", ("File1|u.txt", "uploaded"u8.ToArray()));
		Assert.Equal("uploaded", File.ReadAllText(Own("up/u.txt")));
		Assert.EndsWith("admin/managefiles.aspx", b.Page.ToString());
		Assert.Contains(@"admin\up\u.txt", b.Html);

		// A d value that climbs above the admin's folder puts nothing in the web root.
		b.Get(@"admin/UpLoad.aspx?d=admin\..\..");
		b.Post("Button1", ("File1|evil.txt", "x"u8.ToArray()));
		Assert.False(File.Exists(Path.Combine(Site.Shared.Web, "evil.txt")));
	}

	[Fact]
	public void OpenOrDownloadOneFileAndZipMany()
	{
		Write("dl/one.txt", "first");
		Write("dl/two.txt", "second");
		Write("dl/three.txt", "third");
		var b = Open();
		// Downloading one file redirects to the file itself.
		Go(b, "download", @"admin\dl\one.txt");
		Assert.Equal("first", b.Html);
		Assert.EndsWith("/admin/admin/dl/one.txt", b.Page.ToString());
		b.Get("admin/managefiles.aspx");
		Go(b, "open", @"admin\dl\two.txt");
		Assert.Equal("second", b.Html);

		b.Get("admin/managefiles.aspx");
		// Downloading several files redirects to a zip in admin/ named DownLoad plus a suffix.
		Go(b, "download", @"admin\dl\one.txt*admin\dl\two.txt");
		Assert.Matches(@"/admin/DownLoad\w+\.zip$", b.Page.ToString());
		// another session's download after it leaves this session's archive as it was
		Go(Open(), "download", @"admin\dl\two.txt*admin\dl\three.txt");
		// This browser's archive is opened after the other session's download, to check that it
		// still holds only its own two files.
		using var zip = ZipFile.OpenRead(Path.Combine(Site.Shared.Web, "admin", Path.GetFileName(b.Page.LocalPath)));
		Assert.Equal(new[] { "one.txt", "two.txt" }, zip.Entries.Select(e => e.FullName).Order());
	}
}
