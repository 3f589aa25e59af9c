// Stand-in for Winrar.exe, the archiver WebApplication17.managefiles runs from its page folder.
// Only what the page passes, with zip archives:
//   Winrar a [-switches] archive @listfile   adds the files and folders listed (one path a line) by their own names
//   Winrar x [-switches] archive folder      extracts the archive into the folder, overwriting
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

class Winrar
{
	static string Local(string path) { return path.Replace('\\', Path.DirectorySeparatorChar); }

	static int Main(string[] args)
	{
		string[] a = args.Where(s => !s.StartsWith("-")).ToArray();
		if (a.Length < 3) return 1;
		string archive = Local(a[1]);
		if (a[0] == "a") {
			using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Update)) {
				foreach (string line in File.ReadAllLines(Local(a[2].TrimStart('@')), Encoding.Default)) {
					string path = Local(line.Trim()).TrimEnd(Path.DirectorySeparatorChar);
					if (File.Exists(path))
						Add(zip, path, Path.GetFileName(path));
					else if (Directory.Exists(path))
						foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
							Add(zip, f, Path.GetFileName(path) + f.Substring(path.Length).Replace(Path.DirectorySeparatorChar, '/'));
				}
			}
		} else if (a[0] == "x") {
			string folder = Local(a[2]);
			using (ZipArchive zip = ZipFile.OpenRead(archive))
				foreach (ZipArchiveEntry entry in zip.Entries) {
					string target = Path.Combine(folder, Local(entry.FullName).Replace('/', Path.DirectorySeparatorChar));
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					if (entry.Name != "")
						entry.ExtractToFile(target, true);
				}
		} else return 1;
		return 0;
	}

	static void Add(ZipArchive zip, string file, string name)
	{
		ZipArchiveEntry old = zip.GetEntry(name);
		if (old != null) old.Delete();
		zip.CreateEntryFromFile(file, name);
	}
}
